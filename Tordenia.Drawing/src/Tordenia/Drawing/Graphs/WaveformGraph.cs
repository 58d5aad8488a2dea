/*
 * Builds and feeds the OxyPlot models that show three-phase voltage and current waveforms: one
 * combined model holding all six series and three per-phase models holding one voltage and one
 * current series each. Each Set method writes the same samples into the matching series of the
 * combined model and of one phase model, then refits that quantity's axis in both. LoadData
 * empties every series without redrawing, refills only the channels the source marks as enabled,
 * and then redraws all four models once. Colors are fixed per phase across all models: red, yellow
 * and blue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using Zaldefen.Avalonia.Design;
using ObveDex.Data.Model;

namespace Tordenia.Drawing.Graphs
{
    public partial class WaveformGraph : ObservableObject
    {
        /// <summary>
        /// Axis ranges are widened by this factor above the largest absolute sample, so a peak of
        /// 177 gives an axis of ±194.7.
        /// </summary>
        private const double MARGIN = 1.1;
        /// <summary>
        /// Width of the time axis in x units; every waveform is stretched over 0 to W_MAX whatever
        /// its sample count.
        /// </summary>
        private const double W_MAX = 4096;

        /// <summary>
        /// Keys that bind each series to its axis by name in WavePlotModel.
        /// </summary>
        private const string VAXIS = "vAxis";
        private const string IAXIS = "iAxis";
        private const string TAXIS = "tAxis";

        /// <summary>
        /// Tracker text for OxyPlot line series: {0} is the series title and {4} the y value with
        /// two decimals; the unit letter is appended per series.
        /// </summary>
        private const string FMT_TRK = "{0} {4:F2}";

        [ObservableProperty]
        private bool splitPhase = false;


        #region Wave Data methods

        /// <summary>
        /// The clear runs first without a redraw so channels the source marks disabled don't keep
        /// samples from an earlier load; only enabled channels are refilled, and the single
        /// InvalidateGraph at the end redraws after every axis has been fitted.
        /// </summary>
        public void LoadData(IWaveformDataSource data)
        {
            Clear(refresh: false);

            if (data.IsEnabled.V1)
                SetVa(data.Labels.V1, data.Values.V1);
            if (data.IsEnabled.V2)
                SetVb(data.Labels.V2, data.Values.V2);
            if (data.IsEnabled.V3)
                SetVc(data.Labels.V3, data.Values.V3);
            if (data.IsEnabled.I1)
                SetIa(data.Labels.I1, data.Values.I1);
            if (data.IsEnabled.I2)
                SetIb(data.Labels.I2, data.Values.I2);
            if (data.IsEnabled.I3)
                SetIc(data.Labels.I3, data.Values.I3);

            InvalidateGraph();
        }
        #endregion

        #region Properties

        public bool IsError => false;

        /// <summary>
        /// The combined model and the phase models hold the same sample values, written together by
        /// SetValues.
        /// </summary>
        private readonly TriWavePlotModel uniGraph = new();
        private readonly SingleWavePlotModel phaseGraph1 = new();
        private readonly SingleWavePlotModel phaseGraph2 = new();
        private readonly SingleWavePlotModel phaseGraph3 = new();

        [ObservableProperty]
        private bool enablePhase1 = true;

        [ObservableProperty]
        private bool enablePhase2 = true;

        [ObservableProperty]
        private bool enablePhase3 = true;

        public PlotModel UniGraph => uniGraph;
        public PlotModel PhaseGraph1 => phaseGraph1;
        public PlotModel PhaseGraph2 => phaseGraph2;
        public PlotModel PhaseGraph3 => phaseGraph3;


        #endregion

        public WaveformGraph()
        {
            // Voltage and current of a phase share one color in both the combined and the phase
            // model, so a phase can be matched by color across views.
            var color = OxyColors.Red;
            uniGraph.VSeries1.Color = color;
            uniGraph.ISeries1.Color = color;
            phaseGraph1.VSeries.Color = color;
            phaseGraph1.ISeries.Color = color;

            color = OxyColors.Yellow;
            uniGraph.VSeries2.Color = color;
            uniGraph.ISeries2.Color = color;
            phaseGraph2.VSeries.Color = color;
            phaseGraph2.ISeries.Color = color;

            color = OxyColors.Blue;
            uniGraph.VSeries3.Color = color;
            uniGraph.ISeries3.Color = color;
            phaseGraph3.VSeries.Color = color;
            phaseGraph3.ISeries.Color = color;

            // In the designer, sample waveforms are shown; LoadDummyData is conditional on DEBUG,
            // so in other builds this call is removed.
            if (this.IsDesignMode())
                LoadDummyData();
        }

        #region Methods

        #region Plot invalidation
        /// <summary>
        /// updateData: true makes OxyPlot re-read the series points, which are changed directly
        /// through their Points lists.
        /// </summary>
        protected void InvalidateGraph()
        {
            uniGraph.InvalidatePlot(updateData: true);
            phaseGraph1.InvalidatePlot(updateData: true);
            phaseGraph2.InvalidatePlot(updateData: true);
            phaseGraph3.InvalidatePlot(updateData: true);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        private void LoadDummyData()
        {
            // Fills 512 samples with two full sine periods, since d = 4π spans the buffer, at
            // amplitude 177 for voltage and 5 for current.
            var va = new double[512];
            var ia = new double[512];

            double a = 0;

            double d = 4 * Math.PI;

            for (int i = 0; i < va.Length; i++)
            {
                double f = i;
                f /= va.Length;

                // f runs from 0 to 511/512, so the angle goes from a to just under a + 4π.
                va[i] = 177 * Math.Sin(a + f * d);
                ia[i] = 5 * Math.Sin(a + f * d);
            }

            // The arrays are reused for the next phase; this works because SetValues copies each
            // sample into a DataPoint while enumerating, before the arrays are overwritten.
            SetVa("DVa", va);
            SetIa("DIa", ia);

            // The second phase is offset by 4π/3 radians (240°); the third uses 8π/3, which is
            // 120° modulo 2π, so the three phases are evenly spaced.
            a = (1d / 3d) * d;
            for (int i = 0; i < va.Length; i++)
            {
                double f = i;
                f /= va.Length;

                va[i] = 177 * Math.Sin(a + f * d);
                ia[i] = 5 * Math.Sin(a + f * d);
            }
            SetVb("DVb", va);
            SetIb("DIb", ia);

            a = (2d / 3d) * d;
            for (int i = 0; i < va.Length; i++)
            {
                double f = i;
                f /= va.Length;

                va[i] = 177 * Math.Sin(a + f * d);
                ia[i] = 5 * Math.Sin(a + f * d);
            }
            SetVc("DVc", va);
            SetIc("DIc", ia);
        }

        #endregion

        #region Data clear
        /// <summary>
        /// The public clear also redraws; the protected overload lets LoadData defer the redraw.
        /// </summary>
        public void Clear() => Clear(refresh: true);

        protected void Clear(bool refresh)
        {
            ClearVa();
            ClearVb();
            ClearVc();

            ClearIa();
            ClearIb();
            ClearIc();

            if (refresh)
                InvalidateGraph();
        }

        /// <summary>
        /// Each Clear method empties one channel in both the combined model and its phase model.
        /// </summary>
        protected void ClearVa()
        {
            ClearValues(uniGraph.VSeries1, phaseGraph1.VSeries);
        }

        protected void ClearVb()
        {
            ClearValues(uniGraph.VSeries2, phaseGraph2.VSeries);
        }

        protected void ClearVc()
        {
            ClearValues(uniGraph.VSeries3, phaseGraph3.VSeries);
        }

        protected void ClearIa()
        {
            ClearValues(uniGraph.ISeries1, phaseGraph1.ISeries);
        }

        protected void ClearIb()
        {
            ClearValues(uniGraph.ISeries2, phaseGraph2.ISeries);
        }

        protected void ClearIc()
        {
            ClearValues(uniGraph.ISeries3, phaseGraph3.ISeries);
        }
        #endregion

        #region Data set
        /// <summary>
        /// After the samples are stored, both affected models refit the axis for that quantity; the
        /// combined model's fit takes the largest value over all three phases, so loading one phase
        /// leaves room for the others already loaded.
        /// </summary>
        protected void SetVa(string label, IEnumerable<double> values)
        {
            SetValues(label, values, uniGraph.VSeries1, phaseGraph1.VSeries);
            phaseGraph1.FitVoltage();
            uniGraph.FitVoltage();
        }

        protected void SetIa(string label, IEnumerable<double> values)
        {
            SetValues(label, values, uniGraph.ISeries1, phaseGraph1.ISeries);
            phaseGraph1.FitCurrent();
            uniGraph.FitCurrent();
        }

        protected void SetVb(string label, IEnumerable<double> values)
        {
            SetValues(label, values, uniGraph.VSeries2, phaseGraph2.VSeries);
            phaseGraph2.FitVoltage();
            uniGraph.FitVoltage();
        }

        protected void SetIb(string label, IEnumerable<double> values)
        {
            SetValues(label, values, uniGraph.ISeries2, phaseGraph2.ISeries);
            phaseGraph2.FitCurrent();
            uniGraph.FitCurrent();
        }

        protected void SetVc(string label, IEnumerable<double> values)
        {
            SetValues(label, values, uniGraph.VSeries3, phaseGraph3.VSeries);
            phaseGraph3.FitVoltage();
            uniGraph.FitVoltage();
        }

        protected void SetIc(string label, IEnumerable<double> values)
        {
            SetValues(label, values, uniGraph.ISeries3, phaseGraph3.ISeries);
            phaseGraph3.FitCurrent();
            uniGraph.FitCurrent();
        }
        #endregion
        #endregion

        #region Inner types

        /// <summary>
        /// Base model with a hidden time axis at the bottom, voltage axis on the left and current
        /// axis on the right; subclasses attach series through the Configure methods, which tie
        /// each series by key to the time axis and the matching y axis.
        /// </summary>
        private class WavePlotModel : PlotModel
        {
            readonly LinearAxis tAxis;
            protected readonly LinearAxis vAxis;
            protected readonly LinearAxis iAxis;

            public WavePlotModel()
            {
                // Zero margins let the waveform fill the width from the first to the last sample.
                tAxis = new LinearAxis()
                {
                    Position = AxisPosition.Bottom,
                    Key = TAXIS,
                    IsAxisVisible = false,
                    IsPanEnabled = false,
                    MinimumMargin = 0,
                    MaximumMargin = 0,
                };

                // Pan and zoom are off on both y axes because their ranges come from the Fit
                // methods; the extra gridline at 0 marks the zero line.
                vAxis = new LinearAxis()
                {
                    Title = "Voltage",
                    Position = AxisPosition.Left,
                    ExtraGridlines = new[] { 0.0 },
                    Key = VAXIS,
                    IsPanEnabled = false,
                    IsZoomEnabled = false,
                    Unit = "V",
                };

                iAxis = new LinearAxis()
                {
                    Title = "Current",
                    Position = AxisPosition.Right,
                    ExtraGridlines = new[] { 0.0 },
                    Key = IAXIS,
                    IsPanEnabled = false,
                    IsZoomEnabled = false,
                    Unit = "A",
                };

                Axes.Add(tAxis);
                Axes.Add(vAxis);
                Axes.Add(iAxis);
            }
            /// <summary>
            /// The keys must match the Key values given to the axes in the constructor; Series.Add
            /// registers the series with the model.
            /// </summary>
            protected void ConfigureVoltageSeries(LineSeries series)
            {
                series.XAxisKey = TAXIS;
                series.YAxisKey = VAXIS;
                series.TrackerFormatString = FMT_TRK + "V";
                Series.Add(series);
            }

            protected void ConfigureCurrentSeries(LineSeries series)
            {
                series.XAxisKey = TAXIS;
                series.YAxisKey = IAXIS;
                series.TrackerFormatString = FMT_TRK + "A";
                Series.Add(series);
            }
        }

        private class SingleWavePlotModel : WavePlotModel
        {
            public LineSeries VSeries { get; } = new LineSeries();
            public LineSeries ISeries { get; } = new LineSeries();

            public SingleWavePlotModel()
                : base()
            {
                ConfigureVoltageSeries(VSeries);
                ConfigureCurrentSeries(ISeries);
            }

            public void FitVoltage()
            {
                // Largest absolute y times MARGIN; DefaultIfEmpty makes an empty series yield 0
                // instead of Max throwing, and the 0.25 floor then keeps a nonzero range. The axis
                // is set symmetric about zero.
                var vmax = VSeries.Points.Select(x => x.Y).Select(Math.Abs).DefaultIfEmpty().Max() * MARGIN;
                if (vmax < 0.25) vmax = 0.25;

                vAxis.Minimum = -vmax;
                vAxis.Maximum = vmax;
            }

            public void FitCurrent()
            {
                var imax = ISeries.Points.Select(x => x.Y).Select(Math.Abs).DefaultIfEmpty().Max() * MARGIN;
                if (imax < 0.25) imax = 0.25;

                iAxis.Minimum = -imax;
                iAxis.Maximum = imax;
            }
        }

        private class TriWavePlotModel : WavePlotModel
        {
            public LineSeries VSeries1 { get; } = new LineSeries();
            public LineSeries ISeries1 { get; } = new LineSeries();
            public LineSeries VSeries2 { get; } = new LineSeries();
            public LineSeries ISeries2 { get; } = new LineSeries();
            public LineSeries VSeries3 { get; } = new LineSeries();
            public LineSeries ISeries3 { get; } = new LineSeries();

            public TriWavePlotModel()
                : base()
            {
                void configureSeries(LineSeries v, LineSeries i)
                {
                    ConfigureVoltageSeries(v);
                    ConfigureCurrentSeries(i);
                }

                configureSeries(VSeries1, ISeries1);
                configureSeries(VSeries2, ISeries2);
                configureSeries(VSeries3, ISeries3);
            }

            /// <summary>
            /// Same fit over all three voltage series; an empty series counts as 0, so peaks of
            /// 177, 170 and none give 177 × 1.1 = 194.7.
            /// </summary>
            public void FitVoltage()
            {
                var vmax = new[] 
                { 
                    VSeries1.Points.Select(x => x.Y).Select(Math.Abs).DefaultIfEmpty().Max(), 
                    VSeries2.Points.Select(x => x.Y).Select(Math.Abs).DefaultIfEmpty().Max(), 
                    VSeries3.Points.Select(x => x.Y).Select(Math.Abs).DefaultIfEmpty().Max(), 
                }.Max() * MARGIN;

                if (vmax < 0.25) vmax = 0.25;

                vAxis.Minimum = -vmax;
                vAxis.Maximum = vmax;
            }

            public void FitCurrent()
            {
                var imax = new[] 
                { 
                    ISeries1.Points.Select(x => x.Y).Select(Math.Abs).DefaultIfEmpty().Max(), 
                    ISeries2.Points.Select(x => x.Y).Select(Math.Abs).DefaultIfEmpty().Max(), 
                    ISeries3.Points.Select(x => x.Y).Select(Math.Abs).DefaultIfEmpty().Max(), 
                }.Max() * MARGIN;

                if (imax < 0.25) imax = 0.25;

                iAxis.Minimum = -imax;
                iAxis.Maximum = imax;
            }
        }
        #endregion



        /// <summary>
        /// Setting Title to null drops the series' label along with its points.
        /// </summary>
        private static void ClearValues(DataPointSeries glob, DataPointSeries phase)
        {
            glob.Points.Clear();
            glob.Title = null;

            phase.Points.Clear();
            phase.Title = null;
        }

        /// <summary>
        /// Clearing first makes a repeated Set replace rather than append.
        /// </summary>
        private static void SetValues(string label, IEnumerable<double> values, DataPointSeries glob, DataPointSeries phase)
        {
            ClearValues(glob, phase);

            glob.Title = label;
            phase.Title = label;

            // values is enumerated twice, once here and once in the loop, so the sequence must
            // yield the same items both times.
            int count = values.Count();

                // dt = 4096 / count; 512 samples give dt = 8 and x values 0, 8, …, 4088. With no
                // values dt is infinity, but the loop never runs.
                var dt = W_MAX / count;

            double max = 0;
            double t = 0;
            foreach (var f in values)
            {
                // The same DataPoint value is added to both series, so both models plot identical
                // points.
                var point = new DataPoint(t, f);
                glob.Points.Add(point);
                phase.Points.Add(point);

                double af = Math.Abs(max);
                if (af > max)
                    max = af;

                t += dt;
            }
        }
    }
}
