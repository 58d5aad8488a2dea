/*
 * ISaveSystem implementation whose Load methods report success without reading anything, handing
 * back null or default, and whose Save methods throw NotSupportedException.
 */
namespace Zaldefen.Common.IO
{
    using System.Collections.Generic;

    public class ExampleSaveSystem<T> : ISaveSystem<T>
         where T : class
    {
        public bool Load(out IEnumerable<T> buffer, string path)
        {
            buffer = null;
            return true;
        }

        public bool Load(out T buffer, string path)
        {
            buffer = default(T);
            return true;
        }

        public bool Save(IEnumerable<T> buffer, string path)
        {
            throw new System.NotSupportedException();
        }

        public bool Save(T buffer, string path)
        {
            throw new System.NotSupportedException();
        }
    }

}
