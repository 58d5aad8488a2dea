/*
 * Builds a polar plot that shows up to six vectors, the voltage and current of three phases, as
 * arrows from the origin. Each vector also has a hidden scatter point that carries its hover text.
 * Voltages and currents use two separate magnitude axes but share one angle axis. Callers place
 * vectors with SetVector or UpdateVector and then call InvalidateGraph, which rescales both
 * magnitude axes from the current points and redraws. The series list and the arrow list are
 * parallel, and the same index always selects the same vector in both.
 */
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using Zaldefen.Avalonia.Design;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs
{
    /// <summary>
    /// Vector indices interleave by phase: the voltage of phase n sits at 2(n-1) and its current at
    /// 2n-1. That is why every i % 2 == 0 test in this class picks the voltage settings.
    /// </summary>
    public class VectorDiagramViewModel : ObservableObject
    {
        #region Fields

        /// <summary>
        /// Index of voltage 1.
        /// </summary>
        protected const int IDX_V1 = 0;

        /// <summary>
        /// Index of voltage 2.
        /// </summary>
        protected const int IDX_V2 = 2;

        /// <summary>
        /// Index of voltage 3.
        /// </summary>
        protected const int IDX_V3 = 4;

        /// <summary>
        /// Index of current 1.
        /// </summary>
        protected const int IDX_I1 = 1;

        /// <summary>
        /// Index of current 2.
        /// </summary>
        protected const int IDX_I2 = 3;

        /// <summary>
        /// Index of current 3.
        /// </summary>
        protected const int IDX_I3 = 5;

        /// <summary>
        /// Number of data series.
        /// </summary>
        protected const int PHASES = 6;

        /// <summary>
        /// Voltage scale.
        /// </summary>
        private const double VSCALE = 40.0 / 39;

        /// <summary>
        /// Current scale.
        /// </summary>
        private const double ISCALE = 4.0 / 3;

        /// <summary>
        /// The name of the voltage axis.
        /// </summary>
        private const string AXIS_VOLTAGE = "V_MAG";

        /// <summary>
        /// The name of the current axis.
        /// </summary>
        private const string AXIS_CURRENT = "I_MAG";

        /// <summary>
        /// The name of the phase axis.
        /// </summary>
        private const string AXIS_PHASE = "PHASE";

        /// <summary>
        /// A string format template for voltage.
        /// </summary>
        private const string VFMT = "{0}: {2:F2}V @ {4:F3}°";

        /// <summary>
        /// A string format template for current.
        /// </summary>
        private const string IFMT = "{0}: {2:F2}A @ {4:F3}°";

        /// <summary>
        /// Data series.
        /// </summary>
        private readonly IReadOnlyList<ScatterSeries> series;

        /// <summary>
        /// Phase vector graphics.
        /// </summary>
        private readonly IReadOnlyList<ArrowAnnotation> arrows;

        /// <summary>
        /// The voltage axis.
        /// </summary>
        private readonly Axis vAxis;

        /// <summary>
        /// The current axis.
        /// </summary>
        private readonly Axis iAxis;

        /// <summary>
        /// The phase axis.
        /// </summary>
        private readonly AngleAxis pAxis;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether to show vector labels.
        /// </summary>
        public bool ShowLabels { get; private set; } = true;

        /// <summary>
        /// Gets the diagram model.
        /// </summary>
        public PlotModel Graph { get; } = new()
        {
            PlotType = PlotType.Polar,
        };

        #endregion

        #region Constructors

        /// <summary>
        /// Arrows are created here but are not added to the graph until their first UpdateVector,
        /// so an unset vector draws nothing.
        /// </summary>
        public VectorDiagramViewModel()
        {
            Graph.PlotAreaBorderThickness = new OxyThickness(0);

            // Ticks, labels and grid are hidden, so magnitude shows only through arrow length.
            // Maximum stays unset until InvalidateGraph sizes it from the data, and Minimum 0
            // keeps zero magnitude at the centre.
            vAxis = new MagnitudeAxis()
            {
                Key = AXIS_VOLTAGE,
                MajorTickSize = 0,
                MinorTickSize = 0,
                LabelFormatter = x => string.Empty,
                MajorGridlineStyle = LineStyle.None,
                MinorGridlineStyle = LineStyle.None,

#pragma warning disable CA1303 // Do not pass literals as localized parameters
                Title = "Voltage",
                Unit = "V",
#pragma warning restore CA1303 // Do not pass literals as localized parameters

                StartPosition = 0,
                Minimum = 0,
            };

            Graph.Axes.Add(vAxis);

            // The dotted extra gridline is a reference ring that InvalidateGraph places at the
            // largest current magnitude.
            iAxis = new MagnitudeAxis()
            {
                Key = AXIS_CURRENT,
                MajorTickSize = 0,
                MinorTickSize = 0,
                MajorGridlineStyle = LineStyle.None,
                MinorGridlineStyle = LineStyle.None,
                ExtraGridlineStyle = LineStyle.Dot,
                ExtraGridlineColor = OxyColors.Gray,
                LabelFormatter = x => string.Empty,

#pragma warning disable CA1303 // Do not pass literals as localized parameters
                Title = "Current",
                Unit = "A",
#pragma warning restore CA1303 // Do not pass literals as localized parameters

                StartPosition = 0,
                Minimum = 0,
            };

            Graph.Axes.Add(iAxis);

            // The span runs from 360 down to 0, the reverse of a 0-to-360 layout, and SetOffset
            // keeps that direction when it rotates the axis. Pan and zoom are disabled so the full
            // circle stays fixed.
            pAxis = new AngleAxis()
            {
                Key = AXIS_PHASE,
                StartAngle = 360,
                EndAngle = 0,
                Minimum = 0,
                Maximum = 360,
                MajorStep = 90,
                MinorStep = 30,
                IsPanEnabled = false,
                IsZoomEnabled = false,

#pragma warning disable CA1303 // Do not pass literals as localized parameters
                Title = "Phase",
                Unit = "°",
#pragma warning restore CA1303 // Do not pass literals as localized parameters
            };

            Graph.Axes.Add(pAxis);

            // Both collections are filled through local arrays and exposed only as read-only
            // lists; series[i] and seriesItems[i] are the same object.
            var seriesItems = new ScatterSeries[PHASES];
            series = seriesItems;
            var arrowItems = new ArrowAnnotation[PHASES];
            arrows = arrowItems;

            for (var i = 0; i < PHASES; i++)
            {
                // With no marker the point is invisible; it exists for the tracker. In the format
                // strings, {2} is the X value (magnitude) and {4} is the Y value (angle). The
                // series stays hidden until UpdateVector gives it a point.
                seriesItems[i] = new ScatterSeries()
                {
                    MarkerType = MarkerType.None,
                    MarkerSize = 3,
                    TrackerFormatString = i % 2 == 0 ? VFMT : IFMT,
                    XAxisKey = i % 2 == 0 ? AXIS_VOLTAGE : AXIS_CURRENT,
                    YAxisKey = AXIS_PHASE,
                    IsVisible = false,
                };

                Graph.Series.Add(series[i]);

                // Veeness 5 for voltages and 0 for currents gives the two kinds of arrow
                // differently shaped heads. All arrows start at the origin.
                arrowItems[i] = new ArrowAnnotation()
                {
                    XAxisKey = i % 2 == 0 ? AXIS_VOLTAGE : AXIS_CURRENT,
                    YAxisKey = AXIS_PHASE,
                    Veeness = i % 2 == 0 ? 5 : 0,
                    HeadWidth = 5,
                    StartPoint = new DataPoint(0, 0),
                };
            }

            // Both vectors of a phase share one colour, read as a string from application
            // settings.
            var colA = OxyColor.Parse(Properties.Settings.Default.PhaseColorA);

            SetColor(IDX_V1, colA);
            SetColor(IDX_I1, colA);

            var colB = OxyColor.Parse(Properties.Settings.Default.PhaseColorB);

            SetColor(IDX_V2, colB);
            SetColor(IDX_I2, colB);

            var colC = OxyColor.Parse(Properties.Settings.Default.PhaseColorC);

            SetColor(IDX_V3, colC);
            SetColor(IDX_I3, colC);

            // Sample vectors let the designer preview a populated diagram. InvalidateGraph is
            // needed so the axes get a maximum to scale against.
            if (this.IsDesignMode())
            {
                SetVector(IDX_V1, "Va", 120, 0);
                SetVector(IDX_V2, "Vb", 110, 120);
                SetVector(IDX_V3, "Vc", 100, 240);

                SetVector(IDX_I1, "Ia", 5, 15);
                SetVector(IDX_I2, "Ib", 4, 135);
                SetVector(IDX_I3, "Ic", 3, 255);

                InvalidateGraph();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set the phase offset of the graph (in degrees).
        /// </summary>
        /// <param name="offset">The graph offset.</param>
        protected void SetOffset(double offset)
        {
            // IEEERemainder maps the offset into [-180, 180]; for example, 450 becomes 90 and 270
            // becomes -90.
            offset = Math.IEEERemainder(offset, 360);

            // Keeps a full 360-degree span in the same reversed direction, only rotated.
            pAxis.StartAngle = offset + 360;
            pAxis.EndAngle = offset;
        }

        /// <summary>
        /// Set the vector color.
        /// </summary>
        /// <param name="idx">The vector index.</param>
        /// <param name="color">The vector color.</param>
        public void SetColor(int idx, OxyColor color)
        {
            // The marker fill colours the tracker and legend entry; the arrow colour is the
            // visible vector.
            series[idx].MarkerFill = color;
            arrows[idx].Color = color;
        }

        /// <summary>
        /// Set the vector.
        /// </summary>
        /// <param name="idx">The vector index.</param>
        /// <param name="label">The vector name.</param>
        /// <param name="mag">The vector magnitude.</param>
        /// <param name="phase">The vector phase (in degrees).</param>
        public void SetVector(int idx, string label, double mag, double phase)
        {
            // The title is kept on the series even when labels are hidden, so EnableLabels can
            // restore the arrow text later.
            series[idx].Title = label;
            arrows[idx].Text = ShowLabels ? label : string.Empty;

            // Nothing is redrawn here; callers batch updates and then call InvalidateGraph.
            UpdateVector(idx, mag, phase);
        }

        /// <summary>
        /// Update the vector.
        /// </summary>
        /// <param name="idx">The vector index.</param>
        /// <param name="mag">The vector magnitude.</param>
        /// <param name="phase">The vector phase (in degrees).</param>
        public void UpdateVector(int idx, double mag, double phase)
        {
            var point = series[idx];
            // Each series holds exactly one point, so clearing first replaces the previous value
            // instead of adding a second point.
            point.Points.Clear();
            point.Points.Add(new ScatterPoint(mag, phase));
            point.IsVisible = true;

            var a = arrows[idx];
            // The label sits at 95% of the length, turned 7.5 degrees off the arrow so it clears
            // the tip. For example, magnitude 120 at phase 0 puts the text at (114, 7.5).
            a.TextPosition = new DataPoint(mag * 0.95, phase + 7.5);
            a.EndPoint = new DataPoint(mag, phase);

            // Repeated updates reuse the same annotation, and this check keeps it from being added
            // twice. DisableVector is the only place that removes it.
            if (!Graph.Annotations.Contains(a))
            {
                Graph.Annotations.Add(a);
            }
        }

        /// <summary>
        /// Enable or disable vector labels.
        /// </summary>
        /// <param name="enable">Whethe or not the label is shown.</param>
        public void EnableLabels(bool enable)
        {
            // Arrow text is rebuilt from the series titles stored by SetVector. This only changes
            // text; the plot is not invalidated here.
            ShowLabels = enable;

            for (var i = 0; i < PHASES; i++)
            {
                arrows[i].Text = enable ? series[i].Title : string.Empty;
            }
        }

        /// <summary>
        /// Disable the selected vector.
        /// </summary>
        /// <param name="idx">The vector index.</param>
        public void DisableVector(int idx)
        {
            // With no point left, GetMaximumValue counts this vector as 0, so it no longer affects
            // axis scaling.
            series[idx].Points.Clear();
            series[idx].IsVisible = false;
            Graph.Annotations.Remove(arrows[idx]);
        }

        /// <summary>
        /// Invalidate the plot graph.
        /// </summary>
        public void InvalidateGraph()
        {
            // VSCALE adds a small margin, and the outer gridline marks the axis edge. For example,
            // a largest voltage of 120 gives an axis maximum of about 123.08.
            var vMax = GetMaximumVoltage();
            vAxis.Maximum = vMax * VSCALE;
            vAxis.ExtraGridlines = [vAxis.Maximum];

            // ISCALE leaves extra room, and the dotted ring marks the real peak. For example, a
            // largest current of 5 gives an axis maximum of about 6.67 with the ring at 5.
            var iMax = GetMaximumCurrent();
            iAxis.Maximum = iMax * ISCALE;
            iAxis.ExtraGridlines = [iMax];

            // Passing true makes OxyPlot re-read series data, so changed points and axis limits
            // take effect.
            Graph.InvalidatePlot(true);
        }

        /// <summary>
        /// Get the maximum point value on the voltage axis.
        /// </summary>
        /// <returns>The maximum point.</returns>
        protected double GetMaximumVoltage() => GetMaximumValue(AXIS_VOLTAGE);

        /// <summary>
        /// Get the maximum point value on the current axis.
        /// </summary>
        /// <returns>The maximum point.</returns>
        protected double GetMaximumCurrent() => GetMaximumValue(AXIS_CURRENT);

        /// <summary>
        /// Get the maximum data point from the selected axis.
        /// </summary>
        /// <returns>The maximum data point.</returns>
        private double GetMaximumValue(string axisKey)
        {
            // Each axis key matches three series, so Max never sees an empty sequence. A disabled
            // series has no point and counts as 0, so with every vector on that axis disabled the
            // result is 0.
            return series
                .Where(x => x.XAxisKey == axisKey)
                .Max(x => x.Points.FirstOrDefault()?.X ?? 0);
        }

        #endregion
    }
}
