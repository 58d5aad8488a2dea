/*
 * Abstract base for transformer ratio test masters. It adds a required phase, a required
 * serialized primary probe and an optional test group id, all JSON-serialized. Its Builder copies
 * these three onto the entity after the base step.
 */
using Newtonsoft.Json;
using ObveDex.Data.Common;
using ObveDex.Data.Services.Remap;
using ObveDex.Model;

namespace ObveDex.Data.Entities.Tests.TransformerTests;

using System.ComponentModel.DataAnnotations;

public abstract class TransformerRatioTestMaster : TestBase
{
    protected internal TransformerRatioTestMaster()
    {
    }

    [Required]
    [JsonProperty]
    public PhaseIndex Phase { get; internal set; }

    [Required]
    [JsonProperty]
    public SerializedAsset<string> PrimaryProbe { get; internal set; }

    [JsonProperty]
    public long? TestGroupId { get; internal set; }

    public new abstract class Builder<T> : TestBase.Builder<T> where T : TransformerRatioTestMaster
    {
        public PhaseIndex Phase { get; set; }

        public long? TestGroupId { get; set; }

        /// <summary>
        /// Get-only and created up front, so callers fill in this existing probe object instead of
        /// replacing it. PostBuild hands the same object to the entity.
        /// </summary>
        public SerializedAsset<string> PrimaryProbe { get; } = new();

        /// <summary>
        /// With only an internal constructor, concrete builders can be derived only inside this
        /// assembly.
        /// </summary>
        internal Builder()
        {
        }

        protected override void PostBuild(T t)
        {
            base.PostBuild(t);

            t.TestGroupId = TestGroupId;
            t.Phase = Phase;
            t.PrimaryProbe = PrimaryProbe;
        }
    }
}
