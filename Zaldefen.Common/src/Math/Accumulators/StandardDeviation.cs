/*
 * Keeps a running sample standard deviation with an online update, taking the running mean from a
 * separate Average accumulator; the first value yields NaN.
 */
namespace Zaldefen.Common.Math.Accumulators
{
    using System;

    public class StandardDeviation : Accumulator
    {
        private readonly Average avg = new Average();

        private double s;

        public double Average => this.avg.Value;

        public override double Accumulate(double x)
        {
            var prevAvg = avg.Value;
            avg.Accumulate(x);

            var currAvg = avg.Value;
            Count++;

            if (Count >= 2)
            {
                // s holds the sum of squared deviations. With inputs 2 then 4 and avg holding the
                // mean, prevAvg is 2 and currAvg 3, so s becomes 2 and Value is sqrt(2/1), about
                // 1.414.
                s += (x - prevAvg) * (x - currAvg);
                Value = System.Math.Sqrt(s / (Count - 1));
            }
            else
            {
                Value = double.NaN;
            }

            return Value;
        }

        public override void Reset()
        {
            base.Reset();
            // avg and s are cleared along with the base state, so the next value starts a new
            // series.
            this.avg.Reset();
            this.s = 0;
        }
    }
}
