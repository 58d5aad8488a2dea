/*
 * Contract for reading objects by table: all of them, those matching a property and id, or one by
 * numeric id.
 */
namespace ObveDex.Data.MsSql.Services
{
    public interface IDataRetriever
    {
        public IEnumerable<Object> Retrieve(string table);

        public IEnumerable<Object> Retrieve(string table, string property, string id);

        public Object Retrieve(string table, long id);
    }
}
