/*
 * Builds one chart model from four transparent tolerance polygons (standard inner and outer,
 * custom inner and outer), three phase line series, and a bottom and a left linear axis, all added
 * to GraphModel in the constructor. A field initializer creates the three LineSeries with colors
 * parsed from application settings, so they already exist when the constructor styles them. Phase
 * result datasets are kept in backing fields and announced through Avalonia's SetAndRaise. Each
 * SeriesPhase… property forwards to its LineSeries, which is the only store of that setting, and
 * raises a change notification after writing it.
 */
using System.Collections.Generic;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs
{
    public abstract partial class AccuracyParallelogram : GraphBase, IXYAxisGraph
    {
        /// <summary>
        /// Bottom axis of the chart. The constructor sets its position and dotted gray major
        /// gridlines, and the instance assigned there is the one placed in GraphModel.Axes.
        /// </summary>
        protected OxyPlot.Axes.Axis HorizontalAxis { get; } = new OxyPlot.Axes.LinearAxis();

        /// <summary>
        /// One LineSeries per phase, exposed read-only so derived graphs can fill and restyle the
        /// series but cannot swap the objects GraphModel holds. Field initializers run before the
        /// constructor body, which is why the constructor can copy each Color into MarkerStroke.
        /// The PhaseColorA, PhaseColorB and PhaseColorC setting strings must be in a form
        /// OxyColor.Parse accepts.
        /// </summary>
        protected ObveDex.Model.IReadOnlyPhaseValueSet<OxyPlot.Series.LineSeries> Series { get; } = new ObveDex.Model.PhaseValueSet<OxyPlot.Series.LineSeries>()
        {
            Phase1 = new OxyPlot.Series.LineSeries()
            {
                Color = OxyPlot.OxyColor.Parse(Zaldefen.Products.Tordenia.PmRemote.Properties.Settings.Default.PhaseColorA),
            },
            Phase2 = new OxyPlot.Series.LineSeries()
            {
                Color = OxyPlot.OxyColor.Parse(Zaldefen.Products.Tordenia.PmRemote.Properties.Settings.Default.PhaseColorB),
            },
            Phase3 = new OxyPlot.Series.LineSeries()
            {
                Color = OxyPlot.OxyColor.Parse(Zaldefen.Products.Tordenia.PmRemote.Properties.Settings.Default.PhaseColorC),
            },
        };

        /// <summary>
        /// Builds the plot model once, in a fixed order: annotations first, then the three series,
        /// then both axes.
        /// </summary>
        public AccuracyParallelogram()
        {
            // Standard inner bound: a solid 2-pixel outline with a transparent fill, so points
            // inside it stay visible. Its stroke is left at the OxyPlot default, and its Points
            // are not set here, so it draws nothing until filled.
            InnerBounds = new OxyPlot.Annotations.PolygonAnnotation() { LineStyle = OxyPlot.LineStyle.Solid, StrokeThickness = 2, Fill = OxyPlot.OxyColors.Transparent };
            GraphModel.Annotations.Add(InnerBounds);

            // Standard outer bound, styled exactly like the inner one. Neither standard bound gets
            // an explicit stroke color here.
            OuterBounds = new OxyPlot.Annotations.PolygonAnnotation() { LineStyle = OxyPlot.LineStyle.Solid, StrokeThickness = 2, Fill = OxyPlot.OxyColors.Transparent };
            GraphModel.Annotations.Add(OuterBounds);

            // The custom bounds are stroked in TordeniaOrange, which sets them apart from the
            // standard pair. OxyPlot renders annotations of one layer in collection order, so
            // being added later they are drawn over the standard outlines wherever the two
            // coincide.
            CustomInnerBounds = new OxyPlot.Annotations.PolygonAnnotation() { LineStyle = OxyPlot.LineStyle.Solid, StrokeThickness = 2, Fill = OxyPlot.OxyColors.Transparent, Stroke = TordeniaOrange };
            GraphModel.Annotations.Add(CustomInnerBounds);

            CustomOuterBounds = new OxyPlot.Annotations.PolygonAnnotation() { LineStyle = OxyPlot.LineStyle.Solid, StrokeThickness = 2, Fill = OxyPlot.OxyColors.Transparent, Stroke = TordeniaOrange };
            GraphModel.Annotations.Add(CustomOuterBounds);

            // Gives every phase series the same base look: 2-pixel circle markers and 1-pixel
            // solid lines. Styling after the Add call still takes effect, because the model holds
            // the same LineSeries reference.
            foreach (OxyPlot.Series.LineSeries s in Series.AsEnumerable())
            {
                GraphModel.Series.Add(s);
                s.MarkerSize = 2;
                s.StrokeThickness = 1;
                s.LineStyle = OxyPlot.LineStyle.Solid;
                // Marker outlines take the phase color parsed in the field initializer. The copy
                // is made only once, so a later change through a SeriesPhaseNColor property leaves
                // MarkerStroke at the old color unless the matching MarkerStroke property is also
                // set.
                s.MarkerStroke = s.Color;
                s.MarkerType = OxyPlot.MarkerType.Circle;
            }

            // HorizontalAxis now refers to the axis actually placed in GraphModel.Axes. A derived
            // constructor runs after this body, so it can adjust the axis safely.
            HorizontalAxis = new OxyPlot.Axes.LinearAxis() { Position = OxyPlot.Axes.AxisPosition.Bottom, MajorGridlineColor = OxyPlot.OxyColors.Gray, MajorGridlineStyle = OxyPlot.LineStyle.Dot };
            GraphModel.Axes.Add(HorizontalAxis);

            // Left axis, styled like the bottom one. The series set no axis keys, so OxyPlot uses
            // the first horizontal and first vertical axis in the model as their defaults. Neither
            // axis gets a Minimum or Maximum here.
            VerticalAxis = new OxyPlot.Axes.LinearAxis() { Position = OxyPlot.Axes.AxisPosition.Left, MajorGridlineColor = OxyPlot.OxyColors.Gray, MajorGridlineStyle = OxyPlot.LineStyle.Dot };
            GraphModel.Axes.Add(VerticalAxis);
        }

        /// <summary>
        /// The dataset of results for phase 1.
        /// </summary>
        public IEnumerable<OxyPlot.DataPoint> PhaseResults1
        {
            // Returns the sequence exactly as it was assigned, without copying or enumerating it.
            get { return __PhaseResults1; }
            // SetAndRaise writes the backing field and raises the change for PhaseResults1Property
            // only when EqualityComparer<T>.Default finds old and new unequal. For a sequence that
            // means reference identity. Example: assign list A, add a point to A, then assign A
            // again; the second assignment raises nothing, so listeners never learn of the added
            // point.
            set { this.SetAndRaise(PhaseResults1Property, ref __PhaseResults1, value); }
        }

        /// <summary>
        /// The dataset of results for phase 2.
        /// </summary>
        public IEnumerable<OxyPlot.DataPoint> PhaseResults2
        {
            get { return __PhaseResults2; }
            // Same reference rule as phase 1: pass a new sequence instance whenever the phase 2
            // data changes, so the change is announced.
            set { this.SetAndRaise(PhaseResults2Property, ref __PhaseResults2, value); }
        }

        /// <summary>
        /// The dataset of results for phase 3.
        /// </summary>
        public IEnumerable<OxyPlot.DataPoint> PhaseResults3
        {
            get { return __PhaseResults3; }
            // Null is stored as given; nothing here checks or enumerates the phase 3 sequence
            // before it is stored and announced.
            set { this.SetAndRaise(PhaseResults3Property, ref __PhaseResults3, value); }
        }

        #region Properties Forwarders
        #region Phase1

        /// <summary>
        /// Gets or sets the RenderInLegend property of the Phase1
        /// </summary>
        public bool SeriesPhase1RenderInLegend
        {
            // Reads straight from the LineSeries, with no separate backing field. A binding
            // therefore sees whatever the series currently holds, including changes made directly
            // on Series.Phase1.
            get { return Series.Phase1.RenderInLegend; }
            set
            {
                // The old value is captured before the series changes, so SetAndRaise can compare
                // it with the new one and report both.
                var oldvalue = Series.Phase1.RenderInLegend;
                // The series is written first and unconditionally, so the getter already returns
                // the new value when listeners react to the notification.
                Series.Phase1.RenderInLegend = value;
                // SetAndRaise receives a ref to the local copy rather than a field, so it only
                // overwrites that local. It raises when old and new differ: false to true raises,
                // true to true does not.
                this.SetAndRaise(SeriesPhase1RenderInLegendProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the Title property of the Phase1
        /// </summary>
        public string SeriesPhase1Title
        {
            // OxyPlot shows this text for the phase 1 curve in the legend and the tracker.
            get { return Series.Phase1.Title; }
            set
            {
                var oldvalue = Series.Phase1.Title;
                Series.Phase1.Title = value;
                // Strings compare by value here, so assigning an equal title held in a different
                // string instance raises nothing.
                this.SetAndRaise(SeriesPhase1TitleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the IsVisible property of the Phase1
        /// </summary>
        public bool SeriesPhase1IsVisible
        {
            // Hiding the series only flips its flag. The points stay on the LineSeries, and
            // OxyPlot skips the series when rendering.
            get { return Series.Phase1.IsVisible; }
            set
            {
                var oldvalue = Series.Phase1.IsVisible;
                Series.Phase1.IsVisible = value;
                this.SetAndRaise(SeriesPhase1IsVisibleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the Background property of the Phase1
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase1Background
        {
            // OxyColor is a struct compared by value, so reassigning the same ARGB color raises no
            // change.
            get { return Series.Phase1.Background; }
            set
            {
                var oldvalue = Series.Phase1.Background;
                Series.Phase1.Background = value;
                this.SetAndRaise(SeriesPhase1BackgroundProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the TrackerFormatString property of the Phase1
        /// </summary>
        public string SeriesPhase1TrackerFormatString
        {
            // OxyPlot fills this format string's placeholders when it builds the tracker text for
            // a point on this curve.
            get { return Series.Phase1.TrackerFormatString; }
            set
            {
                var oldvalue = Series.Phase1.TrackerFormatString;
                Series.Phase1.TrackerFormatString = value;
                this.SetAndRaise(SeriesPhase1TrackerFormatStringProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the TrackerKey property of the Phase1
        /// </summary>
        public string SeriesPhase1TrackerKey
        {
            // A plot view can use this key to select a tracker template for this series; this
            // class only stores the value.
            get { return Series.Phase1.TrackerKey; }
            set
            {
                var oldvalue = Series.Phase1.TrackerKey;
                Series.Phase1.TrackerKey = value;
                this.SetAndRaise(SeriesPhase1TrackerKeyProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LineJoin property of the Phase1
        /// </summary>
        public OxyPlot.LineJoin SeriesPhase1LineJoin
        {
            // Sets how OxyPlot joins consecutive segments of the phase 1 curve.
            get { return Series.Phase1.LineJoin; }
            set
            {
                var oldvalue = Series.Phase1.LineJoin;
                Series.Phase1.LineJoin = value;
                this.SetAndRaise(SeriesPhase1LineJoinProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LineStyle property of the Phase1
        /// </summary>
        public OxyPlot.LineStyle SeriesPhase1LineStyle
        {
            // Starts as Solid from the constructor loop. The getter also reflects any later change
            // made directly on the series.
            get { return Series.Phase1.LineStyle; }
            set
            {
                var oldvalue = Series.Phase1.LineStyle;
                Series.Phase1.LineStyle = value;
                this.SetAndRaise(SeriesPhase1LineStyleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LineLegendPosition property of the Phase1
        /// </summary>
        public OxyPlot.Series.LineLegendPosition SeriesPhase1LineLegendPosition
        {
            // Controls whether OxyPlot writes the title next to the line itself, independent of
            // RenderInLegend.
            get { return Series.Phase1.LineLegendPosition; }
            set
            {
                var oldvalue = Series.Phase1.LineLegendPosition;
                Series.Phase1.LineLegendPosition = value;
                this.SetAndRaise(SeriesPhase1LineLegendPositionProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerFill property of the Phase1
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase1MarkerFill
        {
            // The constructor leaves the marker fill at the LineSeries default and sets only
            // MarkerStroke.
            get { return Series.Phase1.MarkerFill; }
            set
            {
                var oldvalue = Series.Phase1.MarkerFill;
                Series.Phase1.MarkerFill = value;
                this.SetAndRaise(SeriesPhase1MarkerFillProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerResolution property of the Phase1
        /// </summary>
        public int SeriesPhase1MarkerResolution
        {
            // No range check is done here; the integer goes to the series unchanged.
            get { return Series.Phase1.MarkerResolution; }
            set
            {
                var oldvalue = Series.Phase1.MarkerResolution;
                Series.Phase1.MarkerResolution = value;
                this.SetAndRaise(SeriesPhase1MarkerResolutionProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerSize property of the Phase1
        /// </summary>
        public double SeriesPhase1MarkerSize
        {
            // Starts at 2 from the constructor loop.
            get { return Series.Phase1.MarkerSize; }
            set
            {
                var oldvalue = Series.Phase1.MarkerSize;
                Series.Phase1.MarkerSize = value;
                this.SetAndRaise(SeriesPhase1MarkerSizeProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerStroke property of the Phase1
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase1MarkerStroke
        {
            // Starts as the phase color copied in the constructor. After that it changes only
            // through this property, never through SeriesPhase1Color.
            get { return Series.Phase1.MarkerStroke; }
            set
            {
                var oldvalue = Series.Phase1.MarkerStroke;
                Series.Phase1.MarkerStroke = value;
                this.SetAndRaise(SeriesPhase1MarkerStrokeProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerStrokeThickness property of the Phase1
        /// </summary>
        public double SeriesPhase1MarkerStrokeThickness
        {
            // Outline width of each marker, separate from StrokeThickness, which sets the width of
            // the line between points.
            get { return Series.Phase1.MarkerStrokeThickness; }
            set
            {
                var oldvalue = Series.Phase1.MarkerStrokeThickness;
                Series.Phase1.MarkerStrokeThickness = value;
                this.SetAndRaise(SeriesPhase1MarkerStrokeThicknessProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerType property of the Phase1
        /// </summary>
        public OxyPlot.MarkerType SeriesPhase1MarkerType
        {
            // Starts as Circle, the only marker type the constructor assigns.
            get { return Series.Phase1.MarkerType; }
            set
            {
                var oldvalue = Series.Phase1.MarkerType;
                Series.Phase1.MarkerType = value;
                this.SetAndRaise(SeriesPhase1MarkerTypeProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the StrokeThickness property of the Phase1
        /// </summary>
        public double SeriesPhase1StrokeThickness
        {
            // Starts at 1, half the 2-pixel stroke given to the four tolerance polygons.
            get { return Series.Phase1.StrokeThickness; }
            set
            {
                var oldvalue = Series.Phase1.StrokeThickness;
                Series.Phase1.StrokeThickness = value;
                this.SetAndRaise(SeriesPhase1StrokeThicknessProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LabelMargin property of the Phase1
        /// </summary>
        public double SeriesPhase1LabelMargin
        {
            // Spacing OxyPlot keeps between a point and its label; it has a visible effect only
            // when LabelFormatString is set.
            get { return Series.Phase1.LabelMargin; }
            set
            {
                var oldvalue = Series.Phase1.LabelMargin;
                Series.Phase1.LabelMargin = value;
                this.SetAndRaise(SeriesPhase1LabelMarginProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LabelFormatString property of the Phase1
        /// </summary>
        public string SeriesPhase1LabelFormatString
        {
            // OxyPlot draws point labels for a LineSeries only when this is not null. Setting it
            // to null removes them and raises a change if a format was set before.
            get { return Series.Phase1.LabelFormatString; }
            set
            {
                var oldvalue = Series.Phase1.LabelFormatString;
                Series.Phase1.LabelFormatString = value;
                this.SetAndRaise(SeriesPhase1LabelFormatStringProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the BrokenLineThickness property of the Phase1
        /// </summary>
        public double SeriesPhase1BrokenLineThickness
        {
            // The BrokenLine settings style the segments OxyPlot draws across gaps, where a point
            // is invalid, such as one with NaN coordinates.
            get { return Series.Phase1.BrokenLineThickness; }
            set
            {
                var oldvalue = Series.Phase1.BrokenLineThickness;
                Series.Phase1.BrokenLineThickness = value;
                this.SetAndRaise(SeriesPhase1BrokenLineThicknessProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the BrokenLineStyle property of the Phase1
        /// </summary>
        public OxyPlot.LineStyle SeriesPhase1BrokenLineStyle
        {
            // Line style for those gap segments; the constructor sets none of the broken-line
            // settings.
            get { return Series.Phase1.BrokenLineStyle; }
            set
            {
                var oldvalue = Series.Phase1.BrokenLineStyle;
                Series.Phase1.BrokenLineStyle = value;
                this.SetAndRaise(SeriesPhase1BrokenLineStyleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the BrokenLineColor property of the Phase1
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase1BrokenLineColor
        {
            // With this left at its default, OxyPlot draws no segment across a gap in the phase 1
            // data.
            get { return Series.Phase1.BrokenLineColor; }
            set
            {
                var oldvalue = Series.Phase1.BrokenLineColor;
                Series.Phase1.BrokenLineColor = value;
                this.SetAndRaise(SeriesPhase1BrokenLineColorProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the Color property of the Phase1
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase1Color
        {
            // Changes only the line color. MarkerStroke keeps the color copied from PhaseColorA in
            // the constructor.
            get { return Series.Phase1.Color; }
            set
            {
                var oldvalue = Series.Phase1.Color;
                Series.Phase1.Color = value;
                this.SetAndRaise(SeriesPhase1ColorProperty, ref oldvalue, value);
            }
        }
        #endregion

        #region Phase2

        /// <summary>
        /// Gets or sets the RenderInLegend property of the Phase2
        /// </summary>
        public bool SeriesPhase2RenderInLegend
        {
            // Reads only the Phase2 series; none of these forwarders touch Phase1 or Phase3.
            get { return Series.Phase2.RenderInLegend; }
            set
            {
                var oldvalue = Series.Phase2.RenderInLegend;
                Series.Phase2.RenderInLegend = value;
                // Raises for SeriesPhase2RenderInLegendProperty. The series has already been
                // written above, even when nothing is raised.
                this.SetAndRaise(SeriesPhase2RenderInLegendProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the Title property of the Phase2
        /// </summary>
        public string SeriesPhase2Title
        {
            get { return Series.Phase2.Title; }
            set
            {
                var oldvalue = Series.Phase2.Title;
                Series.Phase2.Title = value;
                // Example: setting L2 twice raises once, on the first assignment, because the
                // second compares equal.
                this.SetAndRaise(SeriesPhase2TitleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the IsVisible property of the Phase2
        /// </summary>
        public bool SeriesPhase2IsVisible
        {
            get { return Series.Phase2.IsVisible; }
            set
            {
                var oldvalue = Series.Phase2.IsVisible;
                Series.Phase2.IsVisible = value;
                // Hiding phase 2 keeps its points, so showing it again needs no new data.
                this.SetAndRaise(SeriesPhase2IsVisibleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the Background property of the Phase2
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase2Background
        {
            get { return Series.Phase2.Background; }
            set
            {
                var oldvalue = Series.Phase2.Background;
                Series.Phase2.Background = value;
                this.SetAndRaise(SeriesPhase2BackgroundProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the TrackerFormatString property of the Phase2
        /// </summary>
        public string SeriesPhase2TrackerFormatString
        {
            get { return Series.Phase2.TrackerFormatString; }
            set
            {
                var oldvalue = Series.Phase2.TrackerFormatString;
                Series.Phase2.TrackerFormatString = value;
                // Only the phase 2 tracker text uses this format; the other phases keep their own.
                this.SetAndRaise(SeriesPhase2TrackerFormatStringProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the TrackerKey property of the Phase2
        /// </summary>
        public string SeriesPhase2TrackerKey
        {
            get { return Series.Phase2.TrackerKey; }
            set
            {
                var oldvalue = Series.Phase2.TrackerKey;
                Series.Phase2.TrackerKey = value;
                // Stored on the Phase2 series only, so each phase can point at a different tracker
                // template.
                this.SetAndRaise(SeriesPhase2TrackerKeyProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LineJoin property of the Phase2
        /// </summary>
        public OxyPlot.LineJoin SeriesPhase2LineJoin
        {
            get { return Series.Phase2.LineJoin; }
            set
            {
                var oldvalue = Series.Phase2.LineJoin;
                Series.Phase2.LineJoin = value;
                // The line join applies to the phase 2 curve alone.
                this.SetAndRaise(SeriesPhase2LineJoinProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LineStyle property of the Phase2
        /// </summary>
        public OxyPlot.LineStyle SeriesPhase2LineStyle
        {
            get { return Series.Phase2.LineStyle; }
            set
            {
                var oldvalue = Series.Phase2.LineStyle;
                Series.Phase2.LineStyle = value;
                // Starts as Solid from the constructor loop, like the other phases.
                this.SetAndRaise(SeriesPhase2LineStyleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LineLegendPosition property of the Phase2
        /// </summary>
        public OxyPlot.Series.LineLegendPosition SeriesPhase2LineLegendPosition
        {
            get { return Series.Phase2.LineLegendPosition; }
            set
            {
                var oldvalue = Series.Phase2.LineLegendPosition;
                Series.Phase2.LineLegendPosition = value;
                // The inline title uses the phase 2 Title.
                this.SetAndRaise(SeriesPhase2LineLegendPositionProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerFill property of the Phase2
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase2MarkerFill
        {
            get { return Series.Phase2.MarkerFill; }
            set
            {
                var oldvalue = Series.Phase2.MarkerFill;
                Series.Phase2.MarkerFill = value;
                // Marker fill is never set by the constructor, so it starts at the LineSeries
                // default.
                this.SetAndRaise(SeriesPhase2MarkerFillProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerResolution property of the Phase2
        /// </summary>
        public int SeriesPhase2MarkerResolution
        {
            get { return Series.Phase2.MarkerResolution; }
            set
            {
                var oldvalue = Series.Phase2.MarkerResolution;
                Series.Phase2.MarkerResolution = value;
                // The integer passes to the series without any range check.
                this.SetAndRaise(SeriesPhase2MarkerResolutionProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerSize property of the Phase2
        /// </summary>
        public double SeriesPhase2MarkerSize
        {
            get { return Series.Phase2.MarkerSize; }
            set
            {
                var oldvalue = Series.Phase2.MarkerSize;
                Series.Phase2.MarkerSize = value;
                // Example: changing the constructor's 2 to 4 raises with old 2 and new 4;
                // assigning 4 again raises nothing.
                this.SetAndRaise(SeriesPhase2MarkerSizeProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerStroke property of the Phase2
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase2MarkerStroke
        {
            get { return Series.Phase2.MarkerStroke; }
            set
            {
                var oldvalue = Series.Phase2.MarkerStroke;
                Series.Phase2.MarkerStroke = value;
                // Starts as the PhaseColorB color copied in the constructor.
                this.SetAndRaise(SeriesPhase2MarkerStrokeProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerStrokeThickness property of the Phase2
        /// </summary>
        public double SeriesPhase2MarkerStrokeThickness
        {
            get { return Series.Phase2.MarkerStrokeThickness; }
            set
            {
                var oldvalue = Series.Phase2.MarkerStrokeThickness;
                Series.Phase2.MarkerStrokeThickness = value;
                // Outline width of the phase 2 markers only, not of the line between them.
                this.SetAndRaise(SeriesPhase2MarkerStrokeThicknessProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerType property of the Phase2
        /// </summary>
        public OxyPlot.MarkerType SeriesPhase2MarkerType
        {
            get { return Series.Phase2.MarkerType; }
            set
            {
                var oldvalue = Series.Phase2.MarkerType;
                Series.Phase2.MarkerType = value;
                // Starts as Circle from the constructor loop.
                this.SetAndRaise(SeriesPhase2MarkerTypeProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the StrokeThickness property of the Phase2
        /// </summary>
        public double SeriesPhase2StrokeThickness
        {
            get { return Series.Phase2.StrokeThickness; }
            set
            {
                var oldvalue = Series.Phase2.StrokeThickness;
                Series.Phase2.StrokeThickness = value;
                // Starts at 1 from the constructor loop.
                this.SetAndRaise(SeriesPhase2StrokeThicknessProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LabelMargin property of the Phase2
        /// </summary>
        public double SeriesPhase2LabelMargin
        {
            get { return Series.Phase2.LabelMargin; }
            set
            {
                var oldvalue = Series.Phase2.LabelMargin;
                Series.Phase2.LabelMargin = value;
                // Has a visible effect only once SeriesPhase2LabelFormatString is non-null.
                this.SetAndRaise(SeriesPhase2LabelMarginProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LabelFormatString property of the Phase2
        /// </summary>
        public string SeriesPhase2LabelFormatString
        {
            get { return Series.Phase2.LabelFormatString; }
            set
            {
                var oldvalue = Series.Phase2.LabelFormatString;
                Series.Phase2.LabelFormatString = value;
                // A non-null format turns on point labels for phase 2; null turns them off.
                this.SetAndRaise(SeriesPhase2LabelFormatStringProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the BrokenLineThickness property of the Phase2
        /// </summary>
        public double SeriesPhase2BrokenLineThickness
        {
            get { return Series.Phase2.BrokenLineThickness; }
            set
            {
                var oldvalue = Series.Phase2.BrokenLineThickness;
                Series.Phase2.BrokenLineThickness = value;
                // Width of the segments drawn across invalid phase 2 points.
                this.SetAndRaise(SeriesPhase2BrokenLineThicknessProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the BrokenLineStyle property of the Phase2
        /// </summary>
        public OxyPlot.LineStyle SeriesPhase2BrokenLineStyle
        {
            get { return Series.Phase2.BrokenLineStyle; }
            set
            {
                var oldvalue = Series.Phase2.BrokenLineStyle;
                Series.Phase2.BrokenLineStyle = value;
                // Style of the same gap segments.
                this.SetAndRaise(SeriesPhase2BrokenLineStyleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the BrokenLineColor property of the Phase2
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase2BrokenLineColor
        {
            get { return Series.Phase2.BrokenLineColor; }
            set
            {
                var oldvalue = Series.Phase2.BrokenLineColor;
                Series.Phase2.BrokenLineColor = value;
                // Left at its default, no gap segment is drawn for phase 2.
                this.SetAndRaise(SeriesPhase2BrokenLineColorProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the Color property of the Phase2
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase2Color
        {
            get { return Series.Phase2.Color; }
            set
            {
                var oldvalue = Series.Phase2.Color;
                Series.Phase2.Color = value;
                // Starts as the color parsed from PhaseColorB. Changing it leaves
                // SeriesPhase2MarkerStroke untouched.
                this.SetAndRaise(SeriesPhase2ColorProperty, ref oldvalue, value);
            }
        }
        #endregion

        #region Phase3

        /// <summary>
        /// Gets or sets the RenderInLegend property of the Phase3
        /// </summary>
        public bool SeriesPhase3RenderInLegend
        {
            // Getter and setter work on Series.Phase3 only.
            get { return Series.Phase3.RenderInLegend; }
            set
            {
                var oldvalue = Series.Phase3.RenderInLegend;
                Series.Phase3.RenderInLegend = value;
                // Old and new are compared as booleans, so only a real flip raises
                // SeriesPhase3RenderInLegendProperty.
                this.SetAndRaise(SeriesPhase3RenderInLegendProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the Title property of the Phase3
        /// </summary>
        public string SeriesPhase3Title
        {
            get { return Series.Phase3.Title; }
            set
            {
                var oldvalue = Series.Phase3.Title;
                Series.Phase3.Title = value;
                // Strings compare by value: an equal title raises nothing, while a change from
                // null to a title raises.
                this.SetAndRaise(SeriesPhase3TitleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the IsVisible property of the Phase3
        /// </summary>
        public bool SeriesPhase3IsVisible
        {
            get { return Series.Phase3.IsVisible; }
            set
            {
                var oldvalue = Series.Phase3.IsVisible;
                Series.Phase3.IsVisible = value;
                // The series is hidden or shown before listeners are notified, so they read the
                // new state through the getter.
                this.SetAndRaise(SeriesPhase3IsVisibleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the Background property of the Phase3
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase3Background
        {
            get { return Series.Phase3.Background; }
            set
            {
                var oldvalue = Series.Phase3.Background;
                Series.Phase3.Background = value;
                // OxyColor values compare by ARGB, so reassigning the same color raises nothing.
                this.SetAndRaise(SeriesPhase3BackgroundProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the TrackerFormatString property of the Phase3
        /// </summary>
        public string SeriesPhase3TrackerFormatString
        {
            get { return Series.Phase3.TrackerFormatString; }
            set
            {
                var oldvalue = Series.Phase3.TrackerFormatString;
                Series.Phase3.TrackerFormatString = value;
                // Tracker format for phase 3 points only.
                this.SetAndRaise(SeriesPhase3TrackerFormatStringProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the TrackerKey property of the Phase3
        /// </summary>
        public string SeriesPhase3TrackerKey
        {
            get { return Series.Phase3.TrackerKey; }
            set
            {
                var oldvalue = Series.Phase3.TrackerKey;
                Series.Phase3.TrackerKey = value;
                // Per-phase tracker key, stored on the Phase3 series.
                this.SetAndRaise(SeriesPhase3TrackerKeyProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LineJoin property of the Phase3
        /// </summary>
        public OxyPlot.LineJoin SeriesPhase3LineJoin
        {
            get { return Series.Phase3.LineJoin; }
            set
            {
                var oldvalue = Series.Phase3.LineJoin;
                Series.Phase3.LineJoin = value;
                // Line join for the phase 3 curve.
                this.SetAndRaise(SeriesPhase3LineJoinProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LineStyle property of the Phase3
        /// </summary>
        public OxyPlot.LineStyle SeriesPhase3LineStyle
        {
            get { return Series.Phase3.LineStyle; }
            set
            {
                var oldvalue = Series.Phase3.LineStyle;
                Series.Phase3.LineStyle = value;
                // Starts as Solid from the constructor loop.
                this.SetAndRaise(SeriesPhase3LineStyleProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the LineLegendPosition property of the Phase3
        /// </summary>
        public OxyPlot.Series.LineLegendPosition SeriesPhase3LineLegendPosition
        {
            get { return Series.Phase3.LineLegendPosition; }
            set
            {
                var oldvalue = Series.Phase3.LineLegendPosition;
                Series.Phase3.LineLegendPosition = value;
                // Places the phase 3 title beside the line, independent of the legend.
                this.SetAndRaise(SeriesPhase3LineLegendPositionProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerFill property of the Phase3
        /// </summary>
        public OxyPlot.OxyColor SeriesPhase3MarkerFill
        {
            get { return Series.Phase3.MarkerFill; }
            set
            {
                var oldvalue = Series.Phase3.MarkerFill;
                Series.Phase3.MarkerFill = value;
                // Starts at the LineSeries default, since the constructor sets only the marker
                // stroke.
                this.SetAndRaise(SeriesPhase3MarkerFillProperty, ref oldvalue, value);
            }
        }

        /// <summary>
        /// Gets or sets the MarkerResolution property of the Phase3
        /// </summary>
        public int SeriesPhase3MarkerResolution
        {
            get { return Series.Phase3.MarkerResolution; }
            set
            {
                var oldvalue = Series.Phase3.MarkerResolution;
                Series.Phase3.MarkerResolution = value;
                // As with every forwarder here, the series already holds the new value, and the
                // local oldvalue is discarded after SetAndRaise compares it with the new one.
                this.SetAndRaise(SeriesPhase3MarkerResolutionProperty, ref oldvalue, value);
            }
        }
        #endregion
        #endregion
    }
}
