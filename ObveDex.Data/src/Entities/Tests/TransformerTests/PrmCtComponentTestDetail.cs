using Newtonsoft.Json;
using Zaldefen.Common;

namespace ObveDex.Data.Entities.Tests.TransformerTests
{
    /// <summary>
    /// Owned detail like CtRatioTestDetail, and it can also be printed.
    /// </summary>
    [Microsoft.EntityFrameworkCore.Owned]
    public class PrmCtComponentTestDetail: TransformerRatioTestDetail, IPrintableTest
    {
        /// <summary>
        /// Test detail-specific data...we could perhaps push this back up to the common or base class?
        /// </summary>
        [JsonProperty]
        public double Ohms { get; init; }

        /// <summary>
        /// The Id is generated on construction, the same way as in the other owned details.
        /// </summary>
        public PrmCtComponentTestDetail()
            : base()
        {
            Id = IDGeneratorService.GenerateID();
        }
    }
}
