/*
 * Declares an abstract Avalonia control that plots three phases' point sequences with OxyPlot and
 * carries a bindable setting for every styling option of each phase's line and of both axes. Two
 * styled booleans switch the default and custom parallelograms; everything else is a direct
 * property, whose value lives in a backing field or CLR property rather than in Avalonia's value
 * store. A highlight colour is read once from the application resources, with a fixed RGB
 * fallback. Concrete subclasses implement UpdateBounds to shape the four get-only polygon
 * annotations, inner and outer for each parallelogram, which sit beside a get-only vertical axis.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs
{
    using System;
    using System.Collections.Generic;

    using global::Avalonia;
    using global::Avalonia.Controls;
    using global::Avalonia.Media;

    using OxyPlot;
    using OxyPlot.Annotations;
    using OxyPlot.Avalonia;
    using OxyPlot.Axes;
    using OxyPlot.Series;

    public abstract partial class AccuracyParallelogram
        : GraphBase
        , IXYAxisGraph
    {
        #region Constants

        /// <summary>
        /// Being protected and const, the value is available to every subclass, and the compiler
        /// copies the literal into each place it is used. A subclass compiled in another assembly
        /// therefore keeps the old number until it is rebuilt. The literal has a long fractional
        /// part, and as a double it holds the nearest binary value, not the decimal text exactly,
        /// so exact equality tests against computed doubles can miss.
        /// </summary>
        protected const double PHASE_ERROR = 5278.333333333334;

        #endregion // Constants

        #region Private Fields

        /// <summary> Holds the value of the default parallelogram for display. </summary>
        public static readonly StyledProperty<bool> ShowDefaultParallelogramProperty =
            AvaloniaProperty.Register<AccuracyParallelogram, bool>(nameof(ShowDefaultParallelogram), true);

        /// <summary>
        /// Register is passed the default true, so the flag starts true. As a styled property it can
        /// take its value from a local SetValue, a binding or a style setter, and Avalonia applies
        /// the highest-priority source. There is no validate or coerce callback, so any bool is
        /// accepted. This flag is independent of ShowDefaultParallelogramProperty: both, either or
        /// neither parallelogram flag can be true at the same time.
        /// </summary>
        public static readonly StyledProperty<bool> ShowCustomParallelogramProperty =
            AvaloniaProperty.Register<AccuracyParallelogram, bool>(nameof(ShowCustomParallelogram), true);

        /// <summary> Holds the default color of the default parallelogram. </summary>
        private static readonly OxyColor TordeniaOrange = Application.Current.FindResource("ZaldefenAccentColor2") is Color color
            ? OxyColor.FromRgb(color.R, color.G, color.B)
            : OxyColor.FromRgb(251, 109, 52);

        /// <summary> Holds the value of the Phase 1 tension result data for display. </summary>
        public static readonly DirectProperty<AccuracyParallelogram, IEnumerable<DataPoint>> PhaseResults1Property =
            AvaloniaProperty.RegisterDirect<AccuracyParallelogram, IEnumerable<DataPoint>>(nameof(PhaseResults1), p => p.__PhaseResults1, (p,v) => p.PhaseResults1 = v);

        /// <summary> Holds the value of the Phase 2 tension result data for display. </summary>
        public static readonly DirectProperty<AccuracyParallelogram, IEnumerable<DataPoint>> PhaseResults2Property =
            AvaloniaProperty.RegisterDirect<AccuracyParallelogram, IEnumerable<DataPoint>>(nameof(PhaseResults2), p => p.__PhaseResults2, (p,v) => p.PhaseResults2 = v);

        /// <summary> Holds the value of the Phase 3 tension result data for display. </summary>
        public static readonly DirectProperty<AccuracyParallelogram, IEnumerable<DataPoint>> PhaseResults3Property =
            AvaloniaProperty.RegisterDirect<AccuracyParallelogram, IEnumerable<DataPoint>>(nameof(PhaseResults3), p => p.__PhaseResults3, (p,v) => p.PhaseResults3 = v);

        /// <summary>
        /// The field starts null and stays null until PhaseResults1Property is written, so every
        /// reader must handle having no data. ClearValue on a direct property writes the
        /// registration's unset value, default(T), which is null here, back through the setter
        /// lambda. Only the reference is stored. A lazy sequence is therefore enumerated again by
        /// every reader, and later edits to a collection it wraps show up on the next enumeration.
        /// </summary>
        private IEnumerable<DataPoint> __PhaseResults1;
        /// <summary>
        /// The field is private, so it is written only by code in this class, including the setter
        /// lambda of PhaseResults2Property, which goes through PhaseResults2 (SetAndRaise). Each phase is stored
        /// separately, so a null phase 2 says nothing about whether phase 1 or phase 3 has data.
        /// </summary>
        private IEnumerable<DataPoint> __PhaseResults2;
        /// <summary>
        /// This is phase 3's store, and it follows the same rules as the other two fields. Because
        /// the three phases are separate fields, replacing all results takes three separate writes.
        /// Code that reads between those writes can see new data for some phases and old data for
        /// others.
        /// </summary>
        private IEnumerable<DataPoint> __PhaseResults3;

        #region Series Properties

        #region Series 1

        /// <summary>
        /// From here on, every phase 1 series setting is a direct property. Avalonia keeps no value
        /// for these; each read or write runs the registered lambda, which calls the CLR property
        /// of the same name on this instance. Logic in that CLR setter therefore also runs for
        /// values that arrive through bindings. No binding mode is passed, so RegisterDirect
        /// defaults to OneWay. A binding that should push this flag back to its source has to
        /// request TwoWay explicitly.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, bool> SeriesPhase1RenderInLegendProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(SeriesPhase1RenderInLegend), p => p.SeriesPhase1RenderInLegend, (p,v) => p.SeriesPhase1RenderInLegend = v);
        /// <summary>
        /// Because the name comes from nameof, the registered name always matches the CLR property.
        /// XAML attributes and binding paths use that name, so renaming the property also renames
        /// the attribute that markup must use. The value is a string with no check at registration,
        /// so null and empty text are both stored as given.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase1TitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase1Title), p => p.SeriesPhase1Title, (p, v) => p.SeriesPhase1Title = v);
        /// <summary>
        /// This per-series flag is a separate property from the control's own Avalonia IsVisible,
        /// and setting one does not change the other. The phase 2 and phase 3 flags are separate
        /// again, so each phase's visibility is kept on its own.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, bool> SeriesPhase1IsVisibleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(SeriesPhase1IsVisible), p => p.SeriesPhase1IsVisible, (p,v) => p.SeriesPhase1IsVisible = v);
        /// <summary>
        /// The type is OxyColor, not an Avalonia Color or brush. XAML or bindings must therefore
        /// supply an OxyColor value; an Avalonia Color taken from resources has to be converted
        /// first, for example with OxyColor.FromRgb on its R, G and B channels.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase1BackgroundProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase1Background), p => p.SeriesPhase1Background, (p,v) => p.SeriesPhase1Background = v);
        /// <summary>
        /// The format string is stored as plain text and is not parsed when it is set. Any
        /// placeholder error only appears where the string is later used for formatting, not at
        /// assignment.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase1TrackerFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase1TrackerFormatString), p => p.SeriesPhase1TrackerFormatString, (p,v) => p.SeriesPhase1TrackerFormatString = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase1TrackerKeyProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase1TrackerKey), p => p.SeriesPhase1TrackerKey, (p,v) => p.SeriesPhase1TrackerKey = v);
        /// <summary>
        /// The type is written as OxyPlot.LineJoin, which leaves no doubt about the type next to
        /// the Avalonia.Media import. In XAML, the attribute text is parsed as an enum member name,
        /// so it must name a member of OxyPlot.LineJoin.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineJoin> SeriesPhase1LineJoinProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineJoin>(nameof(SeriesPhase1LineJoin), p => p.SeriesPhase1LineJoin, (p,v) => p.SeriesPhase1LineJoin = v);
        /// <summary>
        /// This property and SeriesPhase1BrokenLineStyle both take an OxyPlot.LineStyle, but they
        /// are separate values. Changing the main line style does not carry over to the broken-line
        /// style, and the reverse is also true.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> SeriesPhase1LineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(SeriesPhase1LineStyle), p => p.SeriesPhase1LineStyle, (p,v) => p.SeriesPhase1LineStyle = v);
        /// <summary>
        /// The enum is written with its full namespace, OxyPlot.Series.LineLegendPosition, even
        /// though OxyPlot.Series is imported. As with the other enum settings, XAML text must match
        /// one of its member names exactly.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.Series.LineLegendPosition> SeriesPhase1LineLegendPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.Series.LineLegendPosition>(nameof(SeriesPhase1LineLegendPosition), p => p.SeriesPhase1LineLegendPosition, (p,v) => p.SeriesPhase1LineLegendPosition = v);
        /// <summary>
        /// The marker settings are fill, resolution, size, stroke, stroke thickness and type. Each
        /// is an independent value, and nothing here derives one from another, so a fill colour set
        /// without a marker type is simply stored.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase1MarkerFillProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase1MarkerFill), p => p.SeriesPhase1MarkerFill, (p,v) => p.SeriesPhase1MarkerFill = v);
        /// <summary>
        /// This is the only int among the series settings. A XAML value with a fractional part,
        /// such as 2.5, fails to convert to int rather than being rounded to 2 or 3.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, int> SeriesPhase1MarkerResolutionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, int>(nameof(SeriesPhase1MarkerResolution), p => p.SeriesPhase1MarkerResolution, (p,v) => p.SeriesPhase1MarkerResolution = v);
        /// <summary>
        /// Marker size is a double with no range check at registration. Zero, negative and NaN
        /// values are all passed through the setter unchanged.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase1MarkerSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase1MarkerSize), p => p.SeriesPhase1MarkerSize, (p,v) => p.SeriesPhase1MarkerSize = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase1MarkerStrokeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase1MarkerStroke), p => p.SeriesPhase1MarkerStroke, (p,v) => p.SeriesPhase1MarkerStroke = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase1MarkerStrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase1MarkerStrokeThickness), p => p.SeriesPhase1MarkerStrokeThickness, (p,v) => p.SeriesPhase1MarkerStrokeThickness = v);
        /// <summary>
        /// The marker shape is a separate OxyPlot.MarkerType value. Setting it does not touch the
        /// size, fill or stroke settings above, so each of those keeps whatever value it already
        /// had.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.MarkerType> SeriesPhase1MarkerTypeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.MarkerType>(nameof(SeriesPhase1MarkerType), p => p.SeriesPhase1MarkerType, (p,v) => p.SeriesPhase1MarkerType = v);
        /// <summary>
        /// The main stroke thickness is independent of the marker stroke thickness and of
        /// SeriesPhase1BrokenLineThickness. Three separate doubles hold the three widths, with no
        /// range check on any of them.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase1StrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase1StrokeThickness), p => p.SeriesPhase1StrokeThickness, (p,v) => p.SeriesPhase1StrokeThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase1LabelMarginProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase1LabelMargin), p => p.SeriesPhase1LabelMargin, (p,v) => p.SeriesPhase1LabelMargin = v);
        /// <summary>
        /// The label format string is stored unparsed, like the tracker format. A malformed pattern
        /// is only caught where the label text is later produced, not when the value is set.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase1LabelFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase1LabelFormatString), p => p.SeriesPhase1LabelFormatString, (p,v) => p.SeriesPhase1LabelFormatString = v);
        /// <summary>
        /// The broken-line group is thickness, style and colour. It has its own values, kept apart
        /// from StrokeThickness, LineStyle and SeriesPhase1Color, so styling the main line leaves
        /// the broken-line appearance as it was.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase1BrokenLineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase1BrokenLineThickness), p => p.SeriesPhase1BrokenLineThickness, (p,v) => p.SeriesPhase1BrokenLineThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> SeriesPhase1BrokenLineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(SeriesPhase1BrokenLineStyle), p => p.SeriesPhase1BrokenLineStyle, (p,v) => p.SeriesPhase1BrokenLineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase1BrokenLineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase1BrokenLineColor), p => p.SeriesPhase1BrokenLineColor, (p,v) => p.SeriesPhase1BrokenLineColor = v);
        /// <summary>
        /// The colour is registered last in the group, but the order of these static field
        /// initializers only sets the order of registration when the type is first used. No
        /// registration depends on another, so moving this line does not change how any value is
        /// read or written.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase1ColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase1Color), p => p.SeriesPhase1Color, (p, v) => p.SeriesPhase1Color = v);

        #endregion // Series 1

        #region Series 2.

        /// <summary>
        /// The phase 2 block repeats the phase 1 list one for one, with Phase2 in every name. Each
        /// phase has its own registrations, so a setting added for one phase leaves the other two
        /// phases without it.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, bool> SeriesPhase2RenderInLegendProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(SeriesPhase2RenderInLegend), p => p.SeriesPhase2RenderInLegend, (p,v) => p.SeriesPhase2RenderInLegend = v);
        /// <summary>
        /// The phase 2 title is kept apart from the phase 1 and phase 3 titles. Two phases may
        /// carry the same text; nothing here checks that titles differ.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase2TitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase2Title), p => p.SeriesPhase2Title, (p,v) => p.SeriesPhase2Title = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> SeriesPhase2IsVisibleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(SeriesPhase2IsVisible), p => p.SeriesPhase2IsVisible, (p,v) => p.SeriesPhase2IsVisible = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase2BackgroundProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase2Background), p => p.SeriesPhase2Background, (p,v) => p.SeriesPhase2Background = v);
        /// <summary>
        /// Each phase has its own tracker format. A change to phase 2's string leaves the other
        /// phases' strings exactly as they were.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase2TrackerFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase2TrackerFormatString), p => p.SeriesPhase2TrackerFormatString, (p,v) => p.SeriesPhase2TrackerFormatString = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase2TrackerKeyProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase2TrackerKey), p => p.SeriesPhase2TrackerKey, (p,v) => p.SeriesPhase2TrackerKey = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineJoin> SeriesPhase2LineJoinProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineJoin>(nameof(SeriesPhase2LineJoin), p => p.SeriesPhase2LineJoin, (p,v) => p.SeriesPhase2LineJoin = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> SeriesPhase2LineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(SeriesPhase2LineStyle), p => p.SeriesPhase2LineStyle, (p,v) => p.SeriesPhase2LineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.Series.LineLegendPosition> SeriesPhase2LineLegendPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.Series.LineLegendPosition>(nameof(SeriesPhase2LineLegendPosition), p => p.SeriesPhase2LineLegendPosition, (p,v) => p.SeriesPhase2LineLegendPosition = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase2MarkerFillProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase2MarkerFill), p => p.SeriesPhase2MarkerFill, (p,v) => p.SeriesPhase2MarkerFill = v);
        /// <summary>
        /// As with phase 1, the marker resolution is an int, so XAML text for it must be a whole
        /// number or conversion fails.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, int> SeriesPhase2MarkerResolutionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, int>(nameof(SeriesPhase2MarkerResolution), p => p.SeriesPhase2MarkerResolution, (p,v) => p.SeriesPhase2MarkerResolution = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase2MarkerSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase2MarkerSize), p => p.SeriesPhase2MarkerSize, (p,v) => p.SeriesPhase2MarkerSize = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase2MarkerStrokeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase2MarkerStroke), p => p.SeriesPhase2MarkerStroke, (p,v) => p.SeriesPhase2MarkerStroke = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase2MarkerStrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase2MarkerStrokeThickness), p => p.SeriesPhase2MarkerStrokeThickness, (p,v) => p.SeriesPhase2MarkerStrokeThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.MarkerType> SeriesPhase2MarkerTypeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.MarkerType>(nameof(SeriesPhase2MarkerType), p => p.SeriesPhase2MarkerType, (p,v) => p.SeriesPhase2MarkerType = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase2StrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase2StrokeThickness), p => p.SeriesPhase2StrokeThickness, (p,v) => p.SeriesPhase2StrokeThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase2LabelMarginProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase2LabelMargin), p => p.SeriesPhase2LabelMargin, (p,v) => p.SeriesPhase2LabelMargin = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase2LabelFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase2LabelFormatString), p => p.SeriesPhase2LabelFormatString, (p,v) => p.SeriesPhase2LabelFormatString = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase2BrokenLineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase2BrokenLineThickness), p => p.SeriesPhase2BrokenLineThickness, (p,v) => p.SeriesPhase2BrokenLineThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> SeriesPhase2BrokenLineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(SeriesPhase2BrokenLineStyle), p => p.SeriesPhase2BrokenLineStyle, (p,v) => p.SeriesPhase2BrokenLineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase2BrokenLineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase2BrokenLineColor), p => p.SeriesPhase2BrokenLineColor, (p,v) => p.SeriesPhase2BrokenLineColor = v);
        /// <summary>
        /// The phase 2 colour is independent of phase 1's. If no value is given, this setting does
        /// not pick a distinct colour per phase by itself.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase2ColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase2Color), p => p.SeriesPhase2Color, (p, v) => p.SeriesPhase2Color = v);

        #endregion // Series 2

        #region Series 3

        /// <summary>
        /// The phase 3 block is the third copy of the same list. With three copies in this file, a
        /// change of type or name has to be made in the phase 1, phase 2 and phase 3 blocks alike
        /// to keep the phases consistent.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, bool> SeriesPhase3RenderInLegendProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(SeriesPhase3RenderInLegend), p => p.SeriesPhase3RenderInLegend, (p,v) => p.SeriesPhase3RenderInLegend = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase3TitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase3Title), p => p.SeriesPhase3Title, (p,v) => p.SeriesPhase3Title = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> SeriesPhase3IsVisibleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(SeriesPhase3IsVisible), p => p.SeriesPhase3IsVisible, (p,v) => p.SeriesPhase3IsVisible = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase3BackgroundProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase3Background), p => p.SeriesPhase3Background, (p,v) => p.SeriesPhase3Background = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase3TrackerFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase3TrackerFormatString), p => p.SeriesPhase3TrackerFormatString, (p,v) => p.SeriesPhase3TrackerFormatString = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase3TrackerKeyProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase3TrackerKey), p => p.SeriesPhase3TrackerKey, (p,v) => p.SeriesPhase3TrackerKey = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineJoin> SeriesPhase3LineJoinProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineJoin>(nameof(SeriesPhase3LineJoin), p => p.SeriesPhase3LineJoin, (p,v) => p.SeriesPhase3LineJoin = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> SeriesPhase3LineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(SeriesPhase3LineStyle), p => p.SeriesPhase3LineStyle, (p,v) => p.SeriesPhase3LineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.Series.LineLegendPosition> SeriesPhase3LineLegendPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.Series.LineLegendPosition>(nameof(SeriesPhase3LineLegendPosition), p => p.SeriesPhase3LineLegendPosition, (p,v) => p.SeriesPhase3LineLegendPosition = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase3MarkerFillProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase3MarkerFill), p => p.SeriesPhase3MarkerFill, (p,v) => p.SeriesPhase3MarkerFill = v);
        /// <summary>
        /// Phase 3's marker resolution follows the same int rule as the other phases: a fractional
        /// value in XAML fails to convert instead of being rounded.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, int> SeriesPhase3MarkerResolutionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, int>(nameof(SeriesPhase3MarkerResolution), p => p.SeriesPhase3MarkerResolution, (p,v) => p.SeriesPhase3MarkerResolution = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase3MarkerSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase3MarkerSize), p => p.SeriesPhase3MarkerSize, (p,v) => p.SeriesPhase3MarkerSize = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase3MarkerStrokeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase3MarkerStroke), p => p.SeriesPhase3MarkerStroke, (p,v) => p.SeriesPhase3MarkerStroke = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase3MarkerStrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase3MarkerStrokeThickness), p => p.SeriesPhase3MarkerStrokeThickness, (p,v) => p.SeriesPhase3MarkerStrokeThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.MarkerType> SeriesPhase3MarkerTypeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.MarkerType>(nameof(SeriesPhase3MarkerType), p => p.SeriesPhase3MarkerType, (p,v) => p.SeriesPhase3MarkerType = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase3StrokeThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase3StrokeThickness), p => p.SeriesPhase3StrokeThickness, (p,v) => p.SeriesPhase3StrokeThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase3LabelMarginProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase3LabelMargin), p => p.SeriesPhase3LabelMargin, (p,v) => p.SeriesPhase3LabelMargin = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> SeriesPhase3LabelFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(SeriesPhase3LabelFormatString), p => p.SeriesPhase3LabelFormatString, (p,v) => p.SeriesPhase3LabelFormatString = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> SeriesPhase3BrokenLineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(SeriesPhase3BrokenLineThickness), p => p.SeriesPhase3BrokenLineThickness, (p,v) => p.SeriesPhase3BrokenLineThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> SeriesPhase3BrokenLineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(SeriesPhase3BrokenLineStyle), p => p.SeriesPhase3BrokenLineStyle, (p,v) => p.SeriesPhase3BrokenLineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase3BrokenLineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase3BrokenLineColor), p => p.SeriesPhase3BrokenLineColor, (p,v) => p.SeriesPhase3BrokenLineColor = v);
        /// <summary>
        /// The phase 3 colour closes the series settings. Like every entry above it, it is routed
        /// through the same-named CLR property, and bindings to it default to OneWay.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> SeriesPhase3ColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(SeriesPhase3Color), p => p.SeriesPhase3Color, (p, v) => p.SeriesPhase3Color = v);

        #endregion // Series 3

        #region Horizontal Axis

        /// <summary>
        /// There are sixty-one horizontal axis settings, and the vertical block below repeats the
        /// same list with a Vertical prefix. No registration links a horizontal setting to its
        /// vertical twin, so changing one axis never changes the other.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMinimumMinorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMinimumMinorStep), p => p.HorizontalAxisMinimumMinorStep, (p,v) => p.HorizontalAxisMinimumMinorStep = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMinimumMajorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMinimumMajorStep), p => p.HorizontalAxisMinimumMajorStep, (p,v) => p.HorizontalAxisMinimumMajorStep = v);
        /// <summary>
        /// The minimum and the maximum are independent doubles with no cross-check at registration.
        /// For example, a minimum of 10 with a maximum of 5 is stored as given, and each value
        /// passes through its own setter on its own.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMinimumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMinimum), p => p.HorizontalAxisMinimum, (p,v) => p.HorizontalAxisMinimum = v);
        /// <summary>
        /// The maximum range and the minimum range further down are two more independent doubles. A
        /// maximum range smaller than the minimum range is accepted here without complaint.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMaximumRangeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMaximumRange), p => p.HorizontalAxisMaximumRange, (p,v) => p.HorizontalAxisMaximumRange = v);
        /// <summary>
        /// The maximum padding is a double with no range check. It is separate from
        /// HorizontalAxisMinimumPadding, so the padding at each end of the axis is set on its own.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMaximumPaddingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMaximumPadding), p => p.HorizontalAxisMaximumPadding, (p,v) => p.HorizontalAxisMaximumPadding = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMaximumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMaximum), p => p.HorizontalAxisMaximum, (p,v) => p.HorizontalAxisMaximum = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMajorTickSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMajorTickSize), p => p.HorizontalAxisMajorTickSize, (p,v) => p.HorizontalAxisMajorTickSize = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMajorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMajorStep), p => p.HorizontalAxisMajorStep, (p,v) => p.HorizontalAxisMajorStep = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMajorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMajorGridlineThickness), p => p.HorizontalAxisMajorGridlineThickness, (p,v) => p.HorizontalAxisMajorGridlineThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> HorizontalAxisMajorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(HorizontalAxisMajorGridlineStyle), p => p.HorizontalAxisMajorGridlineStyle, (p,v) => p.HorizontalAxisMajorGridlineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> HorizontalAxisMajorGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(HorizontalAxisMajorGridlineColor), p => p.HorizontalAxisMajorGridlineColor, (p,v) => p.HorizontalAxisMajorGridlineColor = v);
        /// <summary>
        /// OxyPlot.Axes.AxisLayer is written with its namespace, and XAML values must name one of
        /// its members. The vertical axis has its own layer setting, so the two axes can use
        /// different layers.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.Axes.AxisLayer> HorizontalAxisLayerProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.Axes.AxisLayer>(nameof(HorizontalAxisLayer), p => p.HorizontalAxisLayer, (p,v) => p.HorizontalAxisLayer = v);
        /// <summary>
        /// The key is a string stored as given, including null or empty text. The vertical axis has
        /// a separate key, and nothing here makes the two keys differ.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, string> HorizontalAxisKeyProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(HorizontalAxisKey), p => p.HorizontalAxisKey, (p,v) => p.HorizontalAxisKey = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMinimumPaddingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMinimumPadding), p => p.HorizontalAxisMinimumPadding, (p,v) => p.HorizontalAxisMinimumPadding = v);
        /// <summary>
        /// Zoom and pan are two separate bools, so either one can be on while the other is off. The
        /// vertical axis carries its own pair of flags.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, bool> HorizontalAxisIsZoomEnabledProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(HorizontalAxisIsZoomEnabled), p => p.HorizontalAxisIsZoomEnabled, (p,v) => p.HorizontalAxisIsZoomEnabled = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> HorizontalAxisIsPanEnabledProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(HorizontalAxisIsPanEnabled), p => p.HorizontalAxisIsPanEnabled, (p,v) => p.HorizontalAxisIsPanEnabled = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> HorizontalAxisIsAxisVisibleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(HorizontalAxisIsAxisVisible), p => p.HorizontalAxisIsAxisVisible, (p,v) => p.HorizontalAxisIsAxisVisible = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisIntervalLengthProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisIntervalLength), p => p.HorizontalAxisIntervalLength, (p,v) => p.HorizontalAxisIntervalLength = v);
        /// <summary>
        /// The filter minimum, filter maximum and filter function are three unrelated settings. A
        /// minimum above the maximum is stored without any check.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisFilterMinValueProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisFilterMinValue), p => p.HorizontalAxisFilterMinValue, (p,v) => p.HorizontalAxisFilterMinValue = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisFilterMaxValueProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisFilterMaxValue), p => p.HorizontalAxisFilterMaxValue, (p,v) => p.HorizontalAxisFilterMaxValue = v);
        /// <summary>
        /// The value is a delegate that takes a double and returns a bool. XAML text cannot express
        /// it, so it has to come from code or a binding, and its unset value is null.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, Func<double, bool>> HorizontalAxisFilterFunctionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, Func<double, bool>>(nameof(HorizontalAxisFilterFunction), p => p.HorizontalAxisFilterFunction, (p,v) => p.HorizontalAxisFilterFunction = v);
        /// <summary>
        /// Only the array reference is stored. Editing elements of an array already assigned does
        /// not run the setter, so assign a new array to have the change pass through the property.
        /// Null is the unset value.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double[]> HorizontalAxisExtraGridlinesProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double[]>(nameof(HorizontalAxisExtraGridlines), p => p.HorizontalAxisExtraGridlines, (p,v) => p.HorizontalAxisExtraGridlines = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisExtraGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisExtraGridlineThickness), p => p.HorizontalAxisExtraGridlineThickness, (p,v) => p.HorizontalAxisExtraGridlineThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> HorizontalAxisExtraGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(HorizontalAxisExtraGridlineStyle), p => p.HorizontalAxisExtraGridlineStyle, (p,v) => p.HorizontalAxisExtraGridlineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMinimumRangeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMinimumRange), p => p.HorizontalAxisMinimumRange, (p,v) => p.HorizontalAxisMinimumRange = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> HorizontalAxisMinorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(HorizontalAxisMinorGridlineStyle), p => p.HorizontalAxisMinorGridlineStyle, (p,v) => p.HorizontalAxisMinorGridlineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> HorizontalAxisExtraGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(HorizontalAxisExtraGridlineColor), p => p.HorizontalAxisExtraGridlineColor, (p,v) => p.HorizontalAxisExtraGridlineColor = v);
        /// <summary>
        /// This bool is independent of HorizontalAxisStringFormat. Both values are stored side by
        /// side, and nothing at registration decides between them.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, bool> HorizontalAxisUseSuperExponentialFormatProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(HorizontalAxisUseSuperExponentialFormat), p => p.HorizontalAxisUseSuperExponentialFormat, (p,v) => p.HorizontalAxisUseSuperExponentialFormat = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> HorizontalAxisUnitProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(HorizontalAxisUnit), p => p.HorizontalAxisUnit, (p,v) => p.HorizontalAxisUnit = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisTitlePositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisTitlePosition), p => p.HorizontalAxisTitlePosition, (p,v) => p.HorizontalAxisTitlePosition = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> HorizontalAxisTitleFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(HorizontalAxisTitleFormatString), p => p.HorizontalAxisTitleFormatString, (p,v) => p.HorizontalAxisTitleFormatString = v);
        /// <summary>
        /// The font weight is typed as a double, matching OxyPlot's numeric font weights, not
        /// Avalonia's FontWeight. XAML must therefore give a number, not a weight name.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisTitleFontWeightProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisTitleFontWeight), p => p.HorizontalAxisTitleFontWeight, (p,v) => p.HorizontalAxisTitleFontWeight = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisTitleFontSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisTitleFontSize), p => p.HorizontalAxisTitleFontSize, (p,v) => p.HorizontalAxisTitleFontSize = v);
        /// <summary>
        /// The font is a family name held as a plain string. The name is not resolved or checked
        /// when it is set.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, string> HorizontalAxisTitleFontProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(HorizontalAxisTitleFont), p => p.HorizontalAxisTitleFont, (p,v) => p.HorizontalAxisTitleFont = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> HorizontalAxisTitleColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(HorizontalAxisTitleColor), p => p.HorizontalAxisTitleColor, (p,v) => p.HorizontalAxisTitleColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisTitleClippingLengthProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisTitleClippingLength), p => p.HorizontalAxisTitleClippingLength, (p,v) => p.HorizontalAxisTitleClippingLength = v);
        /// <summary>
        /// The title text and its format, font, size, weight, colour, position and clipping
        /// settings are all separate values. Setting the title alone leaves each of the others as
        /// it was.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, string> HorizontalAxisTitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(HorizontalAxisTitle), p => p.HorizontalAxisTitle, (p,v) => p.HorizontalAxisTitle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> HorizontalAxisTicklineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(HorizontalAxisTicklineColor), p => p.HorizontalAxisTicklineColor, (p,v) => p.HorizontalAxisTicklineColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> HorizontalAxisMinorGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(HorizontalAxisMinorGridlineColor), p => p.HorizontalAxisMinorGridlineColor, (p,v) => p.HorizontalAxisMinorGridlineColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.Axes.TickStyle> HorizontalAxisTickStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.Axes.TickStyle>(nameof(HorizontalAxisTickStyle), p => p.HorizontalAxisTickStyle, (p,v) => p.HorizontalAxisTickStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisStartPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisStartPosition), p => p.HorizontalAxisStartPosition, (p,v) => p.HorizontalAxisStartPosition = v);
        /// <summary>
        /// The position tier is an int, so fractional XAML text fails to convert. The vertical axis
        /// has its own tier.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, int> HorizontalAxisPositionTierProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, int>(nameof(HorizontalAxisPositionTier), p => p.HorizontalAxisPositionTier, (p,v) => p.HorizontalAxisPositionTier = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> HorizontalAxisPositionAtZeroCrossingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(HorizontalAxisPositionAtZeroCrossing), p => p.HorizontalAxisPositionAtZeroCrossing, (p,v) => p.HorizontalAxisPositionAtZeroCrossing = v);
        /// <summary>
        /// The value is an OxyPlot AxisPosition. The registration does not restrict it to
        /// horizontal positions, so any member of the enum is accepted for this axis.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.Axes.AxisPosition> HorizontalAxisPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.Axes.AxisPosition>(nameof(HorizontalAxisPosition), p => p.HorizontalAxisPosition, (p,v) => p.HorizontalAxisPosition = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMinorTickSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMinorTickSize), p => p.HorizontalAxisMinorTickSize, (p,v) => p.HorizontalAxisMinorTickSize = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> HorizontalAxisMinorTicklineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(HorizontalAxisMinorTicklineColor), p => p.HorizontalAxisMinorTicklineColor, (p,v) => p.HorizontalAxisMinorTicklineColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMinorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMinorStep), p => p.HorizontalAxisMinorStep, (p,v) => p.HorizontalAxisMinorStep = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisMinorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisMinorGridlineThickness), p => p.HorizontalAxisMinorGridlineThickness, (p,v) => p.HorizontalAxisMinorGridlineThickness = v);
        /// <summary>
        /// The label format string is stored unparsed. Any fault in the pattern only shows where
        /// tick labels are later formatted.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, string> HorizontalAxisStringFormatProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(HorizontalAxisStringFormat), p => p.HorizontalAxisStringFormat, (p,v) => p.HorizontalAxisStringFormat = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisEndPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisEndPosition), p => p.HorizontalAxisEndPosition, (p,v) => p.HorizontalAxisEndPosition = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> HorizontalAxisCropGridlinesProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(HorizontalAxisCropGridlines), p => p.HorizontalAxisCropGridlines, (p,v) => p.HorizontalAxisCropGridlines = v);
        /// <summary>
        /// The absolute maximum and minimum are separate from HorizontalAxisMaximum and
        /// HorizontalAxisMinimum. These are four independent doubles, and no ordering among them is
        /// enforced here.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisAbsoluteMaximumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisAbsoluteMaximum), p => p.HorizontalAxisAbsoluteMaximum, (p,v) => p.HorizontalAxisAbsoluteMaximum = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisAbsoluteMinimumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisAbsoluteMinimum), p => p.HorizontalAxisAbsoluteMinimum, (p,v) => p.HorizontalAxisAbsoluteMinimum = v);
        /// <summary>
        /// The angle is a double with no range check. Large or negative values are stored exactly
        /// as given, without being wrapped to a range.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisAngleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisAngle), p => p.HorizontalAxisAngle, (p,v) => p.HorizontalAxisAngle = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisAxisTitleDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisAxisTitleDistance), p => p.HorizontalAxisAxisTitleDistance, (p,v) => p.HorizontalAxisAxisTitleDistance = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisAxisDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisAxisDistance), p => p.HorizontalAxisAxisDistance, (p,v) => p.HorizontalAxisAxisDistance = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> HorizontalAxisAxislineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(HorizontalAxisAxislineColor), p => p.HorizontalAxisAxislineColor, (p,v) => p.HorizontalAxisAxislineColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> HorizontalAxisAxislineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(HorizontalAxisAxislineStyle), p => p.HorizontalAxisAxislineStyle, (p,v) => p.HorizontalAxisAxislineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisAxislineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisAxislineThickness), p => p.HorizontalAxisAxislineThickness, (p,v) => p.HorizontalAxisAxislineThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> HorizontalAxisClipTitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(HorizontalAxisClipTitle), p => p.HorizontalAxisClipTitle, (p,v) => p.HorizontalAxisClipTitle = v);
        /// <summary>
        /// This is the last horizontal axis setting. It mirrors VerticalAxisAxisTickToLabelDistance
        /// at the end of the next block, and the two are set independently of each other.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> HorizontalAxisAxisTickToLabelDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(HorizontalAxisAxisTickToLabelDistance), p => p.HorizontalAxisAxisTickToLabelDistance, (p,v) => p.HorizontalAxisAxisTickToLabelDistance = v);

        #endregion // Horizontal Axis

        #region Vertical Axis

        /// <summary>
        /// The vertical block starts here with the same sixty-one settings, in the same order as
        /// the horizontal block. Keeping the order the same makes it easy to compare the two lists
        /// line by line.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMinimumMinorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMinimumMinorStep), p => p.VerticalAxisMinimumMinorStep, (p,v) => p.VerticalAxisMinimumMinorStep = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMinimumMajorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMinimumMajorStep), p => p.VerticalAxisMinimumMajorStep, (p,v) => p.VerticalAxisMinimumMajorStep = v);
        /// <summary>
        /// As on the horizontal axis, the vertical minimum and maximum are not checked against each
        /// other. A minimum above the maximum is stored without complaint.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMinimumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMinimum), p => p.VerticalAxisMinimum, (p,v) => p.VerticalAxisMinimum = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMaximumRangeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMaximumRange), p => p.VerticalAxisMaximumRange, (p,v) => p.VerticalAxisMaximumRange = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMaximumPaddingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMaximumPadding), p => p.VerticalAxisMaximumPadding, (p,v) => p.VerticalAxisMaximumPadding = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMaximumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMaximum), p => p.VerticalAxisMaximum, (p,v) => p.VerticalAxisMaximum = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMajorTickSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMajorTickSize), p => p.VerticalAxisMajorTickSize, (p,v) => p.VerticalAxisMajorTickSize = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMajorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMajorStep), p => p.VerticalAxisMajorStep, (p,v) => p.VerticalAxisMajorStep = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMajorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMajorGridlineThickness), p => p.VerticalAxisMajorGridlineThickness, (p,v) => p.VerticalAxisMajorGridlineThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> VerticalAxisMajorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(VerticalAxisMajorGridlineStyle), p => p.VerticalAxisMajorGridlineStyle, (p,v) => p.VerticalAxisMajorGridlineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> VerticalAxisMajorGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(VerticalAxisMajorGridlineColor), p => p.VerticalAxisMajorGridlineColor, (p,v) => p.VerticalAxisMajorGridlineColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.Axes.AxisLayer> VerticalAxisLayerProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.Axes.AxisLayer>(nameof(VerticalAxisLayer), p => p.VerticalAxisLayer, (p,v) => p.VerticalAxisLayer = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> VerticalAxisKeyProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(VerticalAxisKey), p => p.VerticalAxisKey, (p,v) => p.VerticalAxisKey = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMinimumPaddingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMinimumPadding), p => p.VerticalAxisMinimumPadding, (p,v) => p.VerticalAxisMinimumPadding = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> VerticalAxisIsZoomEnabledProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(VerticalAxisIsZoomEnabled), p => p.VerticalAxisIsZoomEnabled, (p,v) => p.VerticalAxisIsZoomEnabled = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> VerticalAxisIsPanEnabledProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(VerticalAxisIsPanEnabled), p => p.VerticalAxisIsPanEnabled, (p,v) => p.VerticalAxisIsPanEnabled = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> VerticalAxisIsAxisVisibleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(VerticalAxisIsAxisVisible), p => p.VerticalAxisIsAxisVisible, (p,v) => p.VerticalAxisIsAxisVisible = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisIntervalLengthProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisIntervalLength), p => p.VerticalAxisIntervalLength, (p,v) => p.VerticalAxisIntervalLength = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisFilterMinValueProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisFilterMinValue), p => p.VerticalAxisFilterMinValue, (p,v) => p.VerticalAxisFilterMinValue = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisFilterMaxValueProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisFilterMaxValue), p => p.VerticalAxisFilterMaxValue, (p,v) => p.VerticalAxisFilterMaxValue = v);
        /// <summary>
        /// The vertical filter function is a separate delegate from the horizontal one. Assigning a
        /// function to one axis leaves the other axis's function null until it is set too.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, Func<double, bool>> VerticalAxisFilterFunctionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, Func<double, bool>>(nameof(VerticalAxisFilterFunction), p => p.VerticalAxisFilterFunction, (p,v) => p.VerticalAxisFilterFunction = v);
        /// <summary>
        /// The vertical extra gridlines are an array reference of their own, so sharing one array
        /// instance between both axes makes in-place edits visible to both.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double[]> VerticalAxisExtraGridlinesProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double[]>(nameof(VerticalAxisExtraGridlines), p => p.VerticalAxisExtraGridlines, (p,v) => p.VerticalAxisExtraGridlines = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisExtraGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisExtraGridlineThickness), p => p.VerticalAxisExtraGridlineThickness, (p,v) => p.VerticalAxisExtraGridlineThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> VerticalAxisExtraGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(VerticalAxisExtraGridlineStyle), p => p.VerticalAxisExtraGridlineStyle, (p,v) => p.VerticalAxisExtraGridlineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMinimumRangeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMinimumRange), p => p.VerticalAxisMinimumRange, (p,v) => p.VerticalAxisMinimumRange = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> VerticalAxisMinorGridlineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(VerticalAxisMinorGridlineStyle), p => p.VerticalAxisMinorGridlineStyle, (p,v) => p.VerticalAxisMinorGridlineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> VerticalAxisExtraGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(VerticalAxisExtraGridlineColor), p => p.VerticalAxisExtraGridlineColor, (p,v) => p.VerticalAxisExtraGridlineColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> VerticalAxisUseSuperExponentialFormatProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(VerticalAxisUseSuperExponentialFormat), p => p.VerticalAxisUseSuperExponentialFormat, (p,v) => p.VerticalAxisUseSuperExponentialFormat = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> VerticalAxisUnitProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(VerticalAxisUnit), p => p.VerticalAxisUnit, (p,v) => p.VerticalAxisUnit = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisTitlePositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisTitlePosition), p => p.VerticalAxisTitlePosition, (p,v) => p.VerticalAxisTitlePosition = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> VerticalAxisTitleFormatStringProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(VerticalAxisTitleFormatString), p => p.VerticalAxisTitleFormatString, (p,v) => p.VerticalAxisTitleFormatString = v);
        /// <summary>
        /// The vertical title font weight is also a numeric double. XAML must give a number rather
        /// than a weight name.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisTitleFontWeightProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisTitleFontWeight), p => p.VerticalAxisTitleFontWeight, (p,v) => p.VerticalAxisTitleFontWeight = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisTitleFontSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisTitleFontSize), p => p.VerticalAxisTitleFontSize, (p,v) => p.VerticalAxisTitleFontSize = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> VerticalAxisTitleFontProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(VerticalAxisTitleFont), p => p.VerticalAxisTitleFont, (p,v) => p.VerticalAxisTitleFont = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> VerticalAxisTitleColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(VerticalAxisTitleColor), p => p.VerticalAxisTitleColor, (p,v) => p.VerticalAxisTitleColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisTitleClippingLengthProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisTitleClippingLength), p => p.VerticalAxisTitleClippingLength, (p,v) => p.VerticalAxisTitleClippingLength = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> VerticalAxisTitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(VerticalAxisTitle), p => p.VerticalAxisTitle, (p,v) => p.VerticalAxisTitle = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> VerticalAxisTicklineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(VerticalAxisTicklineColor), p => p.VerticalAxisTicklineColor, (p,v) => p.VerticalAxisTicklineColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> VerticalAxisMinorGridlineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(VerticalAxisMinorGridlineColor), p => p.VerticalAxisMinorGridlineColor, (p,v) => p.VerticalAxisMinorGridlineColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.Axes.TickStyle> VerticalAxisTickStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.Axes.TickStyle>(nameof(VerticalAxisTickStyle), p => p.VerticalAxisTickStyle, (p,v) => p.VerticalAxisTickStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisStartPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisStartPosition), p => p.VerticalAxisStartPosition, (p,v) => p.VerticalAxisStartPosition = v);
        public static readonly DirectProperty<AccuracyParallelogram, int> VerticalAxisPositionTierProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, int>(nameof(VerticalAxisPositionTier), p => p.VerticalAxisPositionTier, (p,v) => p.VerticalAxisPositionTier = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> VerticalAxisPositionAtZeroCrossingProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(VerticalAxisPositionAtZeroCrossing), p => p.VerticalAxisPositionAtZeroCrossing, (p,v) => p.VerticalAxisPositionAtZeroCrossing = v);
        /// <summary>
        /// The vertical position takes any AxisPosition member. Nothing at registration forces it
        /// to a vertical side.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.Axes.AxisPosition> VerticalAxisPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.Axes.AxisPosition>(nameof(VerticalAxisPosition), p => p.VerticalAxisPosition, (p,v) => p.VerticalAxisPosition = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMinorTickSizeProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMinorTickSize), p => p.VerticalAxisMinorTickSize, (p,v) => p.VerticalAxisMinorTickSize = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> VerticalAxisMinorTicklineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(VerticalAxisMinorTicklineColor), p => p.VerticalAxisMinorTicklineColor, (p,v) => p.VerticalAxisMinorTicklineColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMinorStepProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMinorStep), p => p.VerticalAxisMinorStep, (p,v) => p.VerticalAxisMinorStep = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisMinorGridlineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisMinorGridlineThickness), p => p.VerticalAxisMinorGridlineThickness, (p,v) => p.VerticalAxisMinorGridlineThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, string> VerticalAxisStringFormatProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, string>(nameof(VerticalAxisStringFormat), p => p.VerticalAxisStringFormat, (p,v) => p.VerticalAxisStringFormat = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisEndPositionProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisEndPosition), p => p.VerticalAxisEndPosition, (p,v) => p.VerticalAxisEndPosition = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> VerticalAxisCropGridlinesProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(VerticalAxisCropGridlines), p => p.VerticalAxisCropGridlines, (p,v) => p.VerticalAxisCropGridlines = v);
        /// <summary>
        /// The vertical absolute limits are independent of VerticalAxisMinimum and
        /// VerticalAxisMaximum, and no ordering among the four values is enforced here.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisAbsoluteMaximumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisAbsoluteMaximum), p => p.VerticalAxisAbsoluteMaximum, (p,v) => p.VerticalAxisAbsoluteMaximum = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisAbsoluteMinimumProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisAbsoluteMinimum), p => p.VerticalAxisAbsoluteMinimum, (p,v) => p.VerticalAxisAbsoluteMinimum = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisAngleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisAngle), p => p.VerticalAxisAngle, (p,v) => p.VerticalAxisAngle = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisAxisTitleDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisAxisTitleDistance), p => p.VerticalAxisAxisTitleDistance, (p,v) => p.VerticalAxisAxisTitleDistance = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisAxisDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisAxisDistance), p => p.VerticalAxisAxisDistance, (p,v) => p.VerticalAxisAxisDistance = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyColor> VerticalAxisAxislineColorProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyColor>(nameof(VerticalAxisAxislineColor), p => p.VerticalAxisAxislineColor, (p,v) => p.VerticalAxisAxislineColor = v);
        public static readonly DirectProperty<AccuracyParallelogram, OxyPlot.LineStyle> VerticalAxisAxislineStyleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, OxyPlot.LineStyle>(nameof(VerticalAxisAxislineStyle), p => p.VerticalAxisAxislineStyle, (p,v) => p.VerticalAxisAxislineStyle = v);
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisAxislineThicknessProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisAxislineThickness), p => p.VerticalAxisAxislineThickness, (p,v) => p.VerticalAxisAxislineThickness = v);
        public static readonly DirectProperty<AccuracyParallelogram, bool> VerticalAxisClipTitleProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, bool>(nameof(VerticalAxisClipTitle), p => p.VerticalAxisClipTitle, (p,v) => p.VerticalAxisClipTitle = v);
        /// <summary>
        /// This last vertical axis registration closes the block. Like every direct property here,
        /// it uses OneWay as the default binding mode and routes through the same-named CLR
        /// property.
        /// </summary>
        public static readonly DirectProperty<AccuracyParallelogram, double> VerticalAxisAxisTickToLabelDistanceProperty = AvaloniaProperty.RegisterDirect<AccuracyParallelogram, double>(nameof(VerticalAxisAxisTickToLabelDistance), p => p.VerticalAxisAxisTickToLabelDistance, (p,v) => p.VerticalAxisAxisTickToLabelDistance = v);

        #endregion // Vertical Axis

        #endregion // Series Properties

        #endregion // Private Fields

        #region Public Properties

        /// <summary> Gets or sets a value indicating whether to show the default parallelogram. </summary>
        public bool ShowDefaultParallelogram
        {
            // The getter returns the effective value from Avalonia's value store. That value comes
            // from the highest-priority source, such as a local value, a binding or a style
            // setter, and falls back to true.
            get => GetValue(ShowDefaultParallelogramProperty);
            // SetValue with no priority argument stores a local value, which outranks style
            // setters. Bindings and XAML write through the property system directly, not through
            // this wrapper, so logic added to this setter would not run for them.
            set => SetValue(ShowDefaultParallelogramProperty, value);
        }

        /// <summary>
        /// This CLR wrapper over ShowCustomParallelogramProperty works the same way as
        /// ShowDefaultParallelogram. The two flags are read and written independently.
        /// </summary>
        public bool ShowCustomParallelogram
        {
            // The getter returns the effective value. It reads true until a local value, a
            // binding or a style supplies false.
            get => GetValue(ShowCustomParallelogramProperty);
            // The setter stores a local value that overrides any style setter. Any reaction to the
            // change happens through the property-change notification of the property system, not
            // in this accessor.
            set => SetValue(ShowCustomParallelogramProperty, value);
        }

        #endregion // Public Properties

        #region Protected Properties

        /// <summary> Gets the vertical axis of the graph. </summary>
        protected Axis VerticalAxis { get; }

        /// <summary> Gets the inner bound of the default parallelogram. </summary>
        protected PolygonAnnotation InnerBounds { get; }

        /// <summary> Gets the outer bound of the default parallelogram. </summary>
        protected PolygonAnnotation OuterBounds { get; }

        /// <summary> Gets the inner bound of the custom parallelogram. </summary>
        protected PolygonAnnotation CustomInnerBounds { get; }

        /// <summary> Gets the outer bound of the custom parallelogram. </summary>
        protected PolygonAnnotation CustomOuterBounds { get; }

        #endregion // Protected Properties

        #region Protected Methods

        /// <summary> Updates the bounds of the parallelogram. </summary>
        protected abstract void UpdateBounds();

        #endregion // Protected Methods

        /// <summary>
        /// The start-up hook of the AccuracyParallelogram.StaticRegistration.cs copy (not built): new phase data
        /// redraws its line, and either switch recomputes the bounds.
        /// </summary>
        static AccuracyParallelogram()
        {
            InitPhaseChangeHandlers();
            ShowDefaultParallelogramProperty.Changed.AddClassHandler<AccuracyParallelogram>((x, e) => x.UpdateBounds());
            ShowCustomParallelogramProperty.Changed.AddClassHandler<AccuracyParallelogram>((x, e) => x.UpdateBounds());
        }
    }
}
