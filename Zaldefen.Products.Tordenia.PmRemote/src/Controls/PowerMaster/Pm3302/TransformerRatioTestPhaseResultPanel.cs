/*
 * A display-only panel for one phase of a turns-ratio result. Each styled property is read by the
 * paired XAML through $parent[UserControl] bindings, so setting a property updates the text and
 * colours shown. The panel does no computation, and the pass and fail flags come from the caller.
 * The overall Pass or Fail text appears only when the EnableCtPtPassFail setting is on.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using System.Windows.Input;
using Zaldefen.Products.Tordenia.PmRemote.Converters;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.PowerMaster.Pm3302
    {
  public class TransformerRatioTestPhaseResultPanel: UserControl
        {
    /// <summary>
    /// The retest button is bound through ObjectConverters.IsNotNull, so leaving this null hides
    /// the button.
    /// </summary>
    public static readonly StyledProperty<ICommand> RetestCommandProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, ICommand>(
        nameof(RetestCommand));

    public ICommand RetestCommand
        {
      get => GetValue<ICommand>(RetestCommandProperty);
      set => SetValue(RetestCommandProperty, value);
      }

    /// <summary>
    /// The default of -1 is what is shown until a value is set. The value is formatted with F2, so
    /// 10.456 is shown as "10.46".
    /// </summary>
    public static readonly StyledProperty<double> MeasuredRatioProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, double>(
        nameof(MeasuredRatio), -1);

    public double MeasuredRatio
      {
      get => GetValue<double>(MeasuredRatioProperty);
      set => SetValue(MeasuredRatioProperty, value);
      }

    /// <summary>
    /// The primary and secondary nameplate values are fed together into one multi-binding with the
    /// parameter "{0} : {1}".
    /// </summary>
    public static readonly StyledProperty<double> NameplatePrimaryProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, double>(
        nameof(NameplatePrimary), -1);

    public double NameplatePrimary
      {
      get => GetValue<double>(NameplatePrimaryProperty);
      set => SetValue(NameplatePrimaryProperty, value);
      }

    public static readonly StyledProperty<double> NameplateSecondaryProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, double>(
        nameof(NameplateSecondary), -1);

    public double NameplateSecondary
      {
      get => GetValue<double>(NameplateSecondaryProperty);
      set => SetValue(NameplateSecondaryProperty, value);
      }


    /// <summary>
    /// The primary value is shown with F2, while the secondary value is shown with F3.
    /// </summary>
    public static readonly StyledProperty<double> PrimaryValueProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, double>(
        nameof(PrimaryValue), -1);

    public double PrimaryValue
      {
      get => GetValue<double>(PrimaryValueProperty);
      set => SetValue(PrimaryValueProperty, value);
      }

    public static readonly StyledProperty<double> SecondaryValueProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, double>(
        nameof(SecondaryValue), -1);

    public double SecondaryValue
      {
      get => GetValue<double>(SecondaryValueProperty);
      set => SetValue(SecondaryValueProperty, value);
      }

    /// <summary>
    /// The "&lt;PHASE&gt;" placeholder stays visible until the caller sets a label; the label is
    /// drawn in PhaseBrush.
    /// </summary>
    public static readonly StyledProperty<string> PhaseLabelProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, string>(
        nameof(PhaseLabel), "<PHASE>");

    public string PhaseLabel
      {
      get => GetValue<string>(PhaseLabelProperty);
      set => SetValue(PhaseLabelProperty, value);
      }

    public static readonly StyledProperty<IBrush> PhaseBrushProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, IBrush>(
        nameof(PhaseBrush), Brushes.Red);

    public IBrush PhaseBrush
      {
      get => GetValue<IBrush>(PhaseBrushProperty);
      set => SetValue(PhaseBrushProperty, value);
      }

    /// <summary>
    /// The units string is substituted into the localized primary and secondary label format
    /// strings.
    /// </summary>
    public static readonly StyledProperty<string> UnitsProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, string>(
        nameof(Units), "<UNITS>");

    public string Units
      {
      get => GetValue<string>(UnitsProperty);
      set => SetValue(UnitsProperty, value);
      }

    /// <summary>
    /// The error is shown with F2 and a percent sign, so 0.1234 is shown as "0.12%". The text turns
    /// red whenever PassedRatio is false.
    /// </summary>
    public static readonly StyledProperty<double> RatioErrorProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, double>(
        nameof(RatioError), -1);

    public double RatioError
      {
      get => GetValue<double>(RatioErrorProperty);
      set => SetValue(RatioErrorProperty, value);
      }

    /// <summary>
    /// This flag defaults to false, so the Fail text shows until both flags are set. Pass needs
    /// PassedRatio and PassedPhase both true; Fail shows if either is false.
    /// </summary>
    public static readonly StyledProperty<bool> PassedRatioProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, bool>(
        nameof(PassedRatio));

    public bool PassedRatio
      {
      get => GetValue<bool>(PassedRatioProperty);
      set => SetValue(PassedRatioProperty, value);
      }

    /// <summary>
    /// The same value feeds two fields: one in degrees with F3 (0.25 is shown as "0.250°") and one
    /// through the Deg2Dms converter.
    /// </summary>
    public static readonly StyledProperty<double> PhaseErrorProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, double>(
        nameof(PhaseError), -1);

    public double PhaseError
      {
      get => GetValue<double>(PhaseErrorProperty);
      set => SetValue(PhaseErrorProperty, value);
      }

    public static readonly StyledProperty<bool> PassedPhaseProperty =
      AvaloniaProperty.Register<TransformerRatioTestPhaseResultPanel, bool>(
        nameof(PassedPhase));

    public bool PassedPhase
      {
      get => GetValue<bool>(PassedPhaseProperty);
      set => SetValue(PassedPhaseProperty, value);
      }

    /// <summary>
    /// Loading the XAML here creates the child controls whose bindings read the properties above.
    /// </summary>
    public TransformerRatioTestPhaseResultPanel()
      {
      InitializeComponent();
      }

    private void InitializeComponent()
      {      
      AvaloniaXamlLoader.Load(this);
      }

    /// <summary>
    /// Passing false skips loading, which leaves the panel without its child controls.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
      {
      if (loadXaml)
        AvaloniaXamlLoader.Load(this);
      }
    }
  }
