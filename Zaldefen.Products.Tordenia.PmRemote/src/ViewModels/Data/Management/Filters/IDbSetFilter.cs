/*
 * Filters a query of stored records and projects them into another type, returning a query that
 * has not yet run.
 */
using System.Linq;
using System.Linq.Expressions;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Filters
{
    public interface IDbSetFilter<TData, TProjection>
    {
        IQueryable<TProjection> ApplyFilter(IQueryable<TData> dbSet);
    }

}
