/*
 * A transformer ratio test master that adds a list of CtRatioTestDetail items and a SecondaryProbe
 * asset. Its Builder gathers both, lets the base PostBuild fill the shared fields, then assigns
 * them to the new master.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using ObveDex.Data.Common;

namespace ObveDex.Data.Entities.Tests.TransformerTests
{
    public class CtRatioTestMaster: TransformerRatioTestMaster
    {
        /// <summary>
        /// Items to measure
        /// </summary>
        [JsonProperty]
        public IEnumerable<CtRatioTestDetail> Details { get; internal set; } = new List<CtRatioTestDetail>();

        protected internal CtRatioTestMaster() { }


        /// <summary>
        /// serialized into the masterLog file
        /// </summary>
        [Required, JsonProperty]
        public SerializedAsset<string> SecondaryProbe { get; internal set; }

        public new class Builder : TransformerRatioTestMaster.Builder<CtRatioTestMaster>
        {
            /// <summary>
            /// serialized into the masterLog file
            /// </summary>
            public SerializedAsset<string> SecondaryProbe { get; set; } = new();
            /// <summary>
            /// Starts empty, so a master built without adding any details gets an empty, non-null
            /// list.
            /// </summary>
            public ICollection<CtRatioTestDetail> Details { get; set; } = new List<CtRatioTestDetail>();

            public Builder()
                : base()
            {
            }

            protected override CtRatioTestMaster MakeInstance()
            {
                return new CtRatioTestMaster();
            }
            protected override void PostBuild(CtRatioTestMaster t)
            {
                base.PostBuild(t);
                t.SecondaryProbe = SecondaryProbe;
                // The builder's own list is assigned, not a copy, so details added through the
                // builder afterwards also show up on the built master.
                t.Details = Details;
            }
        }
    }
}
