/*
 * ParserArgs returns default(T): null for reference types and a zeroed value for value types.
 */
namespace Zaldefen.Common.Util.Cli
{
    public class DefaultOptionParser
    {
        public T? ParserArgs<T>()
        {
            return default(T);
        }
    }
}
