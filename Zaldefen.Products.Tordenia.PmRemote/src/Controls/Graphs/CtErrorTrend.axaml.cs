/*
 * Plots three phase series of error values on a linear X/Y plot model and exposes each series'
 * display settings as bindable control properties. The constructor registers the three LineSeries
 * held in Series and two linear axes with GraphModel, then applies shared line and marker
 * defaults. Each Series… property writes straight into its LineSeries and then reports the change
 * through SetAndRaise, so the series object holds that state rather than a field. CalcScale reads
 * the points already in the series, finds the largest absolute Y across all phases, and sets the
 * vertical axis steps from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

public partial class CtErrorTrendGraph : GraphBase, IXYAxisGraph
{
    /// <summary>
    /// One LineSeries per phase. CalcScale reaches them by PhaseIndex, and the property wrappers
    /// reach them through Phase1 to Phase3. Each colour is parsed from the application settings
    /// once, when the control is created, so a settings change afterwards doesn't reach an existing
    /// graph.
    /// </summary>
    protected IReadOnlyPhaseValueSet<LineSeries> Series { get; } = new PhaseValueSet<LineSeries>()
    {
        Phase1 = new LineSeries()
        {
            Color = OxyColor.Parse(Settings.Default.PhaseColorA),
        },
        Phase2 = new LineSeries()
        {
            Color = OxyColor.Parse(Settings.Default.PhaseColorB),
        },
        Phase3 = new LineSeries()
        {
            Color = OxyColor.Parse(Settings.Default.PhaseColorC),
        },
    };

    /// <summary>
    /// Wires the three series and both axes into GraphModel. The styling set here is only a
    /// default: any Series… property bound or styled after construction overwrites it through the
    /// wrappers below.
    /// </summary>
    public CtErrorTrendGraph()
    {
        foreach (var series in Series.AsEnumerable())
        {
            // The series is added by reference, so the styling below and every later wrapper write
            // act on the line the model plots.
            GraphModel.Series.Add(series);

            // Every phase gets the same marker and line settings, so only their colours tell the
            // phases apart until a wrapper property changes them.
            series.MarkerSize = 2;
            series.StrokeThickness = 1;
            series.LineStyle = LineStyle.Solid;
            // OxyColor is a value type, so the marker outline receives a copy of the colour as it
            // is now. A later SeriesPhaseNColor change leaves MarkerStroke unchanged unless
            // SeriesPhaseNMarkerStroke is set too.
            series.MarkerStroke = series.Color;
            series.MarkerType = OxyPlot.MarkerType.Circle;
        }

        // A linear axis rather than a date-time axis, so X values are plotted as plain doubles,
        // with dotted grey major grid lines.
        var axis = new LinearAxis()
        {
            Position = OxyPlot.Axes.AxisPosition.Bottom,
            MajorGridlineColor = OxyColors.Gray,
            MajorGridlineStyle = LineStyle.Dot,
        };
        // Stored in HorizontalAxis before it is added, so that property and the model's axis list
        // refer to the same object.
        HorizontalAxis = axis;
        GraphModel.Axes.Add(HorizontalAxis);

        var vaxis = new LinearAxis()
        {
            Position = OxyPlot.Axes.AxisPosition.Left,
            MajorGridlineColor = OxyColors.Gray,
            MajorGridlineStyle = LineStyle.Dot,
        };
        // CalcScale changes steps through VerticalAxis, and that only affects the plot because
        // this same instance sits in GraphModel.Axes.
        VerticalAxis = vaxis;
        GraphModel.Axes.Add(VerticalAxis);
    }

    /// <summary>
    /// Chooses the vertical grid spacing from the largest absolute error across all three phases.
    /// Example: if the largest value is 4.2, Log10 gives about 0.62 and Ceiling gives 1, so every
    /// ScalePoints entry is multiplied by 10. The last scaled entry above 4.2 becomes sv. If that
    /// entry were 5, MajorStep would be 2.5 and MinorStep 0.625.
    /// </summary>
    void CalcScale()
    {
        // One slot per phase, indexed by (int)PhaseIndex, so the enum values must be 0, 1 and 2. A
        // phase with no points keeps 0, which never exceeds an absolute value, so it drops out of
        // the maximum.
        var vmax = new double[3];
        foreach (var index in Enum.GetValues<PhaseIndex>())
        {
            // Max on an empty sequence throws, hence the count check. Negative errors count by
            // magnitude, so -3 and 3 scale the axis alike.
            if (Series[index].Points.Count > 0)
                vmax[(int)index] = Series[index].Points.Select(x => Math.Abs(x.Y)).Max();
        }

        // vm is zero when every phase is empty or every error is exactly zero.
        var vm = vmax.Max();
        if (vm == 0)
        {
            // NaN steps hand step selection back to OxyPlot's automatic spacing. The early return
            // also keeps Log10(0), which is negative infinity, out of the code below.
            VerticalAxis.MajorStep = double.NaN;
            VerticalAxis.MinorStep = double.NaN;
            return;
        }

        // Smallest power-of-ten exponent at or above vm. For 0.37, Log10 is about -0.43, Ceiling
        // gives 0 and the factor is 1. For exactly 10, Log10 is 1 and the factor is 10. For 12,
        // Log10 is about 1.08, Ceiling gives 2 and the factor is 100.
        var scale = Math.Ceiling(Math.Log10(vm));
        // Last throws if no scaled entry exceeds vm. Because vm is at most 10^scale, any
        // ScalePoints entry greater than 1 is enough to satisfy it. The last matching entry is
        // chosen, not the first.
        var sv = ScalePoints.Select(x => x * Math.Pow(10, scale)).Last(x => x > vm);
        // Two major intervals per sv, and MinorStep at an eighth of sv gives four minor intervals
        // inside each major one.
        VerticalAxis.MajorStep = sv / 2d;
        VerticalAxis.MinorStep = sv / 8d;
    }

    /// <summary>
    /// SetAndRaise stores the sequence reference in its backing field and raises the property
    /// change only when the new reference differs from the old one. The sequence is not enumerated
    /// or copied here, so changing its contents in place raises nothing.
    /// </summary>
    public IEnumerable<DataPoint>? PhaseResults1
    {
        get => _phaseResults1;
        set => SetAndRaise(PhaseResults1Property, ref _phaseResults1, value);
    }

    /// <summary>
    /// Same contract as PhaseResults1, for the second phase.
    /// </summary>
    public IEnumerable<DataPoint>? PhaseResults2
    {
        get => _phaseResults2;
        set => SetAndRaise(PhaseResults2Property, ref _phaseResults2, value);
    }

    /// <summary>
    /// Same contract as PhaseResults1, for the third phase.
    /// </summary>
    public IEnumerable<DataPoint>? PhaseResults3
    {
        get => _phaseResults3;
        set => SetAndRaise(PhaseResults3Property, ref _phaseResults3, value);
    }

    /// <summary>
    /// The LineSeries holds the value. The setter captures the old value, writes the new one into
    /// the series, then passes a local copy of the old value to SetAndRaise only to get the old/new
    /// comparison and the change notification. The write into that local is discarded. Because the
    /// series is updated first, change handlers already see the new value in the plot model.
    /// Setting an equal value still writes it but raises nothing. Every Series… property below
    /// follows this order.
    /// </summary>
    public bool SeriesPhase1RenderInLegend
    {
        get => Series.Phase1.RenderInLegend;
        set
        {
            var old = Series.Phase1.RenderInLegend;
            Series.Phase1.RenderInLegend = value;
            SetAndRaise(SeriesPhase1RenderInLegendProperty, ref old, value);
        }
    }

    /// <summary>
    /// The phase 1 line's title, read from and written to the series directly, with the same
    /// capture, write and notify order.
    /// </summary>
    public string SeriesPhase1Title
    {
        get => Series.Phase1.Title;
        set
        {
            var old = Series.Phase1.Title;
            Series.Phase1.Title = value;
            SetAndRaise(SeriesPhase1TitleProperty, ref old, value);
        }
    }

    /// <summary>
    /// Hiding a series doesn't clear its points, and CalcScale reads Points without checking
    /// IsVisible, so a hidden phase still drives the vertical scale.
    /// </summary>
    public bool SeriesPhase1IsVisible
    {
        get => Series.Phase1.IsVisible;
        set
        {
            var old = Series.Phase1.IsVisible;
            Series.Phase1.IsVisible = value;
            SetAndRaise(SeriesPhase1IsVisibleProperty, ref old, value);
        }
    }

    public OxyColor SeriesPhase1Background
    {
        get => Series.Phase1.Background;
        set
        {
            var old = Series.Phase1.Background;
            Series.Phase1.Background = value;
            SetAndRaise(SeriesPhase1BackgroundProperty, ref old, value);
        }
    }

    public string SeriesPhase1TrackerFormatString
    {
        get => Series.Phase1.TrackerFormatString;
        set
        {
            var old = Series.Phase1.TrackerFormatString;
            Series.Phase1.TrackerFormatString = value;
            SetAndRaise(SeriesPhase1TrackerFormatStringProperty, ref old, value);
        }
    }

    public string? SeriesPhase1TrackerKey
    {
        get => Series.Phase1.TrackerKey;
        set
        {
            var old = Series.Phase1.TrackerKey;
            Series.Phase1.TrackerKey = value;
            SetAndRaise(SeriesPhase1TrackerKeyProperty, ref old, value);
        }
    }

    /// <summary>
    /// Passed to the series as is. Only its old and new values are compared for the change
    /// notification.
    /// </summary>
    public LineJoin SeriesPhase1LineJoin
    {
        get => Series.Phase1.LineJoin;
        set
        {
            var old = Series.Phase1.LineJoin;
            Series.Phase1.LineJoin = value;
            SetAndRaise(SeriesPhase1LineJoinProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts as Solid, set in the constructor for every phase.
    /// </summary>
    public LineStyle SeriesPhase1LineStyle
    {
        get => Series.Phase1.LineStyle;
        set
        {
            var old = Series.Phase1.LineStyle;
            Series.Phase1.LineStyle = value;
            SetAndRaise(SeriesPhase1LineStyleProperty, ref old, value);
        }
    }

    public LineLegendPosition SeriesPhase1LineLegendPosition
    {
        get => Series.Phase1.LineLegendPosition;
        set
        {
            var old = Series.Phase1.LineLegendPosition;
            Series.Phase1.LineLegendPosition = value;
            SetAndRaise(SeriesPhase1LineLegendPositionProperty, ref old, value);
        }
    }

    public OxyColor SeriesPhase1MarkerFill
    {
        get => Series.Phase1.MarkerFill;
        set
        {
            var old = Series.Phase1.MarkerFill;
            Series.Phase1.MarkerFill = value;
            SetAndRaise(SeriesPhase1MarkerFillProperty, ref old, value);
        }
    }

    public int SeriesPhase1MarkerResolution
    {
        get => Series.Phase1.MarkerResolution;
        set
        {
            var old = Series.Phase1.MarkerResolution;
            Series.Phase1.MarkerResolution = value;
            SetAndRaise(SeriesPhase1MarkerResolutionProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts at 2 from the constructor. A value bound after construction replaces it.
    /// </summary>
    public double SeriesPhase1MarkerSize
    {
        get => Series.Phase1.MarkerSize;
        set
        {
            var old = Series.Phase1.MarkerSize;
            Series.Phase1.MarkerSize = value;
            SetAndRaise(SeriesPhase1MarkerSizeProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts as the copy of the phase colour taken in the constructor and is not linked to
    /// SeriesPhase1Color afterwards.
    /// </summary>
    public OxyColor SeriesPhase1MarkerStroke
    {
        get => Series.Phase1.MarkerStroke;
        set
        {
            var old = Series.Phase1.MarkerStroke;
            Series.Phase1.MarkerStroke = value;
            SetAndRaise(SeriesPhase1MarkerStrokeProperty, ref old, value);
        }
    }

    /// <summary>
    /// The constructor doesn't set this, so it starts at the LineSeries' own default.
    /// </summary>
    public double SeriesPhase1MarkerStrokeThickness
    {
        get => Series.Phase1.MarkerStrokeThickness;
        set
        {
            var old = Series.Phase1.MarkerStrokeThickness;
            Series.Phase1.MarkerStrokeThickness = value;
            SetAndRaise(SeriesPhase1MarkerStrokeThicknessProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts as Circle from the constructor, which gives every phase the same marker shape.
    /// </summary>
    public MarkerType SeriesPhase1MarkerType
    {
        get => Series.Phase1.MarkerType;
        set
        {
            var old = Series.Phase1.MarkerType;
            Series.Phase1.MarkerType = value;
            SetAndRaise(SeriesPhase1MarkerTypeProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts at 1 from the constructor, for every phase.
    /// </summary>
    public double SeriesPhase1StrokeThickness
    {
        get => Series.Phase1.StrokeThickness;
        set
        {
            var old = Series.Phase1.StrokeThickness;
            Series.Phase1.StrokeThickness = value;
            SetAndRaise(SeriesPhase1StrokeThicknessProperty, ref old, value);
        }
    }

    public double SeriesPhase1LabelMargin
    {
        get => Series.Phase1.LabelMargin;
        set
        {
            var old = Series.Phase1.LabelMargin;
            Series.Phase1.LabelMargin = value;
            SetAndRaise(SeriesPhase1LabelMarginProperty, ref old, value);
        }
    }

    public string SeriesPhase1LabelFormatString
    {
        get => Series.Phase1.LabelFormatString;
        set
        {
            var old = Series.Phase1.LabelFormatString;
            Series.Phase1.LabelFormatString = value;
            SetAndRaise(SeriesPhase1LabelFormatStringProperty, ref old, value);
        }
    }

    public double SeriesPhase1BrokenLineThickness
    {
        get => Series.Phase1.BrokenLineThickness;
        set
        {
            var old = Series.Phase1.BrokenLineThickness;
            Series.Phase1.BrokenLineThickness = value;
            SetAndRaise(SeriesPhase1BrokenLineThicknessProperty, ref old, value);
        }
    }

    public LineStyle SeriesPhase1BrokenLineStyle
    {
        get => Series.Phase1.BrokenLineStyle;
        set
        {
            var old = Series.Phase1.BrokenLineStyle;
            Series.Phase1.BrokenLineStyle = value;
            SetAndRaise(SeriesPhase1BrokenLineStyleProperty, ref old, value);
        }
    }

    public OxyColor SeriesPhase1BrokenLineColor
    {
        get => Series.Phase1.BrokenLineColor;
        set
        {
            var old = Series.Phase1.BrokenLineColor;
            Series.Phase1.BrokenLineColor = value;
            SetAndRaise(SeriesPhase1BrokenLineColorProperty, ref old, value);
        }
    }

    /// <summary>
    /// Changes the line colour for this control instance only. The settings-based colour is just
    /// the starting value, and the marker outline keeps the copy taken at construction.
    /// </summary>
    public OxyColor SeriesPhase1Color
    {
        get => Series.Phase1.Color;
        set
        {
            var old = Series.Phase1.Color;
            Series.Phase1.Color = value;
            SetAndRaise(SeriesPhase1ColorProperty, ref old, value);
        }
    }

    /// <summary>
    /// The phase 2 wrappers mirror the phase 1 set one for one. They target Series.Phase2 with the
    /// same capture, write and SetAndRaise order, so the series stays the single holder of each
    /// value.
    /// </summary>
    public bool SeriesPhase2RenderInLegend
    {
        get => Series.Phase2.RenderInLegend;
        set
        {
            var old = Series.Phase2.RenderInLegend;
            Series.Phase2.RenderInLegend = value;
            SetAndRaise(SeriesPhase2RenderInLegendProperty, ref old, value);
        }
    }

    public string SeriesPhase2Title
    {
        get => Series.Phase2.Title;
        set
        {
            var old = Series.Phase2.Title;
            Series.Phase2.Title = value;
            SetAndRaise(SeriesPhase2TitleProperty, ref old, value);
        }
    }

    /// <summary>
    /// As for phase 1, hiding this line doesn't remove its points from the maximum that CalcScale
    /// computes.
    /// </summary>
    public bool SeriesPhase2IsVisible
    {
        get => Series.Phase2.IsVisible;
        set
        {
            var old = Series.Phase2.IsVisible;
            Series.Phase2.IsVisible = value;
            SetAndRaise(SeriesPhase2IsVisibleProperty, ref old, value);
        }
    }

    public OxyColor SeriesPhase2Background
    {
        get => Series.Phase2.Background;
        set
        {
            var old = Series.Phase2.Background;
            Series.Phase2.Background = value;
            SetAndRaise(SeriesPhase2BackgroundProperty, ref old, value);
        }
    }

    public string SeriesPhase2TrackerFormatString
    {
        get => Series.Phase2.TrackerFormatString;
        set
        {
            var old = Series.Phase2.TrackerFormatString;
            Series.Phase2.TrackerFormatString = value;
            SetAndRaise(SeriesPhase2TrackerFormatStringProperty, ref old, value);
        }
    }

    public string? SeriesPhase2TrackerKey
    {
        get => Series.Phase2.TrackerKey;
        set
        {
            var old = Series.Phase2.TrackerKey;
            Series.Phase2.TrackerKey = value;
            SetAndRaise(SeriesPhase2TrackerKeyProperty, ref old, value);
        }
    }

    public LineJoin SeriesPhase2LineJoin
    {
        get => Series.Phase2.LineJoin;
        set
        {
            var old = Series.Phase2.LineJoin;
            Series.Phase2.LineJoin = value;
            SetAndRaise(SeriesPhase2LineJoinProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts as Solid from the constructor.
    /// </summary>
    public LineStyle SeriesPhase2LineStyle
    {
        get => Series.Phase2.LineStyle;
        set
        {
            var old = Series.Phase2.LineStyle;
            Series.Phase2.LineStyle = value;
            SetAndRaise(SeriesPhase2LineStyleProperty, ref old, value);
        }
    }

    public LineLegendPosition SeriesPhase2LineLegendPosition
    {
        get => Series.Phase2.LineLegendPosition;
        set
        {
            var old = Series.Phase2.LineLegendPosition;
            Series.Phase2.LineLegendPosition = value;
            SetAndRaise(SeriesPhase2LineLegendPositionProperty, ref old, value);
        }
    }

    public OxyColor SeriesPhase2MarkerFill
    {
        get => Series.Phase2.MarkerFill;
        set
        {
            var old = Series.Phase2.MarkerFill;
            Series.Phase2.MarkerFill = value;
            SetAndRaise(SeriesPhase2MarkerFillProperty, ref old, value);
        }
    }

    public int SeriesPhase2MarkerResolution
    {
        get => Series.Phase2.MarkerResolution;
        set
        {
            var old = Series.Phase2.MarkerResolution;
            Series.Phase2.MarkerResolution = value;
            SetAndRaise(SeriesPhase2MarkerResolutionProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts at 2 from the constructor, like the other phases.
    /// </summary>
    public double SeriesPhase2MarkerSize
    {
        get => Series.Phase2.MarkerSize;
        set
        {
            var old = Series.Phase2.MarkerSize;
            Series.Phase2.MarkerSize = value;
            SetAndRaise(SeriesPhase2MarkerSizeProperty, ref old, value);
        }
    }

    /// <summary>
    /// Holds the constructor's copy of the phase 2 colour until it is set here. SeriesPhase2Color
    /// doesn't update it.
    /// </summary>
    public OxyColor SeriesPhase2MarkerStroke
    {
        get => Series.Phase2.MarkerStroke;
        set
        {
            var old = Series.Phase2.MarkerStroke;
            Series.Phase2.MarkerStroke = value;
            SetAndRaise(SeriesPhase2MarkerStrokeProperty, ref old, value);
        }
    }

    public double SeriesPhase2MarkerStrokeThickness
    {
        get => Series.Phase2.MarkerStrokeThickness;
        set
        {
            var old = Series.Phase2.MarkerStrokeThickness;
            Series.Phase2.MarkerStrokeThickness = value;
            SetAndRaise(SeriesPhase2MarkerStrokeThicknessProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts as Circle from the constructor.
    /// </summary>
    public MarkerType SeriesPhase2MarkerType
    {
        get => Series.Phase2.MarkerType;
        set
        {
            var old = Series.Phase2.MarkerType;
            Series.Phase2.MarkerType = value;
            SetAndRaise(SeriesPhase2MarkerTypeProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts at 1 from the constructor.
    /// </summary>
    public double SeriesPhase2StrokeThickness
    {
        get => Series.Phase2.StrokeThickness;
        set
        {
            var old = Series.Phase2.StrokeThickness;
            Series.Phase2.StrokeThickness = value;
            SetAndRaise(SeriesPhase2StrokeThicknessProperty, ref old, value);
        }
    }

    public double SeriesPhase2LabelMargin
    {
        get => Series.Phase2.LabelMargin;
        set
        {
            var old = Series.Phase2.LabelMargin;
            Series.Phase2.LabelMargin = value;
            SetAndRaise(SeriesPhase2LabelMarginProperty, ref old, value);
        }
    }

    public string SeriesPhase2LabelFormatString
    {
        get => Series.Phase2.LabelFormatString;
        set
        {
            var old = Series.Phase2.LabelFormatString;
            Series.Phase2.LabelFormatString = value;
            SetAndRaise(SeriesPhase2LabelFormatStringProperty, ref old, value);
        }
    }

    public double SeriesPhase2BrokenLineThickness
    {
        get => Series.Phase2.BrokenLineThickness;
        set
        {
            var old = Series.Phase2.BrokenLineThickness;
            Series.Phase2.BrokenLineThickness = value;
            SetAndRaise(SeriesPhase2BrokenLineThicknessProperty, ref old, value);
        }
    }

    public LineStyle SeriesPhase2BrokenLineStyle
    {
        get => Series.Phase2.BrokenLineStyle;
        set
        {
            var old = Series.Phase2.BrokenLineStyle;
            Series.Phase2.BrokenLineStyle = value;
            SetAndRaise(SeriesPhase2BrokenLineStyleProperty, ref old, value);
        }
    }

    public OxyColor SeriesPhase2BrokenLineColor
    {
        get => Series.Phase2.BrokenLineColor;
        set
        {
            var old = Series.Phase2.BrokenLineColor;
            Series.Phase2.BrokenLineColor = value;
            SetAndRaise(SeriesPhase2BrokenLineColorProperty, ref old, value);
        }
    }

    /// <summary>
    /// Recolours only the line. Set SeriesPhase2MarkerStroke as well for the markers to follow.
    /// </summary>
    public OxyColor SeriesPhase2Color
    {
        get => Series.Phase2.Color;
        set
        {
            var old = Series.Phase2.Color;
            Series.Phase2.Color = value;
            SetAndRaise(SeriesPhase2ColorProperty, ref old, value);
        }
    }

    /// <summary>
    /// Phase 3 wrappers, following the same pattern and targeting Series.Phase3.
    /// </summary>
    public bool SeriesPhase3RenderInLegend
    {
        get => Series.Phase3.RenderInLegend;
        set
        {
            var old = Series.Phase3.RenderInLegend;
            Series.Phase3.RenderInLegend = value;
            SetAndRaise(SeriesPhase3RenderInLegendProperty, ref old, value);
        }
    }

    public string SeriesPhase3Title
    {
        get => Series.Phase3.Title;
        set
        {
            var old = Series.Phase3.Title;
            Series.Phase3.Title = value;
            SetAndRaise(SeriesPhase3TitleProperty, ref old, value);
        }
    }

    /// <summary>
    /// A hidden phase 3 line still contributes its points to CalcScale's maximum.
    /// </summary>
    public bool SeriesPhase3IsVisible
    {
        get => Series.Phase3.IsVisible;
        set
        {
            var old = Series.Phase3.IsVisible;
            Series.Phase3.IsVisible = value;
            SetAndRaise(SeriesPhase3IsVisibleProperty, ref old, value);
        }
    }

    public OxyColor SeriesPhase3Background
    {
        get => Series.Phase3.Background;
        set
        {
            var old = Series.Phase3.Background;
            Series.Phase3.Background = value;
            SetAndRaise(SeriesPhase3BackgroundProperty, ref old, value);
        }
    }

    public string SeriesPhase3TrackerFormatString
    {
        get => Series.Phase3.TrackerFormatString;
        set
        {
            var old = Series.Phase3.TrackerFormatString;
            Series.Phase3.TrackerFormatString = value;
            SetAndRaise(SeriesPhase3TrackerFormatStringProperty, ref old, value);
        }
    }

    public string? SeriesPhase3TrackerKey
    {
        get => Series.Phase3.TrackerKey;
        set
        {
            var old = Series.Phase3.TrackerKey;
            Series.Phase3.TrackerKey = value;
            SetAndRaise(SeriesPhase3TrackerKeyProperty, ref old, value);
        }
    }

    public LineJoin SeriesPhase3LineJoin
    {
        get => Series.Phase3.LineJoin;
        set
        {
            var old = Series.Phase3.LineJoin;
            Series.Phase3.LineJoin = value;
            SetAndRaise(SeriesPhase3LineJoinProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts as Solid from the constructor.
    /// </summary>
    public LineStyle SeriesPhase3LineStyle
    {
        get => Series.Phase3.LineStyle;
        set
        {
            var old = Series.Phase3.LineStyle;
            Series.Phase3.LineStyle = value;
            SetAndRaise(SeriesPhase3LineStyleProperty, ref old, value);
        }
    }

    public LineLegendPosition SeriesPhase3LineLegendPosition
    {
        get => Series.Phase3.LineLegendPosition;
        set
        {
            var old = Series.Phase3.LineLegendPosition;
            Series.Phase3.LineLegendPosition = value;
            SetAndRaise(SeriesPhase3LineLegendPositionProperty, ref old, value);
        }
    }

    public OxyColor SeriesPhase3MarkerFill
    {
        get => Series.Phase3.MarkerFill;
        set
        {
            var old = Series.Phase3.MarkerFill;
            Series.Phase3.MarkerFill = value;
            SetAndRaise(SeriesPhase3MarkerFillProperty, ref old, value);
        }
    }

    public int SeriesPhase3MarkerResolution
    {
        get => Series.Phase3.MarkerResolution;
        set
        {
            var old = Series.Phase3.MarkerResolution;
            Series.Phase3.MarkerResolution = value;
            SetAndRaise(SeriesPhase3MarkerResolutionProperty, ref old, value);
        }
    }

    /// <summary>
    /// Starts at 2 from the constructor.
    /// </summary>
    public double SeriesPhase3MarkerSize
    {
        get => Series.Phase3.MarkerSize;
        set
        {
            var old = Series.Phase3.MarkerSize;
            Series.Phase3.MarkerSize = value;
            SetAndRaise(SeriesPhase3MarkerSizeProperty, ref old, value);
        }
    }

    /// <summary>
    /// Keeps the phase 3 colour copied in the constructor, independent of later colour changes.
    /// </summary>
    public OxyColor SeriesPhase3MarkerStroke
    {
        get => Series.Phase3.MarkerStroke;
        set
        {
            var old = Series.Phase3.MarkerStroke;
            Series.Phase3.MarkerStroke = value;
            SetAndRaise(SeriesPhase3MarkerStrokeProperty, ref old, value);
        }
    }

    /// <summary>
    /// The constructor leaves this untouched, so it starts at the LineSeries' own default, as in
    /// the other phases.
    /// </summary>
    public double SeriesPhase3MarkerStrokeThickness
    {
        get => Series.Phase3.MarkerStrokeThickness;
        set
        {
            var old = Series.Phase3.MarkerStrokeThickness;
            Series.Phase3.MarkerStrokeThickness = value;
            SetAndRaise(SeriesPhase3MarkerStrokeThicknessProperty, ref old, value);
        }
    }
}
