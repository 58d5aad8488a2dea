/*
 * Lets callers add tests to a master test record through builders. Each Add method returns a new
 * builder and subscribes to its ObjectBuilt event, so the result is attached to this record when
 * the caller builds it. Single tests go through AddTest, which sets MasterTestRecord and appends
 * the test to the matching collection. The two group-based kinds also store the group itself and
 * attach every test inside it to MeterTests. A builder that is never built leaves the record
 * unchanged.
 */
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;

namespace ObveDex.Data.Entities.Tests
{
    public class OpenMasterTestRecord : MasterTestRecord
    {
        protected internal OpenMasterTestRecord()
        {
        }

        public CustomerLoadTest.Builder AddCustomerLoad()
        {
            var builder = new CustomerLoadTest.Builder();
            builder.ObjectBuilt += (_, x) => AddTest(x, MeterTests);
            return builder;
        }
        public OverallTest.Builder AddOverall()
        {
            var builder = new OverallTest.Builder();
            builder.ObjectBuilt += (_, x) => AddTest(x, MeterTests);
            return builder;
        }
        public PhantomLoadTestGroup.Builder AddPhantomLoad()
        {
            var builder = new PhantomLoadTestGroup.Builder();
            // The group goes into PhantomLoadTests, and each of its tests also goes into
            // MeterTests. A test therefore appears both under its group and in the flat list of
            // meter tests, with both the group and the test pointing at this record.
            builder.ObjectBuilt += (_, x) =>
            {
                (PhantomLoadTests as ICollection<PhantomLoadTestGroup>).Add(x);
                x.MasterTestRecord = this;
                foreach (PhantomLoadTest test in x.Tests)
                {
                    test.MasterTestRecord = this;
                    AddTest(test, MeterTests);
                }
            };
            return builder;
        }
        public CustomerDemandIntervalTestGroup.Builder AddCustomerDemandInterval()
        {
            var builder = new CustomerDemandIntervalTestGroup.Builder();
            builder.ObjectBuilt += (_, x) =>
            {
                (CustomerDemandIntervalTests as ICollection<CustomerDemandIntervalTestGroup>).Add(x);
                x.MasterTestRecord = this;
                foreach (CustomerDemandIntervalTest test in x.Tests)
                {
                    test.MasterTestRecord = this;
                    AddTest(test, MeterTests);
                };
            };
            return builder;
        }
        public CtRatioTestMaster.Builder AddCtRatioTest(long sessionId)
        {
            // The session id is handed to the builder as TestGroupId, whereas the meter-test
            // builders above take no arguments.
            var builder = new CtRatioTestMaster.Builder { TestGroupId = sessionId };
            builder.ObjectBuilt += (_, x) => AddTest(x, CtRatioTests);
            return builder;
        }
        public PtRatioTestMaster.Builder AddPtRatioTest(long sessionId)
        {
            var builder = new PtRatioTestMaster.Builder { TestGroupId = sessionId };
            builder.ObjectBuilt += (_, x) => AddTest(x, PtRatioTests);
            return builder;
        }
        public BasicMeterTest.Builder AddBasicMeterTest()
        {
            var builder = new BasicMeterTest.Builder();
            builder.ObjectBuilt += (_, x) => AddTest(x, MeterTests);
            return builder;
        }
        public CtBurdenMeasure.Builder AddCtBurdenMeasure(long sessionId)
        {
            var builder = new CtBurdenMeasure.Builder { TestGroupId = sessionId };
            builder.ObjectBuilt += (_, x) => AddTest(x, CtBurdenMeasures);
            return builder;
        }
        public PtBurdenMeasure.Builder AddPtBurdenMeasure(long sessionId)
        {
            var builder = new PtBurdenMeasure.Builder { TestGroupId = sessionId };
            builder.ObjectBuilt += (_, x) => AddTest(x, PtBurdenMeasures);
            return builder;
        }

        /// <summary>
        /// TAct lets a derived test be passed while the collection stays typed by its base, and the
        /// constraint guarantees TAct converts to TBase for the Add. The collection is cast to
        /// ICollection, so each navigation property passed here must hold a collection type and not
        /// a plain enumerable.
        /// </summary>
        private void AddTest<TBase, TAct>(TAct test, IEnumerable<TBase> tests) where TAct : TBase where TBase : TestBase
        {
            var col = tests as ICollection<TBase>;
            test.MasterTestRecord = this;
            col.Add(test);
        }
    }
}
