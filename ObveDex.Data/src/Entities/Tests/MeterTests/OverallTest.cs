/*
 * A meter test that also records watt-hour, VA-hour and VAR-hour totals. Its Builder lets the
 * MeterTest builder's PostBuild copy the shared measurement fields, then copies the three totals,
 * and MakeInstance supplies the concrete instance.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace ObveDex.Data.Entities.Tests.MeterTests
{
    public class OverallTest : MeterTest
    {
        /// <summary>
        /// Protected internal, so code outside the assembly gets instances through the Builder or a
        /// subclass.
        /// </summary>
        protected internal OverallTest() { }


        /// <summary>
        /// Total watt-hours accumulated
        /// </summary>
		[Required, JsonProperty]
        public double WattHours { get; internal set; }

        /// <summary>
        /// Total VA-hours accumulated
        /// </summary>
		[Required, JsonProperty]
        public double VaHours { get; internal set; }

        /// <summary>
        /// Total VAR-hours accumulated
        /// </summary>
		[Required, JsonProperty]
        public double VarHours { get; internal set; }

        public class Builder : Builder<OverallTest>
        {
            public double WattHours { get; set; }

            public double VaHours { get; set; }

            public double VarHours { get; set; }

            public Builder()
                : base()
            {
            }

            protected override void PostBuild(OverallTest obj)
            {
                // The base call runs first and sets every shared field, so the totals below are
                // added on top of a fully filled test.
                base.PostBuild(obj);

                obj.WattHours = WattHours;
                obj.VaHours = VaHours;
                obj.VarHours = VarHours;
            }

            protected override OverallTest MakeInstance()
            {
                return new OverallTest();
            }
        }
    }
}
