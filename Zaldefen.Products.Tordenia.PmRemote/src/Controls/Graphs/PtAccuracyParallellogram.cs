/*
 * Builds the accuracy parallelogram for voltage transformer classes. The largest variance among
 * the given classes sets the shape's height around a ratio of 1, and that variance times
 * PHASE_ERROR sets its horizontal half-width. A default shape, and a custom one whose height is
 * scaled in height by UserScaleFactor, are each drawn only when their flag is on. The axes are then
 * fitted to the taller of the shapes shown, or left to auto-range when neither is shown.
 */
using System.Collections.Generic;
using System.Linq;
using OxyPlot;
using ObveDex.Data.Entities.Sites.Components;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

/// <summary>
///     Defines an <see cref="AccuracyParallelogram{T}"/> for <see cref="PtAccuracyClass"/> instances.
/// </summary>
public class PtAccuracyParallellogram : AccuracyParallelogram<PtAccuracyClass>
{
    /// <summary>
    /// Max throws on an empty set of classes, so at least one is required. Both polygons are
    /// cleared first, so a redraw replaces their points rather than adding to them.
    /// </summary>
    protected override void UpdateBounds(IEnumerable<PtAccuracyClass> accuracyClasses)
    {
        var maxVariance = accuracyClasses.Select(x => x.Variance).Max();
        var maxPm = PHASE_ERROR * maxVariance;
        var rangeVariance = ShowDefaultParallelogram ? maxVariance : 0.0;
        InnerBounds.Points.Clear();
        if (ShowDefaultParallelogram)
        {
            DrawBounds(InnerBounds, maxPm, maxVariance);
        }

        CustomInnerBounds.Points.Clear();
        if (ShowCustomParallelogram)
        {
            // Only the vertical extent is scaled by UserScaleFactor; maxPm keeps the default width.
            // The axis ranges below use the larger of the default and scaled variance among the
            // shapes shown.
            maxVariance *= UserScaleFactor;
            rangeVariance = System.Math.Max(rangeVariance, maxVariance);

            DrawBounds(CustomInnerBounds, maxPm, maxVariance);
        }

        if (ShowCustomParallelogram || ShowDefaultParallelogram)
        {
            // The axes span 1.5 times the shape: a variance of 0.01 gives a vertical range of
            // 0.985 to 1.015.
            VerticalAxis.Minimum = (1 - (1.5 * rangeVariance));
            VerticalAxis.Maximum = (1 + (1.5 * rangeVariance));
            HorizontalAxis.Minimum = -1.5 * maxPm;
            HorizontalAxis.Maximum = 1.5 * maxPm;
        }
        else
        {
            // NaN limits let OxyPlot choose the range automatically when nothing is drawn.
            VerticalAxis.Minimum = double.NaN;
            VerticalAxis.Maximum = double.NaN;
            HorizontalAxis.Minimum = double.NaN;
            HorizontalAxis.Maximum = double.NaN;
        }
    }

    /// <summary>
    /// Adds four corners: the top edge runs from -pm to 0 at 1+variance, and the bottom edge from
    /// pm to 0 at 1-variance, giving a slanted shape centred on (0, 1). Points are appended, so the
    /// caller clears the polygon first.
    /// </summary>
    protected static void DrawBounds(OxyPlot.Annotations.PolygonAnnotation gram, double pm, double variance)
    {
        gram.Points.Add(new(-pm, 1 + variance));
        gram.Points.Add(new(0, 1 + variance));
        gram.Points.Add(new(pm, 1 - variance));
        gram.Points.Add(new(0, 1 - variance));
    }
}
