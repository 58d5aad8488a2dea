/*
 * Defines a meter test with no fields of its own, whose builder only supplies a new instance for
 * the base builder to fill in.
 */
namespace ObveDex.Data.Entities.Tests.MeterTests
{
    public class BasicMeterTest : MeterTest
    {
        public BasicMeterTest() { }

        public class Builder : MeterTest.Builder<BasicMeterTest>
        {
            protected override BasicMeterTest MakeInstance()
            {
                return new BasicMeterTest();
            }
        }
    }
}
