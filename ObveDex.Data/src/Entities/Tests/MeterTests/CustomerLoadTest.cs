using System.ComponentModel.DataAnnotations;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Model;
using ObveDex.Math;
using static ObveDex.Math.MeasurementMode;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Tests.Files;

namespace ObveDex.Data.Entities.Tests.MeterTests
{
    /// <summary>
    /// Test record for customer load runs. It adds no fields of its own, so everything it stores
    /// comes from MeterTest and its builder.
    /// </summary>
    public class CustomerLoadTest : MeterTest
    {
        protected internal CustomerLoadTest() { }

        /// <summary>
        /// Builder whose only job is to supply the concrete instance through MakeInstance; all field
        /// copying happens in the base PostBuild.
        /// </summary>
        public class Builder : Builder<CustomerLoadTest>
        {
            public Builder()
                : base()
            {
            }

            /// <summary>
            /// Kept as an override point only; it adds nothing beyond the MeterTest copy.
            /// </summary>
            protected override void PostBuild(CustomerLoadTest obj)
            {
                base.PostBuild(obj);
            }

            protected override CustomerLoadTest MakeInstance()
            {
                return new CustomerLoadTest();
            }
        }
    }
}
