/*
 * Defines a named set of phantom load test settings that can be enabled or disabled, plus a query
 * filter that keeps only setups whose highest test current fits a limit. CreateCopy builds a new
 * instance stamped with the current time. It copies Name, IsEnabled and Id, and copies each
 * settings item through that item's own CreateCopy, leaving IsFactory false.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using ObveDex.Data.EfCore.Merge;

namespace ObveDex.Data.Entities.Tests.Setups
{
    public class PhantomLoadSetup : ConcurentEntityBase, IToggleEnabled, IFactoryLockable, ICopyable<PhantomLoadSetup>
    {
        public static readonly long DEFAULT_2A = 1;
        public static readonly long DEFAULT_5A = 2;
        public static readonly long DEFAULT_30A = 3;
        public static readonly long DEFAULT_50A = 4;

        [JsonProperty]
        [Required]
        public string Name { get; set; }

        [JsonProperty]
        [Required]
        public bool IsFactory { get; internal set; }
        [JsonProperty]
        [Required]
        public bool IsEnabled { get; set; } = true;
        [JsonProperty]
        [Required]
        public virtual ICollection<PhantomLoadTestSettings> Tests { get; internal set; } = new List<PhantomLoadTestSettings>();

        public PhantomLoadSetup() : base() { }
        public PhantomLoadSetup(DateTimeOffset created) : base(created) { }
        public PhantomLoadSetup(long id, DateTimeOffset created) : base(id, created) { }

        /// <summary>
        /// Seed constructor.
        /// </summary>
        internal PhantomLoadSetup(long id, DateTimeOffset created, string name, bool isFactory, bool isEnabled) : base(id, created)
        {
            Name = name;
            IsFactory = isFactory;
            IsEnabled = isEnabled;
        }

        public PhantomLoadSetup CreateCopy()
        {
            var ret = new PhantomLoadSetup(DateTime.Now);
            ret.IsEnabled = IsEnabled;
            ret.Name = Name;
            ret.Id = Id;
            foreach (var item in Tests)
            {
                ret.Tests.Add(item.CreateCopy());
            }
            return ret;
        }
    }

    public static class PhantomLoadSetupExtensions
    {
        public static IQueryable<PhantomLoadSetup> FilterByMaxCurrent(this IQueryable<PhantomLoadSetup> q, double wfgLimit, double? meterClass)
        {
            // The limit is the smaller of the two values. For example, a wfgLimit of 50 with a
            // meterClass of 30 gives 30, while a null meterClass or one of 60 leaves 50.
            double maxCurrent = wfgLimit;

            if (meterClass.HasValue && meterClass.Value < maxCurrent)
            {
                maxCurrent = meterClass.Value;
            }

            // Include loads each setup's Tests with it, and the filter keeps only the setups whose
            // largest test Current is at most maxCurrent.
            return q
                .Include(x => x.Tests)
                .Where(x => x.Tests.Max(y => y.Current) <= maxCurrent);
        }
    }
}
