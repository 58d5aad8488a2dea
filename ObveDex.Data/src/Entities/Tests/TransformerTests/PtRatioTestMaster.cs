/*
 * PT ratio test master that holds its detail rows. The Builder collects details in an ICollection,
 * and PostBuild assigns it after the base step to the entity's IEnumerable Details, replacing the
 * entity's empty default.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Zaldefen.Common;

namespace ObveDex.Data.Entities.Tests.TransformerTests;

public class PtRatioTestMaster : TransformerRatioTestMaster
{
    [JsonProperty]
    public IEnumerable<PtRatioTestDetail> Details { get; internal set; } = new List<PtRatioTestDetail>();

    protected internal PtRatioTestMaster()
    {
    }

    public new class Builder : TransformerRatioTestMaster.Builder<PtRatioTestMaster>
    {
        public ICollection<PtRatioTestDetail> Details { get; set; } = new List<PtRatioTestDetail>();

        protected override PtRatioTestMaster MakeInstance() =>
            new();

        protected override void PostBuild(PtRatioTestMaster t)
        {
            base.PostBuild(t);
            // The builder's collection is assigned by reference, so a null builder Details leaves
            // the entity's Details null.
            t.Details = Details;
        }
    }
}
