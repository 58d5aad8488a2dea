/*
 * Makes a new list holding one copy of each entry of a given list, in order, taken from that
 * entry's CreateCopy or AutoCreateCopy.
 */
namespace ObveDex.Data.EfCore.Merge
{
    [Obsolete]
    public static class EntityCopier<T> where T : ICopyable<T>, new()
    {
        public static List<T> CreateCopyList(List<T> toCopy)
        {
            List<T> copiedEntities = new List<T>();
            foreach (T entity in toCopy)
            {
                copiedEntities.Add(entity.CreateCopy());
            }

            return copiedEntities;
        }


        /// <summary>
        /// Same loop as CreateCopyList, but each copy comes from AutoCreateCopy.
        /// </summary>
        public static List<T> CreateAutoCopyList(List<T> toCopy)
        {
            List<T> copiedEntities = new List<T>();
            foreach (T entity in toCopy)
            {

                copiedEntities.Add(entity.AutoCreateCopy());
            }

            return copiedEntities;
        }
    }
}
