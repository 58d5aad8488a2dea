/*
 * Same zero-based paging as the IEnumerable helpers, built from IQueryable operators so the query
 * provider runs them. GetPageCount runs a Count query.
 */
using System.Linq;

namespace Zaldefen.Common.Collections;

public static class IQueryableExtensions
{
    public static IQueryable<T> GetPage<T>(this IQueryable<T> source, int pageSize, int pageNumber)
    {
        if (pageNumber != 0)
        {
            source = source.Skip(pageNumber * pageSize);
        }

        return source.Take(pageSize);
    }

    public static int GetPageCount<T>(this IQueryable<T> source, int pageSize)
    {
        var totalCount = source.Count();
        var totalPages = totalCount / pageSize;

        if (totalCount % pageSize != 0)
        {
            totalPages++;
        }

        return totalPages;
    }
}
