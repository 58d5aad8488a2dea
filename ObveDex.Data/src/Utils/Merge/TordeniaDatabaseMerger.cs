/*
 * Base for copying site data between two stores through in-memory DataSets. A subclass loads
 * chosen sites into its DataSet and writes changes back through SaveUpdates. Merge ties these
 * together: it reloads the destination's copy of the source's sites, overlays the source rows and
 * saves. The async variants run the same synchronous calls on the thread pool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ObveDex.Data.Utils.Merge {
    public abstract class TordeniaDatabaseMerger {
        readonly DataSet dataSet;
        public DataSet DataSet { get => dataSet; }
        public bool IncludesTestData { get; protected set; }
        public abstract IEnumerable<long> SiteIds { get; }
        public abstract int SiteCount { get; }
        internal TordeniaDatabaseMerger(DataSet dataSet) {
            this.dataSet = dataSet;
        }

        #region abstract Methods
        public abstract int LoadSites(IEnumerable<long> siteIds, bool loadTestData);
        protected abstract void SaveUpdates();
        #endregion abstract Methods

        #region virtual methods
        public virtual void Clear() {
            DataSet.Clear();
            IncludesTestData = false;
        }
        #region Sync
        /// <summary>
        /// These overloads pass an empty id array; what an empty list selects is left to the
        /// LoadSites implementation.
        /// </summary>
        public virtual int LoadSites() => LoadSites(Array.Empty<long>(), false);
        public virtual int LoadSites(IEnumerable<long> siteIds) => LoadSites(siteIds, false);
        public virtual int LoadSites(bool loadTestData) => LoadSites(Array.Empty<long>(), loadTestData);
        #endregion Sync

        #region Async
        public virtual Task<int> LoadSitesAsync() => LoadSitesAsync(Array.Empty<long>(), false);
        public virtual Task<int> LoadSitesAsync(IEnumerable<long> siteIds) => LoadSitesAsync(siteIds, false);
        public virtual Task<int> LoadSitesAsync(bool loadTestData) => LoadSitesAsync(Array.Empty<long>(), loadTestData);
        public virtual Task<int> LoadSitesAsync(IEnumerable<long> siteIds, bool loadTestData) => Task.Run(() => LoadSites(siteIds, loadTestData));
        #endregion Async

        #region merges
        public virtual void MergeFrom(TordeniaDatabaseMerger other) => Merge(other, this);

        public virtual Task MergeFromAsync(TordeniaDatabaseMerger other) => Task.Run(() => Merge(other, this));

        public virtual void MergeTo(TordeniaDatabaseMerger other) => Merge(this, other);

        public virtual Task MergeToAsync(TordeniaDatabaseMerger other) => Task.Run(() => Merge(this, other));

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Merge(TordeniaDatabaseMerger src, TordeniaDatabaseMerger dst) {
            // An empty source leaves the destination untouched instead of clearing it.
            if(src.SiteCount < 1) return;
            dst.Clear();
            // The destination reloads the same site ids with the source's test-data flag.
            // DataSet.Merge can then match rows by primary key, where tables define one, and
            // overlay the source values before SaveUpdates writes them.
            dst.LoadSites(src.SiteIds, src.IncludesTestData);
            dst.DataSet.Merge(src.DataSet);
            dst.SaveUpdates();
        }
        #endregion merges



        #endregion virtual methods
    }

    public abstract class TordeniaDatabaseMerger<T> : TordeniaDatabaseMerger where T : DataSet {
        readonly T dataSet;
        /// <summary>
        /// Hides the base property with the same instance typed as T, so subclasses get the typed
        /// DataSet without casting.
        /// </summary>
        public new T DataSet { get => dataSet; }

        public TordeniaDatabaseMerger(T dataSet) : base(dataSet) {
            this.dataSet = dataSet;
        }

    }
}
