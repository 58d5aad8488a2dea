/*
 * Turns the selected current transformer accuracy classes into tolerance parallelograms on the
 * chart, using the largest LoVariance and Variance among them. It draws the standard outer and
 * inner shapes and optionally versions scaled by UserScaleFactor. It then sets both axes to 1.5
 * times the drawn extents, or to NaN when nothing is shown.
 */
using OxyPlot;
using OxyPlot.Annotations;
using System.Linq;
using ObveDex.Data.Entities.Sites.Components;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public class CtAccuracyParallellogram : AccuracyParallelogram<CtAccuracyClass>
{
    protected override void UpdateBounds(System.Collections.Generic.IEnumerable<CtAccuracyClass> accuracyClasses) 
    {
        var maxLoVariance = accuracyClasses.Select(x => x.LoVariance).Max();
        var maxVariance = accuracyClasses.Select(x => x.Variance).Max();
        // The phase half-width of the outer shape grows with the loosest ratio limit; the inner
        // shape uses half of it.
        var defaultPm = PHASE_ERROR * maxLoVariance;

        OuterBounds.Points.Clear();
        InnerBounds.Points.Clear();
        if (ShowDefaultParallelogram)
        {
            DrawBounds(OuterBounds, defaultPm, maxLoVariance);
            DrawBounds(InnerBounds, defaultPm / 2, maxVariance);
        }

        CustomOuterBounds.Points.Clear();
        CustomInnerBounds.Points.Clear();
        // The variables are scaled in place, so the axis ranges below use the larger of the
        // default and scaled limits among the shapes shown.
        var rangeLoVariance = ShowDefaultParallelogram ? maxLoVariance : 0.0;
        var rangePm = ShowDefaultParallelogram ? defaultPm : 0.0;
        if (ShowCustomParallelogram)
        {
            // apply user scale factor
            maxLoVariance *= UserScaleFactor;
            maxVariance *= UserScaleFactor;
            defaultPm *= UserScaleFactor;
            DrawBounds(CustomOuterBounds, defaultPm, maxLoVariance);
            DrawBounds(CustomInnerBounds, defaultPm / 2, maxVariance);
            rangeLoVariance = System.Math.Max(rangeLoVariance, maxLoVariance);
            rangePm = System.Math.Max(rangePm, defaultPm);
        }


        if (ShowDefaultParallelogram || ShowCustomParallelogram)
        {
            // Example: rangeLoVariance 0.02 gives a vertical range of 0.97 to 1.03, centred on a
            // ratio of 1.0.
            VerticalAxis.Minimum = 1.0 - 1.5 * rangeLoVariance;
            VerticalAxis.Maximum = 1.0 + 1.5 * rangeLoVariance;
            HorizontalAxis.Minimum = -1.5 * rangePm;
            HorizontalAxis.Maximum = 1.5 * rangePm;
        }
        else
        {
            VerticalAxis.Minimum = double.NaN;
            VerticalAxis.Maximum = double.NaN;
            HorizontalAxis.Minimum = double.NaN;
            HorizontalAxis.Maximum = double.NaN;
        }
    }

    /// <summary>
    /// Example: pm 30 and variance 0.01 add (0,1.01), (30,1.01), (0,0.99) and (-30,0.99). The top
    /// edge runs right and the bottom edge runs left from x=0, giving a slanted parallelogram.
    /// </summary>
    private static void DrawBounds(PolygonAnnotation gram, double pm, double variance)
    {
        gram.Points.Add(new DataPoint(0.0, 1.0 + variance));
        gram.Points.Add(new DataPoint(pm, 1.0 + variance));
        gram.Points.Add(new DataPoint(0.0, 1.0 - variance));
        gram.Points.Add(new DataPoint(-pm, 1.0 - variance));
    }
}
