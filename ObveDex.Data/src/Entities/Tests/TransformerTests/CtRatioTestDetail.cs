using Newtonsoft.Json;
using Zaldefen.Common;

namespace ObveDex.Data.Entities.Tests.TransformerTests
{
    /// <summary>
    /// We may eventually want to have CtRatioTest extend a data-generic version of itself
    /// which had a collection of details which could each return a result. For now, they
    /// are being measured too. Potentially, rather than having it detail a 'Result',
    /// it could store the meter test or whatever the test that it is doing the measurement
    /// for.
    /// </summary>
    [Microsoft.EntityFrameworkCore.Owned]
    public class CtRatioTestDetail: TransformerRatioTestDetail
    {
        /// <summary>
        /// Test detail-specific data...
        /// </summary>
        [JsonProperty]
        public double Ohms { get; init; }

        /// <summary>
        /// Gets its Id from the generator on construction, because as an owned type it cannot rely
        /// on an id assigned by the database.
        /// </summary>
        public CtRatioTestDetail()
            : base()
        {
            Id = IDGeneratorService.GenerateID();
        }
    }
}
