/*
 * Adds no data to TransformerBurdenMeasure; the nested Builder hides the inherited name and only
 * supplies the concrete instance in MakeInstance.
 */
namespace ObveDex.Data.Entities.Tests.TransformerTests
{
    public class PtBurdenMeasure : TransformerBurdenMeasure
    {
        protected internal PtBurdenMeasure() { }

        public new class Builder : TransformerBurdenMeasure.Builder<PtBurdenMeasure>
        {
            public Builder()
                : base()
            {
            }

            protected override PtBurdenMeasure MakeInstance()
            {
                return new PtBurdenMeasure();
            }
        }
    }
}
