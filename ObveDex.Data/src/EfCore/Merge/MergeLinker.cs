using Microsoft.EntityFrameworkCore;



namespace ObveDex.Data.EfCore.Merge
{
    /// <summary>
    /// Facilitates the linking of entities in a best effort to reduce the number of actual unqiue entities in the database.
    /// Primarily used in the case of EntityCopiers, where you may still need the old entity, but do not want redundant entities
    /// in the database.
    /// </summary>
    /// <typeparam name="T">The entity type to link.</typeparam>
    [Obsolete]
    public class MergeLinker<T> where T : class
    {

        /// <summary>
        /// The set that the entities are coming from.
        /// </summary>
        public DbSet<T> SourceSet { get; internal set; }

        /// <summary>
        /// The set that the entities may need to link to.
        /// </summary>
        public DbSet<T> DestinationSet { get; internal set; }


        /// <summary>
        /// The dictionary of Source entities to the newly linked destination entities
        /// </summary>
        public Dictionary<T, T> Links { get; set; } = new Dictionary<T, T>();

        /// <summary>
        /// Filters to assess whether two entities might be the same when linking.
        /// </summary>
        public List<MergeFilter<T>> Filters { get; set; } = new List<MergeFilter<T>>();


        /// <summary>
        /// List of entites from the source that do not have existing links.
        /// </summary>
        public List<T> UniqueEntitesFromSource { get; set; } = new List<T>();


        /// <summary>
        /// Initalize a merge linker from the given sets.
        /// </summary>
        /// <param name="source">The source or old data.</param>
        /// <param name="dest">The new or merge destination.</param>
        public MergeLinker(DbSet<T> source, DbSet<T> dest)
        {
            SourceSet = source;
            DestinationSet = dest;
        }

        /// <summary>
        /// Begins the process of grouping redundant entities together for reuse during the copy process.
        /// </summary>
        public void Link()
        {
            // Each source entity is compared with every destination entity, and both sets are
            // enumerated against the database. A set of 1,000 and a set of 2,000 rows gives
            // 2,000,000 checks.
            foreach (T sourceEntity in SourceSet)
            {
                bool isUnqiue = true;

                foreach (T destEntity in DestinationSet)
                {
                    bool isProbablySame = true;
                    // All filters must pass. An empty Filters list makes every pair match, so each
                    // source entity links to the first destination entity.
                    foreach (MergeFilter<T> filter in Filters)
                    {
                        if (!filter.Check(sourceEntity, destEntity))
                        {
                            isProbablySame = false;
                        }
                    }
                    if (isProbablySame)
                    {
                        isUnqiue = false;
                        // Only the first matching destination is kept. Later matches still mark
                        // the source entity as not unique.
                        if(!Links.ContainsKey(sourceEntity))
                            Links.Add(sourceEntity, destEntity);
                    }

                    
                }
                if (isUnqiue)
                {
                    UniqueEntitesFromSource.Add(sourceEntity);
                    
                }
            }
        }

        /// <summary>
        /// Attempts to get the linked entity for this entity.
        /// </summary>
        /// <param name="toReLink">The entity to find a replacement/link for</param>
        /// <returns>The link to use in the data copy or null/default if no link exists.</returns>
        public T GetLinked(T? toReLink)
        {
            // A null entity, or one that Link never saw, gives default (null).
            if (toReLink == null)
            {
                return default(T);
            }
            // Unique source entities map to themselves. Only entities that were linked get
            // replaced.
            if (UniqueEntitesFromSource.Contains(toReLink))
            {
                return toReLink;
            }
            if (Links.ContainsKey(toReLink))
            {
                return Links[toReLink];
            }
            return default(T);
        }
    }
}
