/*
 * Hands out one lazily created T per closed type, built by its parameterless constructor on first
 * use; the default mode of Lazy makes that creation thread-safe.
 */
using System;
using System.Collections.Generic;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// Provides lazy and thread safe instantiation for singletons. 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public static class Singleton<T> where T : new()
    {
        private static readonly Lazy<T> instance = new();
        private static readonly Lazy<IReadOnlyList<T>> collection = new(() => GetSequence<List<T>>().AsReadOnly());
        public static T Instance => instance.Value;
        public static T GetInstance() { return Instance; }

        public static IReadOnlyList<T> GetSequence()
        {
            return collection.Value;
        }

        public static C GetSequence<C>() where C : ICollection<T>, new()
        {
            // Each call returns a new collection of type C holding the one shared instance.
            C rval = new();
            rval.Add(Instance);
            return rval;
        }
    }
}
