/*
 * A TransformerBurdenMeasure subtype with no fields of its own; its Builder reuses the generic
 * base builder and only creates the concrete instance.
 */
namespace ObveDex.Data.Entities.Tests.TransformerTests
{
    public class CtBurdenMeasure : TransformerBurdenMeasure
    {
        protected internal CtBurdenMeasure() { }

        public new class Builder : TransformerBurdenMeasure.Builder<CtBurdenMeasure>
        {
            public Builder()
                : base()
            {
            }

            protected override CtBurdenMeasure MakeInstance()
            {
                return new CtBurdenMeasure();
            }
        }
    }
}
