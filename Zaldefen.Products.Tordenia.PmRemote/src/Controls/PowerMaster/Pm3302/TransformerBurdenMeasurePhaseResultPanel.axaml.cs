/*
 * Displays one phase's burden-test result as a bound Avalonia user control: every value is a
 * styled property that the paired markup reads through $parent[UserControl] bindings, so the
 * control has no logic of its own. Callers set the properties, and Avalonia's property system
 * pushes each change to the matching text block. Numeric defaults of -1 are shown as numbers,
 * because nothing here replaces them. The two nullable wire fields instead show a dash when null.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Media;

using System.Windows.Input;

using global::Avalonia.Markup.Xaml;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.PowerMaster.Pm3302;


public partial class TransformerBurdenMeasurePhaseResultPanel : UserControl
{
    #region Dependency Properties

    /// <summary>
    /// The placeholder text appears in the top row until a caller sets it, drawn in the PhaseBrush
    /// colour.
    /// </summary>
    public static readonly StyledProperty<string> PhaseLabelProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, string >( nameof( PhaseLabel ), "<PHASE>" );

    public string PhaseLabel
    {
        get => GetValue( PhaseLabelProperty );
        set => SetValue( PhaseLabelProperty, value );
    }

    public static readonly StyledProperty<IBrush> PhaseBrushProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, IBrush >( nameof( PhaseBrush ), Brushes.Red );

    public IBrush PhaseBrush
    {
        get => GetValue( PhaseBrushProperty );
        set => SetValue( PhaseBrushProperty, value );
    }

    /// <summary>
    /// No default is registered, so this starts as null. The markup hides the retest button while
    /// it is null and binds the button's Command to it once set, so assigning a command both shows
    /// the button and wires its click.
    /// </summary>
    public static readonly StyledProperty<ICommand> RetestCommandProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, ICommand >( nameof( RetestCommand ) );

    public ICommand RetestCommand
    {
        get => GetValue( RetestCommandProperty );
        set => SetValue( RetestCommandProperty, value );
    }

    /// <summary>
    /// The -1 default is formatted with F3, so an unset panel reads "-1.000" here. Voltage and
    /// Current behave the same way.
    /// </summary>
    public static readonly StyledProperty<double> MeasuredBurdenProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, double >( nameof( MeasuredBurden ), -1 );

    public double MeasuredBurden
    {
        get => GetValue( MeasuredBurdenProperty );
        set => SetValue( MeasuredBurdenProperty, value );
    }

    /// <summary>
    /// Being nullable lets the markup's TargetNullValue show "-" when no wire burden is known.
    /// Otherwise the value is shown with F3, so 0.0456 reads "0.046".
    /// </summary>
    public static readonly StyledProperty<double?> WireBurdenProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, double? >( nameof( WireBurden ) );

    public double? WireBurden
    {
        get => GetValue( WireBurdenProperty );
        set => SetValue( WireBurdenProperty, value );
    }

    /// <summary>
    /// Unlike the other burdens this value is formatted with F2, so the -1 default reads "-1.00"
    /// and 1.237 reads "1.24".
    /// </summary>
    public static readonly StyledProperty<double> TotalBurdenProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, double >( nameof( TotalBurden ), -1 );

    public double TotalBurden
    {
        get => GetValue( TotalBurdenProperty );
        set => SetValue( TotalBurdenProperty, value );
    }

    /// <summary>
    /// One value supplies the unit text to the format strings of all three burden labels (total,
    /// wire and measured), so changing it relabels them together.
    /// </summary>
    public static readonly StyledProperty<string> UnitsProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, string >( nameof( Units ), "<UNITS>" );

    public string Units
    {
        get => GetValue( UnitsProperty );
        set => SetValue( UnitsProperty, value );
    }

    public static readonly StyledProperty<double> VoltageProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, double >( nameof( Voltage ), -1 );

    public double Voltage
    {
        get => GetValue( VoltageProperty );
        set => SetValue( VoltageProperty, value );
    }

    public static readonly StyledProperty<string> VoltageUnitsProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, string >( nameof( VoltageUnits ), "Volts" );

    public string VoltageUnits
    {
        get => GetValue( VoltageUnitsProperty );
        set => SetValue( VoltageUnitsProperty, value );
    }

    public static readonly StyledProperty<double> CurrentProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, double >( nameof( Current ), -1 );

    public double Current
    {
        get => GetValue( CurrentProperty );
        set => SetValue( CurrentProperty, value );
    }

    public static readonly StyledProperty<string> CurrentUnitsProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, string >( nameof( CurrentUnits ), "Amps" );

    public string CurrentUnits
    {
        get => GetValue( CurrentUnitsProperty );
        set => SetValue( CurrentUnitsProperty, value );
    }

    /// <summary>
    /// A null length is shown as "-" through TargetNullValue rather than as a number.
    /// </summary>
    public static readonly StyledProperty<double?> WireLengthProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, double? >( nameof( WireLength ) );

    public double? WireLength
    {
        get => GetValue( WireLengthProperty );
        set => SetValue( WireLengthProperty, value );
    }

    public static readonly StyledProperty<string> WireLengthUnitsProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, string >( nameof( WireLengthUnits ), "Feet" );

    public string WireLengthUnits
    {
        get => GetValue( WireLengthUnitsProperty );
        set => SetValue( WireLengthUnitsProperty, value );
    }

    /// <summary>
    /// Unlike WireLength this is not nullable and has no dash fallback, so the -1 default is passed
    /// into the display binding.
    /// </summary>
    public static readonly StyledProperty<double> WireDiameterProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, double >( nameof( WireDiameter ), -1 );

    public double WireDiameter
    {
        get => GetValue( WireDiameterProperty );
        set => SetValue( WireDiameterProperty, value );
    }

    public static readonly StyledProperty<string> WireDiameterUnitsProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, string >( nameof( WireDiameterUnits ), "AWG" );

    public string WireDiameterUnits
    {
        get => GetValue( WireDiameterUnitsProperty );
        set => SetValue( WireDiameterUnitsProperty, value );
    }

    /// <summary>
    /// The default of true means an unset panel shows the pass verdict. The markup binds one
    /// verdict text to this value and the other to its negation, so exactly one is visible.
    /// </summary>
    public static readonly StyledProperty<bool> PassedProperty =
        AvaloniaProperty.Register< TransformerBurdenMeasurePhaseResultPanel, bool >( nameof( Passed ), true );

    public bool Passed
    {
        get => GetValue( PassedProperty );
        set => SetValue( PassedProperty, value );
    }

    #endregion

    #region Constructors

    public TransformerBurdenMeasurePhaseResultPanel()
    {
        this.InitializeComponent();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Loads the paired markup; without this call the control has no children and none of the
    /// bindings above are created.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load( this );
    }

    #endregion
}
