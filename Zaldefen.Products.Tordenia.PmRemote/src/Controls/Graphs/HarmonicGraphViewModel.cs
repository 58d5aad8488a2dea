/*
 * Holds three per-phase bar-chart models that show harmonic voltages and currents, with one bar
 * per harmonic order and a choice between absolute values and ratios to the fundamental. Callers
 * feed each phase through the nested model's SetVoltages and SetCurrents, which store both the
 * ratio and the raw value in every bar. A refresh through NotifyUpdate then makes OxyPlot re-read
 * the series. Switching mode never rebuilds data: it only changes which value axes are visible and
 * which tracker text is used, on all three models at once. ViewMode is the shared state behind the
 * two commands and the IsAbsoluteMode/IsPercentageMode flags.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System.Collections.Generic;
using System.Linq;
using Zaldefen.Mvvm.ViewModel;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

/// <summary>
///     Defines a ViewModel for working with the <see cref="PlotModel"/>-compatible <see cref="HarmonicPlotModel"/>.
/// </summary>
public partial class HarmonicGraphViewModel : ViewModelBase, IGraphViewModel
{
    /// <summary>
    ///     Defines the mode of the view for harmonic data.
    /// </summary>
    public enum HarmonicMode
    {
        /// <summary>
        ///     Defines that the harmonic data is shown as absolute value in relation to the complete value.
        /// </summary>
        Absolute,

        /// <summary>
        ///     Defines that the harmonic data is shown in relation to full percentiles.
        /// </summary>
        Percentage
    }

    /// <summary>
    ///     Defines a <see cref="PlotModel"/> that draws the harmonic graph based on internal states.
    /// </summary>
    protected class HarmonicPlotModel : PlotModel
    {
        /// <summary>
        ///     Gets a custom <see cref="BarItem"/> that is defined by a <see cref="double"/> type.
        /// </summary>
        private class DoubleBarItem : BarItem
        {
            /// <summary>
            ///     Gets the actual value of the <see cref="BarItem.Value"/> property.
            /// </summary>
            public double RealValue { get; init; }
        }

        /// <summary>
        /// Series find their axes through these key strings rather than through the axis objects.
        /// </summary>
        private const string VAXIS = "vAxis";
        private const string IAXIS = "iAxis";
        private const string PAXIS = "pAxis";
        private const string HAXIS = "hAxis";
        /// <summary>
        /// In the tracker text, {0} and {1} are filled by OxyPlot's tracker for the hovered bar,
        /// while the named {RealValue} and {Value} placeholders read properties of the bar item,
        /// which is why bars are created as DoubleBarItem. {Value:P2} turns a ratio of 0.05 into
        /// "5.00 %", and the absolute format gets its unit appended where it is used.
        /// </summary>
        private const string FMT_REAL = "{0} {1}\n{RealValue:F1}";
        private const string FMT_PCNT = "{0} {1}\n{Value:P2}";

        private readonly HarmonicGraphViewModel parent;

        /// <summary>
        /// Both series draw their bar heights on pAxis, as ratios to the fundamental, in both
        /// modes. vAxis and iAxis only provide labelled scales, and their maxima are kept
        /// proportional to pAxis so their labels fit the same bars.
        /// </summary>
        private readonly BarSeries vSeries;
        private readonly BarSeries iSeries;
        private readonly LinearAxis pAxis;
        private readonly LinearAxis vAxis;
        private readonly LinearAxis iAxis;
        private readonly CategoryAxis categoryAxis;
        private double vFundamental, iFundamental;

        /// <summary>
        ///     Initializes a new <see cref="HarmonicPlotModel"/> instance.
        /// </summary>
        /// <param name="parent">The parent <see cref="HarmonicGraphViewModel"/> which manages this instance.</param>
        public HarmonicPlotModel(HarmonicGraphViewModel parent)
        {
            this.parent = parent;

            // Bar and axis colors are parsed from color strings in the application settings.
            var vColor = OxyColor.Parse(Zaldefen.Products.Tordenia.PmRemote.Properties.Settings.Default.HarmonixGraphColorV);
            var iColor = OxyColor.Parse(Zaldefen.Products.Tordenia.PmRemote.Properties.Settings.Default.HarmonixGraphColorI);

            // Categories are labelled with their index, so label 0 is the DC component and label n
            // is harmonic order n, in the order the values were passed in.
            categoryAxis = new CategoryAxis()
            {
                Position = AxisPosition.Bottom,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                LabelFormatter = x => $"{x}",
                GapWidth = 1,
                Key = HAXIS,
            };

            vAxis = new LinearAxis()
            {
                Title = Properties.Strings.Label_Voltage,
                Position = AxisPosition.Left,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                AxislineColor = vColor,
                Key = VAXIS,
                Unit = "V"
            };

            // The current axis sits on the right and uses the current color throughout, grid lines
            // included, so it reads apart from the voltage axis. Its axis line uses the plot
            // border's right thickness.
            iAxis = new LinearAxis()
            {
                Title = Properties.Strings.Label_Current,
                Position = AxisPosition.Right,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                AxislineThickness = this.PlotAreaBorderThickness.Right,
                AxislineColor = iColor,
                MajorGridlineColor = iColor,
                TitleColor = iColor,
                TextColor = iColor,
                TicklineColor = iColor,
                Key = IAXIS,
                Unit = "A",
            };

            // Hidden at first; SetNumberMode makes it the only visible value axis in percentage
            // mode.
            pAxis = new LinearAxis()
            {
                Title = "Percentage",
                Position = AxisPosition.Left,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                Key = PAXIS,
                LabelFormatter = x => (x * 100).ToString("0.##"),
                IsAxisVisible = false,
                Unit = "%",
            };

            this.Axes.Add(categoryAxis);
            this.Axes.Add(pAxis);
            this.Axes.Add(vAxis);
            this.Axes.Add(iAxis);

            // Starts with the absolute tracker text; SetNumberMode replaces it on every mode
            // switch.
            vSeries = new BarSeries()
            {
                XAxisKey = PAXIS,
                YAxisKey = HAXIS,
                FillColor = vColor,
                TrackerFormatString = FMT_REAL + "V"
            };

            this.Series.Add(vSeries);

            iSeries = new BarSeries()
            {
                XAxisKey = PAXIS,
                YAxisKey = HAXIS,
                FillColor = iColor,
                TrackerFormatString = FMT_REAL + "A",
            };

            this.Series.Add(iSeries);
        }

        /// <summary>
        ///     Clears the plot removing all data.
        /// </summary>
        public void Clear()
        {
            // Titles are reset too, so an emptied plot keeps no phase label.
            vSeries.Items.Clear();
            vSeries.Title = null;
            iSeries.Items.Clear();
            iSeries.Title = null;
        }

        /// <summary>
        ///     Switches the plot onto percentile mode.
        /// </summary>
        public void SetPercentile()
        {
            SetNumberMode(false);
        }

        /// <summary>
        ///     Switches the plot onto absolute mode.
        /// </summary>
        public void SetAbsolute()
        {
            SetNumberMode(true);
        }

        /// <summary>
        ///     Sets the mode of the graph.
        /// </summary>
        /// <param name="mode">
        ///     false PERCENTAGE MODE true ABSOLUTE MODE
        /// </param>
        private void SetNumberMode(bool mode)
        {
            // When mode is true, the voltage and current axes are shown and the percentage axis is
            // hidden; false does the reverse. Bar data is untouched, so a switch needs only a
            // redraw.
            pAxis.IsAxisVisible = !mode;
            vAxis.IsAxisVisible = mode;
            iAxis.IsAxisVisible = mode;

            vSeries.TrackerFormatString = mode ? FMT_REAL + "V" : FMT_PCNT;
            iSeries.TrackerFormatString = mode ? FMT_REAL + "A" : FMT_PCNT;
        }

        /// <summary>
        ///     Sets the voltages of the graph.
        /// </summary>
        /// <param name="label">The label of the voltages (ex. "Va" or "V1").</param>
        /// <param name="fundamental">The 1st harmonic value of the voltage. Required for percentile calculations.</param>
        /// <param name="voltages">A <see cref="IEnumerable{T}"/> collection representing the voltages for each harmonic. Index [0] should be DC and [1] should be the 1st harmonic.</param>
        public void SetVoltages(string label, double fundamental, IEnumerable<double> voltages)
        {
            vFundamental = fundamental;
            SetValues(label, vSeries, fundamental, voltages, pAxis, vAxis);
            UpdatePercentageMaximum();
        }

        /// <summary>
        ///     Sets the currents of the graph.
        /// </summary>
        /// <param name="label">The label of the currents (ex. "Ia" or "I1").</param>
        /// <param name="fundamental">The 1st harmonic value of the current. Required for percentile calculations.</param>
        /// <param name="currents">A <see cref="IEnumerable{T}"/> collection representing the currents for each harmonic. Index [0] should be DC and [1] should be the 1st harmonic.</param>
        public void SetCurrents(string label, double fundamental, IEnumerable<double> currents)
        {
            // Currents share pAxis with voltages, so its maximum and the unit axes' are then
            // recomputed from both series.
            iFundamental = fundamental;
            SetValues(label, iSeries, fundamental, currents, pAxis, iAxis);
            UpdatePercentageMaximum();
        }

        private void UpdatePercentageMaximum()
        {
            pAxis.Maximum = vSeries.Items.Concat(iSeries.Items).Select(x => x.Value).Max() * 1.1d;
            // Bars are drawn against pAxis, so the V and A scales follow its shared maximum.
            vAxis.Maximum = pAxis.Maximum * vFundamental;
            iAxis.Maximum = pAxis.Maximum * iFundamental;
        }

        /// <summary>
        ///     Sets the data in the plot.
        /// </summary>
        /// <param name="label">The label of the value (ex. "Va" or "V1").</param>
        /// <param name="series">The <see cref="BarSeries"/> to show the reference data.</param>
        /// <param name="fundamental">The 1st harmonic value of the voltage. Required for percentile calculations.</param>
        /// <param name="values">A <see cref="IEnumerable{T}"/> collection representing the reference data for each harmonic. Index [0] should be DC and [1] should be the 1st harmonic.</param>
        /// <param name="pAxis">The axis to give percentage data to.</param>
        /// <param name="vAxis">The axis to give real data to.</param>
        private static void SetValues(string label, BarSeries series, double fundamental, IEnumerable<double> values, LinearAxis pAxis, LinearAxis vAxis)
        {
            // Existing bars are replaced rather than appended, so a new reading redraws the phase
            // from scratch.
            series.Items.Clear();
            series.Title = label;

            int harmonic = 0;
            foreach (var item in values)
            {
                // Each bar keeps both forms. Value is the ratio to the fundamental: 10 V over a
                // 200 V fundamental gives 0.05. RealValue is the raw reading for the absolute
                // tracker. A fundamental of 0 makes Value infinite or NaN, because this is plain
                // double division.
                var point = new DoubleBarItem()
                {
                    CategoryIndex = harmonic,
                    Value = item / fundamental,
                    RealValue = item
                };

                series.Items.Add(point);

                // The position of an item in values becomes its category, so position 0 is DC.
                harmonic++;
            }

            // values is enumerated a second time here. Max throws InvalidOperationException on an
            // empty sequence, so at least one value is required.
            var maxVal = values.Max();
            var maxPer = series.Items.Select(x => x.Value).Max();
            // Both maxima get 10 % headroom and stay in the same ratio. For example, voltages
            // 10..200 with a fundamental of 200 give pAxis 1.1 and vAxis 220.
            pAxis.Maximum = maxPer * 1.1d;
            vAxis.Maximum = maxVal * 1.1d;
        }
    }

    #region Properties & Commands

    /// <summary>
    ///     Gets the command that toggles the <see cref="ViewMode"/> to <see cref="HarmonicMode.Absolute"/>.
    /// </summary>
    public System.Windows.Input.ICommand SetAbsoluteCommand { get; }

    /// <summary>
    ///     Gets the command that toggles the <see cref="ViewMode"/> to <see cref="HarmonicMode.Percentage"/>.
    /// </summary>
    public System.Windows.Input.ICommand SetPercentageCommand { get; }

    /// <summary>
    ///     Gets whether this instance is showing an error.
    /// </summary>
    /// <value>Always returns <b>false</b>.</value>
    public bool IsError => false;

    /// <summary>
    /// One plot model per phase; they are always switched, cleared and refreshed together.
    /// </summary>
    protected readonly HarmonicPlotModel phaseGraph1;
    protected readonly HarmonicPlotModel phaseGraph2;
    protected readonly HarmonicPlotModel phaseGraph3;
    /// <summary>
    /// Starts at Absolute because that is the enum default; the constructor forces the matching
    /// axis setup.
    /// </summary>
    private HarmonicMode viewMode;

    /// <summary>
    ///     Gets the graph for Phase 1.
    /// </summary>
    public PlotModel PhaseGraph1 => phaseGraph1;

    /// <summary>
    ///     Gets the graph for Phase 2.
    /// </summary>
    public PlotModel PhaseGraph2 => phaseGraph2;
    /// <summary>
    /// Gets the graph for Phase 3.
    /// </summary>
    public PlotModel PhaseGraph3 => phaseGraph3;

    /// <summary>
    ///     Gets the current <see cref="HarmonicMode"/> of the graph.
    /// </summary>
    public HarmonicMode ViewMode
    {
        get => viewMode;
        private set
        {
            // SetProperty returns true only when the value actually changed, so the dependent
            // flags are announced only on a real change.
            if (SetProperty(ref viewMode, value))
            {
                // IsAbsoluteMode and IsPercentageMode are computed from ViewMode and raise no
                // notification of their own, so their change is reported here.
                OnPropertyChanged(nameof(IsAbsoluteMode));
                OnPropertyChanged(nameof(IsPercentageMode));
            }
        }
    }

    /// <summary>
    ///     Gets whether the graph is in absolute mode.
    /// </summary>
    public bool IsAbsoluteMode => ViewMode == HarmonicMode.Absolute;

    /// <summary>
    ///     Gets whether the graph is in percentage mode.
    /// </summary>
    public bool IsPercentageMode => ViewMode == HarmonicMode.Percentage;

    /// <summary>
    /// The toolkit's source generator turns each of these fields into a public EnablePhaseN
    /// property with change notification.
    /// </summary>
    [ObservableProperty]
    private bool enablePhase1 = true;

    [ObservableProperty]
    private bool enablePhase2 = true;

    [ObservableProperty]
    private bool enablePhase3 = true;

    #endregion

    /// <summary>
    ///     Initializes a new instance of the <see cref="HarmonicGraphViewModel"/> class.
    /// </summary>
    public HarmonicGraphViewModel()
    {
        phaseGraph1 = new HarmonicPlotModel(this);
        phaseGraph2 = new HarmonicPlotModel(this);
        phaseGraph3 = new HarmonicPlotModel(this);

        // force is needed because viewMode already equals Absolute by default. A plain call would
        // skip the switch, and the plot models would never receive SetAbsolute.
        SetViewMode(HarmonicMode.Absolute, true);

        // Each command can run only while its mode is not active. It is registered with the name
        // of the flag its CanExecute reads, and ViewMode announces that flag when it changes.
        SetAbsoluteCommand = RegisterCommandPropertyDependency(nameof(IsAbsoluteMode), new RelayCommand(this.SetAbsoluteMode,
            () => !this.IsAbsoluteMode));

        SetPercentageCommand = RegisterCommandPropertyDependency(nameof(IsPercentageMode), new RelayCommand(this.SetPercentageMode,
            () => !this.IsPercentageMode));
    }

    /// <summary>
    ///     Clears all data from the graph.
    /// </summary>
    public void Clear()
    {
        Clear(true);
    }

    /// <summary>
    ///     Clears all data from the graph.
    /// </summary>
    /// <param name="refresh">Whether the graphs are refreshed afterwards.</param>
    protected void Clear(bool refresh)
    {
        phaseGraph1.Clear();
        phaseGraph2.Clear();
        phaseGraph3.Clear();

        // With refresh set to false, the plots stay stale until a later NotifyUpdate, so a caller
        // can clear and reload before a single redraw.
        if (refresh)
        {
            this.NotifyUpdate();
        }
    }

    /// <summary>
    ///     Toggles the <see cref="ViewMode"/> to <see cref="HarmonicMode.Percentage"/>.
    /// </summary>
    public void SetPercentageMode()
    {
        SetViewMode(HarmonicMode.Percentage);
    }

    /// <summary>
    ///     Toggles the <see cref="ViewMode"/> to <see cref="HarmonicMode.Absolute"/>.
    /// </summary>
    public void SetAbsoluteMode()
    {
        SetViewMode(HarmonicMode.Absolute);
    }

    /// <summary>
    ///     Switches the view mode to the specificied <see cref="HarmonicMode"/>.
    /// </summary>
    /// <param name="newmode">The new <see cref="HarmonicMode"/> that the ViewModel should switch to.</param>
    /// <param name="force">Whether or not to perform a switch even if the new mode is the same as the current mode.</param>
    protected void SetViewMode(HarmonicMode newmode, bool force = false)
    {
        // Without force, choosing the current mode does nothing, not even a redraw.
        if (ViewMode != newmode || force)
        {
            switch (newmode)
            {
                case HarmonicMode.Absolute:
                    phaseGraph1.SetAbsolute();
                    phaseGraph2.SetAbsolute();
                    phaseGraph3.SetAbsolute();
                    break;

                case HarmonicMode.Percentage:
                    phaseGraph1.SetPercentile();
                    phaseGraph2.SetPercentile();
                    phaseGraph3.SetPercentile();
                    break;
            }

            // ViewMode is set only after all three plot models have been switched, so listeners
            // see models already configured for the new mode.
            this.ViewMode = newmode;
            // A redraw is needed because a mode change only alters axis visibility and tracker
            // text.
            this.NotifyUpdate();
        }
    }

    /// <summary>
    ///     Notifies the <see cref="PlotModel"/>s to invalidate the graph, thereby refreshing the graph.
    /// </summary>
    protected void NotifyUpdate()
    {
        // Passing true makes OxyPlot re-read the series items rather than just repaint, so bars
        // changed through SetValues appear.
        phaseGraph1.InvalidatePlot(true);
        phaseGraph2.InvalidatePlot(true);
        phaseGraph3.InvalidatePlot(true);
    }

    /// <summary>
    ///     loads dummy data into the graph - for testing.
    /// </summary>
    public void LoadDummyData()
    {
        // In the sample data, voltages rise 10, 20 … 200 and currents fall 20, 19 … 1. With
        // fundamentals of 200 and 20, both ratios span 0.05 to 1.0 in opposite directions.
        var volts1thd = new double[20];
        var amps1thd = new double[20];
        for (int i = 0; i < volts1thd.Length; i++)
        {
            volts1thd[i] = (i + 1) * 10;
            amps1thd[i] = volts1thd.Length - i;
        }

        // Every phase gets the same arrays; only the labels differ.
        phaseGraph1.SetVoltages("Va", 200, volts1thd);
        phaseGraph1.SetCurrents("Ia", 20, amps1thd);

        phaseGraph2.SetVoltages("Vb", 200, volts1thd);
        phaseGraph2.SetCurrents("Ib", 20, amps1thd);
        phaseGraph3.SetVoltages("Vc", 200, volts1thd);
        phaseGraph3.SetCurrents("Ic", 20, amps1thd);

        // Forcing the switch sets absolute mode and redraws even when the view is already
        // absolute.
        SetViewMode(HarmonicMode.Absolute, true);
    }

    /// <summary>
    /// Returns a separate error view model carrying the missing-harmonic-data message, for use in
    /// place of a harmonic graph.
    /// </summary>
    public static IGraphViewModel GetMissingDataGraph()
    {
        return new DataGraphErrorViewModel(Zaldefen.Products.Tordenia.PmRemote.Properties.Strings.Err_MissingHarmonicData);
    }
}
