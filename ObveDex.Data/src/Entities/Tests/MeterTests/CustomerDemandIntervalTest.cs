/*
 * Models a test split into intervals, where each CustomerDemandIntervalTest is a meter test that
 * records its interval position and its owning group, and CustomerDemandIntervalTestGroup collects
 * them. The group builder holds one child builder per interval. In PostBuild it builds each child,
 * points the child back at the group and adds it to the group's Tests. Child builders must
 * therefore be added to Tests before the group is built, because later additions are never built.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using ObveDex.Data.EfCore.Merge;
using static ObveDex.Math.MeasurementMode;

namespace ObveDex.Data.Entities.Tests.MeterTests
{
    public class CustomerDemandIntervalTest : MeterTest
    {
        protected internal CustomerDemandIntervalTest() { }

        [JsonProperty]
        [Required]
        virtual public CustomerDemandIntervalTestGroup TestGroup { get; internal set; }
        [JsonProperty]
        [Required]
        public int IntervalIndex { get; internal set; }

        new public class Builder : MeterTest.Builder<CustomerDemandIntervalTest>
        {
            public int IntervalIndex { get; set; }

            protected override void PostBuild(CustomerDemandIntervalTest obj)
            {
                base.PostBuild(obj);
                // The index is set after the base PostBuild, so it is applied on top of whatever
                // the base builder fills in.
                obj.IntervalIndex = IntervalIndex;
            }
            protected override CustomerDemandIntervalTest MakeInstance()
            {
                return new CustomerDemandIntervalTest();
            }
        }
    }
    public class CustomerDemandIntervalTestGroup : TestBase, ICopyable<CustomerDemandIntervalTestGroup>
    {
        virtual public IEnumerable<CustomerDemandIntervalTest> Tests { get; internal set; } = new List<CustomerDemandIntervalTest>();

        public CustomerDemandIntervalTestGroup CreateCopy() => ((ICopyable<CustomerDemandIntervalTestGroup>)this).AutoCreateCopy();

        public CustomerDemandIntervalTestGroup() : base()
        {
        }

        new public class Builder : TestBase.Builder<CustomerDemandIntervalTestGroup>
        {
            public ICollection<CustomerDemandIntervalTest.Builder> Tests { get; } = new List<CustomerDemandIntervalTest.Builder>();

            protected override CustomerDemandIntervalTestGroup MakeInstance()
            {
                return new CustomerDemandIntervalTestGroup();
            }

            protected override void PostBuild(CustomerDemandIntervalTestGroup entity)
            {
                base.PostBuild(entity);
                // This relies on Tests still holding the List created with the group; a sequence
                // that is not an ICollection would make tests null and the Add below would throw.
                var tests = entity.Tests as ICollection<CustomerDemandIntervalTest>;

                foreach (var item in Tests)
                {
                    var custh = item.Build();
                    // The child builder knows nothing of the group, so the back-reference is set
                    // here before the child is added.
                    custh.TestGroup = entity;
                    tests.Add(custh);
                }
            }
        }
    }
}
