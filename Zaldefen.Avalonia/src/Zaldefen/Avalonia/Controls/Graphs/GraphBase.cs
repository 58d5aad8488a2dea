/*
 * A reusable Avalonia control that wraps one OxyPlot PlotModel and exposes many of its
 * presentation settings as Avalonia direct properties, so XAML, styles and bindings can configure
 * the chart. The model is created in the constructor and kept for the control's lifetime. With the
 * default template, the constructor loads the XAML and hands the model to the PlotView named
 * "PlotView". Each property reads and writes the model directly and keeps no copy of its own, so
 * the model is the single place the values live. RefreshView and the reset command trigger a
 * redraw after axes or data change.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Metadata;
using CommunityToolkit.Mvvm.Input;
using OxyPlot;
using OxyPlot.Avalonia;
using System.Windows.Input;
using Zaldefen.Avalonia.Util;
using TitleHorizontalAlignment = OxyPlot.TitleHorizontalAlignment;

namespace Zaldefen.Avalonia.Controls.Graphs
{
    /// <summary>
    /// Base for chart controls. Subclasses reach the chart only through the protected GraphModel
    /// and call RefreshView after changing series or axes.
    /// </summary>
    public class GraphBase : UserControl
    {
        /// <summary>
        /// Parameterless constructor used by the XAML loader and by plain instantiation, so the
        /// default template is always loaded on this path.
        /// </summary>
        public GraphBase() : this(true)
        {
        }

        /// <summary>
        /// Passing false skips XAML loading and the model hookup, leaving the subclass to load its
        /// own template and assign GraphModel to a view. The public InitializeComponent overload
        /// can load that template and locate the PlotView.
        /// </summary>
        public GraphBase(bool useDefualtTemplate)
        {
            // Created before any template work, because the property accessors and the PlotView
            // hookup below both dereference GraphModel.
            GraphModel = new PlotModel();
            if (useDefualtTemplate)
            {
                // This call has no arguments, so it binds to the private parameterless overload
                // rather than InitializeComponent(bool). As a result the PlotView field is not
                // filled on this path.
                InitializeComponent();
                // The loaded XAML must contain a PlotView named "PlotView"; if the lookup returns
                // null, the Model assignment throws.
                this.FindControl<PlotView>("PlotView").Model = GraphModel;
            }

            // No can-execute delegate is given, so the command is always enabled and just forwards
            // to ResetPanZoom.
            ResetPanZoomCommand = new RelayCommand(ResetPanZoom);
        }

        /// <summary>
        /// Loads the XAML that belongs to this class into the control. The constructor calls it
        /// only when the default template is requested.
        /// </summary>
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        /// <summary>
        /// Bindable form of ResetPanZoom, for buttons or menu items in the template.
        /// </summary>
        public ICommand ResetPanZoomCommand { get; }

        /// <summary>
        /// Restores every axis to its default range via PlotModel.ResetAllAxes, then redraws so the
        /// reset becomes visible.
        /// </summary>
        public void ResetPanZoom()
        {
            // GraphModel is assigned once in the constructor and has no setter, so this guard only
            // matters if a subclass somehow reads it first.
            if (GraphModel!=null)
                GraphModel.ResetAllAxes();
            // Runs even when the guard skipped the reset; RefreshView has its own null check.
            RefreshView();
        }

        /// <summary>
        /// Shared model behind every property on this class. Subclasses add series and axes to it
        /// directly.
        /// </summary>
        protected PlotModel GraphModel { get; }

        /// <summary>
        /// Redraw entry point for this class and its subclasses. The property setters below do not
        /// call it.
        /// </summary>
        protected void RefreshView()
        {
            // Passing true to InvalidatePlot makes OxyPlot re-read series data as well as
            // re-render. The call is routed through ThreadingUtils.SafeInvoke with this control.
            ThreadingUtils.SafeInvoke(this, () => { GraphModel?.InvalidatePlot(true); });
        }

        /// <summary>
        /// This property and all the others below share one pattern: the CLR property wraps a
        /// PlotModel member with no backing field, and a DirectProperty registration exposes it to
        /// the Avalonia property system.
        /// </summary>
        public string DefaultFont
        {
            get => GraphModel.DefaultFont;
            // This setter, like the others, writes only to the model and does not invalidate the
            // plot. Call RefreshView afterwards if the change must show immediately.
            set
            {
                // The previous value is taken from the model before it is overwritten. That is the
                // only record of it, because the control holds no copy of its own.
                var oldVal = GraphModel.DefaultFont;
                GraphModel.DefaultFont = value;
                // SetAndRaise compares oldVal with value and raises a change notification only if
                // they differ. For example, setting "Arial" twice writes the model both times but
                // notifies once. The assignment it makes to the local oldVal has no lasting
                // effect.
                SetAndRaise(DefaultFontProperty, ref oldVal, value);
            }
        }

        /// <summary>
        /// The getter and setter lambdas route through the CLR property, so values set by bindings
        /// or styles also land in the model.
        /// </summary>
        public static readonly DirectProperty<GraphBase, string> DefaultFontProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, string>(nameof(DefaultFont), o => o.DefaultFont,
                (o, val) => o.DefaultFont = val);

        /// <summary>
        /// The size is passed to OxyPlot unchanged and is measured in its device-independent units.
        /// </summary>
        public double DefaultFontSize
        {
            get => GraphModel.DefaultFontSize;
            set
            {
                var oldVal = GraphModel.DefaultFontSize;
                GraphModel.DefaultFontSize = value;
                SetAndRaise(DefaultFontSizeProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, double> DefaultFontSizeProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, double>(nameof(DefaultFontSize), o => o.DefaultFontSize,
                (o, val) => o.DefaultFontSize = val);

        /// <summary>
        /// Toggles the model's legend display. Legend placement and style are not exposed here.
        /// </summary>
        public bool IsLegendVisible
        {
            get => GraphModel.IsLegendVisible;
            set
            {
                var oldVal = GraphModel.IsLegendVisible;
                GraphModel.IsLegendVisible = value;
                SetAndRaise(IsLegendVisibleProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, bool> IsLegendVisibleProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, bool>(nameof(IsLegendVisible), o => o.IsLegendVisible,
                (o, val) => o.IsLegendVisible = val);

        /// <summary>
        /// The fill behind the area enclosed by the axes, as opposed to the control's own Avalonia
        /// Background.
        /// </summary>
        public OxyColor PlotAreaBackground
        {
            get => GraphModel.PlotAreaBackground;
            set
            {
                var oldVal = GraphModel.PlotAreaBackground;
                GraphModel.PlotAreaBackground = value;
                SetAndRaise(PlotAreaBackgroundProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, OxyColor> PlotAreaBackgroundProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, OxyColor>(nameof(PlotAreaBackground),
                o => o.PlotAreaBackground, (o, val) => o.PlotAreaBackground = val);

        public OxyColor PlotAreaBorderColor
        {
            get => GraphModel.PlotAreaBorderColor;
            set
            {
                var oldVal = GraphModel.PlotAreaBorderColor;
                GraphModel.PlotAreaBorderColor = value;
                SetAndRaise(PlotAreaBorderColorProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, OxyColor> PlotAreaBorderColorProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, OxyColor>(nameof(PlotAreaBorderColor),
                o => o.PlotAreaBorderColor, (o, val) => o.PlotAreaBorderColor = val);

        public OxyThickness PlotAreaBorderThickness
        {
            get => GraphModel.PlotAreaBorderThickness;
            set
            {
                var oldVal = GraphModel.PlotAreaBorderThickness;
                GraphModel.PlotAreaBorderThickness = value;
                SetAndRaise(PlotAreaBorderThicknessProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, OxyThickness> PlotAreaBorderThicknessProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, OxyThickness>(nameof(PlotAreaBorderThickness),
                o => o.PlotAreaBorderThickness, (o, val) => o.PlotAreaBorderThickness = val);

        /// <summary>
        /// Space reserved around the plot area for axes and labels, as an OxyThickness in left,
        /// top, right, bottom order.
        /// </summary>
        public OxyThickness PlotMargins
        {
            get => GraphModel.PlotMargins;
            set
            {
                var oldVal = GraphModel.PlotMargins;
                GraphModel.PlotMargins = value;
                SetAndRaise(PlotMarginsProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, OxyThickness> PlotMarginsProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, OxyThickness>(nameof(PlotMargins), o => o.PlotMargins,
                (o, val) => o.PlotMargins = val);

        /// <summary>
        /// A null or empty subtitle is written to the model as given; OxyPlot decides whether
        /// anything is drawn.
        /// </summary>
        public string Subtitle
        {
            get => GraphModel.Subtitle;
            set
            {
                var oldVal = GraphModel.Subtitle;
                GraphModel.Subtitle = value;
                SetAndRaise(SubtitleProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, string> SubtitleProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, string>(nameof(Subtitle), o => o.Subtitle,
                (o, val) => o.Subtitle = val);

        public string SubtitleFont
        {
            get => GraphModel.SubtitleFont;
            set
            {
                var oldVal = GraphModel.SubtitleFont;
                GraphModel.SubtitleFont = value;
                SetAndRaise(SubtitleFontProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, string> SubtitleFontProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, string>(nameof(SubtitleFont), o => o.SubtitleFont,
                (o, val) => o.SubtitleFont = val);

        public double SubtitleFontSize
        {
            get => GraphModel.SubtitleFontSize;
            set
            {
                var oldVal = GraphModel.SubtitleFontSize;
                GraphModel.SubtitleFontSize = value;
                SetAndRaise(SubtitleFontSizeProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, double> SubtitleFontSizeProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, double>(nameof(SubtitleFontSize), o => o.SubtitleFontSize,
                (o, val) => o.SubtitleFontSize = val);

        /// <summary>
        /// Uses OxyPlot's numeric font weights, such as 400 for normal and 700 for bold, rather
        /// than an Avalonia FontWeight.
        /// </summary>
        public double SubtitleFontWeight
        {
            get => GraphModel.SubtitleFontWeight;
            set
            {
                var oldVal = GraphModel.SubtitleFontWeight;
                GraphModel.SubtitleFontWeight = value;
                SetAndRaise(SubtitleFontWeightProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, double> SubtitleFontWeightProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, double>(nameof(SubtitleFontWeight),
                o => o.SubtitleFontWeight, (o, val) => o.SubtitleFontWeight = val);

        public OxyColor TextColor
        {
            get => GraphModel.TextColor;
            set
            {
                var oldVal = GraphModel.TextColor;
                GraphModel.TextColor = value;
                SetAndRaise(TextColorProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, OxyColor> TextColorProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, OxyColor>(nameof(TextColor), o => o.TextColor,
                (o, val) => o.TextColor = val);

        public string Title
        {
            get => GraphModel.Title;
            set
            {
                var oldVal = GraphModel.Title;
                GraphModel.Title = value;
                SetAndRaise(TitleProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, string> TitleProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, string>(nameof(Title), o => o.Title,
                (o, val) => o.Title = val);

        public string TitleToolTip
        {
            get => GraphModel.TitleToolTip;
            set
            {
                var oldVal = GraphModel.TitleToolTip;
                GraphModel.TitleToolTip = value;
                SetAndRaise(TitleToolTipProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, string> TitleToolTipProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, string>(nameof(TitleToolTip),
                o => o.TitleToolTip, (o, val) => o.TitleToolTip = val);

        public OxyColor TitleColor
        {
            get => GraphModel.TitleColor;
            set
            {
                var oldVal = GraphModel.TitleColor;
                GraphModel.TitleColor = value;
                SetAndRaise(TitleColorProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, OxyColor> TitleColorProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, OxyColor>(nameof(TitleColor), o => o.TitleColor,
                (o, val) => o.TitleColor = val);

        public OxyColor SubtitleColor
        {
            get => GraphModel.SubtitleColor;
            set
            {
                var oldVal = GraphModel.SubtitleColor;
                GraphModel.SubtitleColor = value;
                SetAndRaise(SubtitleColorProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, OxyColor> SubtitleColorProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, OxyColor>(nameof(SubtitleColor), o => o.SubtitleColor,
                (o, val) => o.SubtitleColor = val);

        /// <summary>
        /// The type is OxyPlot's TitleHorizontalAlignment, chosen by the using alias at the top,
        /// which sets whether titles are centred on the plot area or the whole control.
        /// </summary>
        public TitleHorizontalAlignment TitleHorizontalAlignment
        {
            get => GraphModel.TitleHorizontalAlignment;
            set
            {
                var oldVal = GraphModel.TitleHorizontalAlignment;
                GraphModel.TitleHorizontalAlignment = value;
                SetAndRaise(TitleHorizontalAlignmentProperty, ref oldVal, value);
            }
        }

        /// <summary>
        /// The registration uses the same aliased OxyPlot enum, so a value set from XAML must be of
        /// that type.
        /// </summary>
        public static readonly DirectProperty<GraphBase, TitleHorizontalAlignment>
            TitleHorizontalAlignmentProperty =
                AvaloniaProperty.RegisterDirect<GraphBase, TitleHorizontalAlignment>(
                    nameof(TitleHorizontalAlignment), o => o.TitleHorizontalAlignment,
                    (o, val) => o.TitleHorizontalAlignment = val);

        public string TitleFont
        {
            get => GraphModel.TitleFont;
            set
            {
                var oldVal = GraphModel.TitleFont;
                GraphModel.TitleFont = value;
                SetAndRaise(TitleFontProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, string> TitleFontProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, string>(nameof(TitleFont), o => o.TitleFont,
                (o, val) => o.TitleFont = val);

        public double TitleFontSize
        {
            get => GraphModel.TitleFontSize;
            set
            {
                var oldVal = GraphModel.TitleFontSize;
                GraphModel.TitleFontSize = value;
                SetAndRaise(TitleFontSizeProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, double> TitleFontSizeProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, double>(nameof(TitleFontSize), o => o.TitleFontSize,
                (o, val) => o.TitleFontSize = val);

        /// <summary>
        /// Same numeric weight scale as SubtitleFontWeight, for example 700 for a bold title.
        /// </summary>
        public double TitleFontWeight
        {
            get => GraphModel.TitleFontWeight;
            set
            {
                var oldVal = GraphModel.TitleFontWeight;
                GraphModel.TitleFontWeight = value;
                SetAndRaise(TitleFontWeightProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, double> TitleFontWeightProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, double>(nameof(TitleFontWeight),
                o => o.TitleFontWeight, (o, val) => o.TitleFontWeight = val);

        /// <summary>
        /// Gap between the title block and the plot area, in OxyPlot's units.
        /// </summary>
        public double TitlePadding
        {
            get => GraphModel.TitlePadding;
            set
            {
                var oldVal = GraphModel.TitlePadding;
                GraphModel.TitlePadding = value;
                SetAndRaise(TitlePaddingProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, double> TitlePaddingProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, double>(nameof(TitlePadding), o => o.TitlePadding,
                (o, val) => o.TitlePadding = val);

        /// <summary>
        /// Colour OxyPlot uses to draw selected plot elements.
        /// </summary>
        public OxyColor SelectionColor
        {
            get => GraphModel.SelectionColor;
            set
            {
                var oldVal = GraphModel.SelectionColor;
                GraphModel.SelectionColor = value;
                SetAndRaise(SelectionColorProperty, ref oldVal, value);
            }
        }

        public static readonly DirectProperty<GraphBase, OxyColor> SelectionColorProperty =
            AvaloniaProperty.RegisterDirect<GraphBase, OxyColor>(nameof(SelectionColor),
                o => o.SelectionColor, (o, val) => o.SelectionColor = val);

        /// <summary>
        /// Filled only by the public InitializeComponent(bool) overload. The default constructor
        /// path leaves it null, even though it does attach the model to the view it finds.
        /// </summary>
        internal PlotView? PlotView;

        /// <summary>
        /// Meant for subclasses built with useDefualtTemplate false. With loadXaml true it loads
        /// the XAML; with false it only searches the existing name scope. In both cases it sets the
        /// PlotView field, or null if no name scope or no "PlotView" element exists. It does not
        /// assign GraphModel to the view it finds.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }

            PlotView = this.FindNameScope()?.Find<PlotView>("PlotView");
        }
    }
}
