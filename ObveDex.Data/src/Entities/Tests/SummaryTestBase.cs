/*
 * Takes the most recently created customer load test and CT ratio test from a master test record
 * so summaries can read them. Either one is null when the record has none.
 */
using System.ComponentModel.DataAnnotations;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;

namespace ObveDex.Data.Entities.Tests
{
    public class SummaryTestBase : TestBase
    {
        public CustomerLoadTest CustomerLoadTest { get; set; }
        public CtRatioTestMaster CtRatioTestMaster { get; set; }

        public SummaryTestBase(MasterTestRecord mtr)
        {
            // Filtering after the newest-first sort keeps that order, so the first match is the
            // latest CustomerLoadTest and the cast cannot fail.
            CustomerLoadTest = (CustomerLoadTest)mtr.MeterTests
                .OrderByDescending(c => c.Created)
                .Where(c => c is CustomerLoadTest)
                .FirstOrDefault();
            CtRatioTestMaster = mtr.CtRatioTests
                .OrderByDescending(c => c.Created)
                .FirstOrDefault();
        }
    }
}
