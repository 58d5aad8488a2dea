/*
 * View model that shows harmonic bar charts for three phases, each chart holding a voltage series
 * and a current series. Every value is stored divided by its fundamental, so both series share one
 * percentage axis, and the volt and amp axes are scaled from that axis's maximum. LoadData clears
 * the charts, fills each enabled channel from a harmonic data source and then redraws. Two
 * commands switch between absolute and percentage display, which only changes the visible axes and
 * the tooltip text, not the bar data.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

using System.Windows.Input;

using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Model;

namespace Tordenia.Drawing;

public partial class HarmonicGraph : ViewModelBase
{
    /// <summary>
    /// Phase charts 1, 2 and 3 receive the first, second and third voltage and current channels in
    /// LoadData. The PhaseGraph properties expose them as plain PlotModel.
    /// </summary>
    protected readonly HarmonicPlotModel phaseGraph1;

    protected readonly HarmonicPlotModel phaseGraph2;

    protected readonly HarmonicPlotModel phaseGraph3;

    public ICommand SetAbsoluteCommand { get; }

    public ICommand SetPercentageCommand { get; }

    /// <summary>
    /// Starts at Absolute, the enum's default value, which is why the constructor forces its first
    /// SetViewMode.
    /// </summary>
    private HarmonicMode viewMode;

    public bool IsError
    {
        get
        {
            return false;
        }
    }

    public PlotModel PhaseGraph1 => phaseGraph1;

    public PlotModel PhaseGraph2 => phaseGraph2;

    public PlotModel PhaseGraph3 => phaseGraph3;

    public HarmonicMode ViewMode
    {
        get => viewMode;
        private set
        {
            // IsAbsoluteMode and IsPercentageMode are computed from ViewMode, so their change
            // notifications are raised only when SetProperty reports an actual change.
            if (SetProperty(ref viewMode, value))
            {
                OnPropertyChanged(nameof(IsAbsoluteMode));
                OnPropertyChanged(nameof(IsPercentageMode));
            }
        }
    }

    public bool IsAbsoluteMode => ViewMode == HarmonicMode.Absolute;

    public bool IsPercentageMode => ViewMode == HarmonicMode.Percentage;

    [ObservableProperty]
    private bool enablePhase1 = true;

    [ObservableProperty]
    private bool enablePhase2 = true;

    [ObservableProperty]
    private bool enablePhase3 = true;

    public HarmonicGraph()
    {
        phaseGraph1 = new HarmonicPlotModel();
        phaseGraph2 = new HarmonicPlotModel();
        phaseGraph3 = new HarmonicPlotModel();
        // force makes this call apply the Absolute axis and tooltip settings even though viewMode
        // already holds Absolute.
        SetViewMode(HarmonicMode.Absolute, true);

        // Each command's CanExecute is false while its own mode is active, so only the switch to
        // the other mode is enabled.
        SetAbsoluteCommand = RegisterCommandPropertyDependency(
            nameof(IsAbsoluteMode),
            new RelayCommand(SetAbsoluteMode, () =>
                !IsAbsoluteMode)
            );
        SetPercentageCommand = RegisterCommandPropertyDependency(
            nameof(IsPercentageMode),
            new RelayCommand(SetPercentageMode, () =>
                !IsPercentageMode)
            );

        LoadDummyData();
    }

    public void Clear()
    {
        Clear(true);
    }

    protected void Clear(bool refresh)
    {
        phaseGraph1.Clear();
        phaseGraph2.Clear();
        phaseGraph3.Clear();

        if (refresh)
        {
            NotifyUpdate();
        }
    }

    public void SetPercentageMode()
    {
        SetViewMode(HarmonicMode.Percentage);
    }

    public void SetAbsoluteMode()
    {
        SetViewMode(HarmonicMode.Absolute);
    }

    protected void SetViewMode(HarmonicMode newmode, bool force = false)
    {
        // Non-short-circuit | on two bools. The block runs when the mode differs or force is set,
        // and otherwise leaves the charts and ViewMode untouched.
        if (ViewMode != newmode | force)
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

            ViewMode = newmode;
            NotifyUpdate();
        }
    }

    /// <summary>
    /// InvalidatePlot(true) asks OxyPlot to update series data before the next render, not only to
    /// repaint.
    /// </summary>
    protected void NotifyUpdate()
    {
        phaseGraph1.InvalidatePlot(true);
        phaseGraph2.InvalidatePlot(true);
        phaseGraph3.InvalidatePlot(true);
    }

    public void LoadData(IHarmonicDataSource data)
    {
        // Charts are cleared without a redraw, so LoadData triggers a single redraw at its end. A
        // channel whose IsEnabled flag is false keeps an empty series.
        Clear(false);

        // Phase 1 gets V1 and I1, phase 2 gets V2 and I2, and phase 3 gets V3 and I3. Take(20)
        // keeps at most the first 20 values of each channel.
        if (data.IsEnabled.V1)
            phaseGraph1.SetVoltages(data.Labels.V1, data.Fundamental.V1, data.Values.V1.Take(20));
        if (data.IsEnabled.V2)
            phaseGraph2.SetVoltages(data.Labels.V2, data.Fundamental.V2, data.Values.V2.Take(20));
        if (data.IsEnabled.V3)
            phaseGraph3.SetVoltages(data.Labels.V3, data.Fundamental.V3, data.Values.V3.Take(20));
        if (data.IsEnabled.I1)
            phaseGraph1.SetCurrents(data.Labels.I1, data.Fundamental.I1, data.Values.I1.Take(20));
        if (data.IsEnabled.I2)
            phaseGraph2.SetCurrents(data.Labels.I2, data.Fundamental.I2, data.Values.I2.Take(20));
        if (data.IsEnabled.I3)
            phaseGraph3.SetCurrents(data.Labels.I3, data.Fundamental.I3, data.Values.I3.Take(20));

        NotifyUpdate();
    }

    public void LoadDummyData()
    {
        // Example: voltages run 10, 20, … 200 and currents run 20, 19, … 1. Divided by
        // fundamentals of 200 and 20, both give ratios from 0.05 to 1.0, so pAxis tops out at 1.1,
        // the volt axis at 220 V and the amp axis at 22 A.
        var volts = new double[20];
        var currs = new double[20];
        for (int i = 0; i < volts.Length; i++)
        {
            volts[i] = (i + 1) * 10;
            currs[i] = volts.Length - i;
        }
        phaseGraph1.SetVoltages("Va", 200, volts);
        phaseGraph1.SetCurrents("Ia", 20, currs);
        phaseGraph2.SetVoltages("Vb", 200, volts);
        phaseGraph2.SetCurrents("Ib", 20, currs);
        phaseGraph3.SetVoltages("Vc", 200, volts);
        phaseGraph3.SetCurrents("Ic", 20, currs);
        // Changes the mode and redraws only if the graph is in Percentage mode; from Absolute it
        // does nothing.
        SetAbsoluteMode();
    }

    public enum HarmonicMode
    {
        Absolute,
        Percentage,
    }

    /// <summary>
    /// One phase chart: a category axis for bar positions, a percentage axis, and volt and amp
    /// axes, with a red voltage bar series and a black current bar series.
    /// </summary>
    protected class HarmonicPlotModel : PlotModel
    {
        private const string
            VAXIS = nameof(vAxis),
            IAXIS = nameof(iAxis),
            PAXIS = nameof(pAxis),
            HAXIS = "hAxis";

        /// <summary>
        /// FMT_PCNT formats the stored ratio as a percentage, so a Value of 0.05 reads 5.00%.
        /// OxyPlot fills {0} with the series title and {1} with the category.
        /// </summary>
        private const string
            FMT_REAL = "{0} {1}\n{RealValue:F1}",
            FMT_PCNT = "{0} {1}\n{Value:P2}";

        private readonly BarSeries vSeries;
        private readonly BarSeries iSeries;
        private readonly LinearAxis pAxis;
        private readonly LinearAxis vAxis, iAxis;
        private readonly CategoryAxis categoryAxis;
        private double vFundamental, iFundamental;

        /// <summary>
        /// Carries the unscaled measurement beside the ratio held in Value, so the absolute-mode
        /// tooltip can show volts or amps.
        /// </summary>
        private class DoubleBarItem : BarItem
        {
            public double RealValue { get; init; }
        }

        public HarmonicPlotModel()
        {
            var voltColor = OxyColors.Red;
            var currentColor = OxyColors.Black;

            categoryAxis = new CategoryAxis()
            {
                Position = AxisPosition.Bottom,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                LabelFormatter = (x) => $"{x}",
                GapWidth = 1,
                Key = HAXIS,
            };

            // vAxis and pAxis both sit on the left, and SetNumberMode shows exactly one of them at
            // a time.
            vAxis = new LinearAxis()
            {
                Title = "Voltage",
                Position = AxisPosition.Left,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                AxislineColor = voltColor,
                Key = VAXIS,
                Unit = "V",
            };
            iAxis = new LinearAxis()
            {
                Title = "Current",
                Position = AxisPosition.Right,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                AxislineColor = currentColor,
                AxislineThickness = PlotAreaBorderThickness.Right,
                MajorGridlineColor = currentColor,
                TitleColor = currentColor,
                TextColor = currentColor,
                TicklineColor = currentColor,
                Key = IAXIS,
                Unit = "A",
            };

            pAxis = new LinearAxis()
            {
                Title = "Percentage",
                Position = AxisPosition.Left,
                IsPanEnabled = false,
                IsZoomEnabled = false,
                Key = PAXIS,
                IsAxisVisible = false,
                Unit = "%",
            };

            Axes.Add(categoryAxis);
            Axes.Add(pAxis);
            Axes.Add(vAxis);
            Axes.Add(iAxis);

            vSeries = new BarSeries()
            {
                XAxisKey = PAXIS,
                YAxisKey = HAXIS,
                FillColor = voltColor,
                TrackerFormatString = "{0} {1}\n{RealValue:F1}V",
            };
            Series.Add(vSeries);

            iSeries = new BarSeries()
            {
                XAxisKey = PAXIS,
                YAxisKey = HAXIS,
                FillColor = currentColor,
                TrackerFormatString = "{0} {1}\n{RealValue:F1}A",
            };
            Series.Add(iSeries);
        }

        /// <summary>
        /// Empties both series but keeps the axis maximums and stored fundamentals until the next
        /// Set call.
        /// </summary>
        public void Clear()
        {
            vSeries.Items.Clear();
            vSeries.Title = null;
            iSeries.Items.Clear();
            iSeries.Title = null;
        }

        public void SetPercentile()
        {
            SetNumberMode(false);
        }

        public void SetAbsolute()
        {
            SetNumberMode(true);
        }

        /// <summary>
        /// true shows the volt and amp axes with real-value tooltips; false shows the percentage
        /// axis with percentage tooltips.
        /// </summary>
        private void SetNumberMode(bool absolute)
        {
            pAxis.IsAxisVisible = !absolute;
            vAxis.IsAxisVisible = absolute;
            iAxis.IsAxisVisible = absolute;

            vSeries.TrackerFormatString = absolute ? "{0} {1}\n{RealValue:F1}V" : FMT_PCNT;
            iSeries.TrackerFormatString = absolute ? "{0} {1}\n{RealValue:F1}A" : FMT_PCNT;
        }

        public void SetVoltages(string label, double fundamental, IEnumerable<double> voltages)
        {
            vFundamental = fundamental;
            SetValues(label, vSeries, fundamental, voltages, pAxis, vAxis);
            UpdatePercentageMaximum();
        }

        public void SetCurrents(string label, double fundamental, IEnumerable<double> currents)
        {
            iFundamental = fundamental;
            SetValues(label, iSeries, fundamental, currents, pAxis, iAxis);
            UpdatePercentageMaximum();
        }

        private void UpdatePercentageMaximum()
        {
            // Takes the largest ratio across both series and adds 10% headroom, so a largest ratio
            // of 1.0 gives 1.1.
            pAxis.Maximum = vSeries.Items.Concat(iSeries.Items).Select(x => x.Value).Max() * 1.1;
            // Bars are drawn against pAxis, so the V and A scales follow its shared maximum.
            vAxis.Maximum = pAxis.Maximum * vFundamental;
            iAxis.Maximum = pAxis.Maximum * iFundamental;
        }

        /// <summary>
        /// Rebuilds one series: each value becomes a bar at category index 0, 1, 2 … with Value =
        /// value / fundamental and RealValue = value, so 10 V over a 200 V fundamental gives 0.05.
        /// A fundamental of 0 gives infinite or NaN ratios, and values.Max() throws on an empty
        /// sequence, so each enabled channel needs at least one value.
        /// </summary>
        private static void SetValues(string label, BarSeries series, double fundamental, IEnumerable<double> values, LinearAxis pAxis, LinearAxis unitAxis)
        {
            series.Items.Clear();
            series.Title = label;
            int i = 0;
            foreach (var value in values)
            {
                series.Items.Add(new DoubleBarItem
                {
                    CategoryIndex = i,
                    Value = value / fundamental,
                    RealValue = value,
                });
                i++;
            }

            var absoluteMax = values.Max();
            var percentageMax = series.Items.Select(x => x.Value).Max();
            pAxis.Maximum = percentageMax * 1.1;
            // Voltage and current share pAxis, so its maximum and the unit axes' are then
            // recomputed from both series.
            unitAxis.Maximum = absoluteMax * 1.1;
        }
    }
}
