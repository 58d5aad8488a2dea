// ReSharper disable InconsistentNaming

using Avalonia;
using Avalonia.Controls;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.PowerMaster.Pm3302;

using ObveDex.Model;

public partial class MeterTestRegistrationPanel : UserControl
{
    public static readonly StyledProperty<string> TitleProperty =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, string>(nameof(Title), "< TITLE GOES HERE >");

    /// <summary>
    /// ShowEnergy is a styled bool that defaults to true, so the energy section is visible until
    /// something sets this to false. Because it is styled rather than direct, a style setter can
    /// hide the section on every matching panel without touching each instance.
    /// </summary>
    public static readonly StyledProperty<bool> ShowEnergyProperty =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, bool>(nameof(ShowEnergy), true);

    /// <summary>
    /// ShowPower follows the same rule as ShowEnergy: it defaults to true, and a local value, a
    /// binding or a style setter can switch the power section off.
    /// </summary>
    public static readonly StyledProperty<bool> ShowPowerProperty =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, bool>(nameof(ShowPower), true);

    /// <summary>
    /// Each phase flag defaults to true, so a new panel shows all three phases. To show fewer, a
    /// caller must set the unwanted flags to false one by one. Nothing here links the three flags
    /// or checks them against each other.
    /// </summary>
    public static readonly StyledProperty<bool> ShowPhase1Property =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, bool>(nameof(ShowPhase1), true);

    public static readonly StyledProperty<bool> ShowPhase2Property =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, bool>(nameof(ShowPhase2), true);

    public static readonly StyledProperty<bool> ShowPhase3Property =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, bool>(nameof(ShowPhase3), true);

    /// <summary>
    /// The voltage designators are styled properties of the model's PhaseDesignator type. Phase 1
    /// defaults to PhaseDesignator.SVa, and phases 2 and 3 continue the sequence. Setting one
    /// phase's designator leaves the other two at their own values.
    /// </summary>
    public static readonly StyledProperty<PhaseDesignator> Phase1VoltageDesignatorProperty =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, PhaseDesignator>(
            nameof(Phase1VoltageDesignator),
            PhaseDesignator.SVa);

    /// <summary>
    /// The phase 2 voltage designator defaults to PhaseDesignator.SVb. It is registered on its own,
    /// so overriding it does not change phase 1 or phase 3.
    /// </summary>
    public static readonly StyledProperty<PhaseDesignator> Phase2VoltageDesignatorProperty =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, PhaseDesignator>(
            nameof(Phase2VoltageDesignator),
            PhaseDesignator.SVb);

    /// <summary>
    /// The phase 3 voltage designator defaults to PhaseDesignator.SVc, which completes the default
    /// set SVa, SVb, SVc for phases 1 to 3.
    /// </summary>
    public static readonly StyledProperty<PhaseDesignator> Phase3VoltageDesignatorProperty =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, PhaseDesignator>(
            nameof(Phase3VoltageDesignator),
            PhaseDesignator.SVc);

    /// <summary>
    /// The current designators mirror the voltage ones. Phase 1 defaults to PhaseDesignator.SIa,
    /// and phases 2 and 3 follow with SIb and SIc. Voltage and current designators are independent,
    /// so a phase can pair any voltage designator with any current designator.
    /// </summary>
    public static readonly StyledProperty<PhaseDesignator> Phase1CurrentDesignatorProperty =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, PhaseDesignator>(
            nameof(Phase1CurrentDesignator),
            PhaseDesignator.SIa);

    /// <summary>
    /// The phase 2 current designator defaults to PhaseDesignator.SIb. Changing it does not affect
    /// Phase2VoltageDesignator.
    /// </summary>
    public static readonly StyledProperty<PhaseDesignator> Phase2CurrentDesignatorProperty =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, PhaseDesignator>(
            nameof(Phase2CurrentDesignator),
            PhaseDesignator.SIb);

    /// <summary>
    /// The phase 3 current designator defaults to PhaseDesignator.SIc, which completes the default
    /// current set for phases 1 to 3.
    /// </summary>
    public static readonly StyledProperty<PhaseDesignator> Phase3CurrentDesignatorProperty =
        AvaloniaProperty.Register<MeterTestRegistrationPanel, PhaseDesignator>(
            nameof(Phase3CurrentDesignator),
            PhaseDesignator.SIc);

    /// <summary>
    /// From here on the measured values use direct properties instead of styled ones. Avalonia does
    /// not store a direct property's value. It reads the value through the getter lambda and writes
    /// it through the setter lambda, both of which go to this instance's CLR property. Supplying
    /// the setter makes the property writable from bindings. No unset value is passed, so the
    /// default is null, the default of double?, which lets a quantity carry "no value".
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> W1Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(W1),
            o => o.W1,
            (o, v) => o.W1 = v);
    
    /// <summary>
    /// This follows the same pattern as W1Property. The getter and setter lambdas must name the CLR
    /// property that matches the registered name. If they named another property, bindings to W2
    /// would read and write that other property without any error.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> W2Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(W2),
            o => o.W2,
            (o, v) => o.W2 = v);
    
    /// <summary>
    /// The phase 3 member of the W group. Registration happens once, in the static initializer, and
    /// every panel instance shares the same descriptor.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> W3Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(W3),
            o => o.W3,
            (o, v) => o.W3 = v);
    
    /// <summary>
    /// The "sys" member of each quantity group holds the whole-system value next to the three phase
    /// values. That gives four properties per quantity, numbered 1, 2, 3 and sys, and this
    /// numbering repeats through the rest of the class.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> WsysProperty 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Wsys),
            o => o.Wsys,
            (o, v) => o.Wsys = v);
    
    /// <summary>
    /// The Va group starts here with the same four-property layout as W. The values are nullable
    /// doubles, so a binding source can pass null.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Va1Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Va1),
            o => o.Va1,
            (o, v) => o.Va1 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Va2Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Va2),
            o => o.Va2,
            (o, v) => o.Va2 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Va3Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Va3),
            o => o.Va3,
            (o, v) => o.Va3 = v);
    
    /// <summary>
    /// Vasys is the system-level member of the Va group. Like every direct property here, it has no
    /// styling priority, so a style setter cannot supply its value. Only a local value or a binding
    /// can.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> VasysProperty 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Vasys),
            o => o.Vasys,
            (o, v) => o.Vasys = v);
    
    /// <summary>
    /// The Var group has the same shape. Because Avalonia learns of a change to a direct property
    /// only when the CLR setter raises it, any bound view sees a new value only if the setter
    /// reports the change.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Var1Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Var1),
            o => o.Var1,
            (o, v) => o.Var1 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Var2Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Var2),
            o => o.Var2,
            (o, v) => o.Var2 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Var3Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Var3),
            o => o.Var3,
            (o, v) => o.Var3 = v);
    
    /// <summary>
    /// Varsys completes the Var group of four properties.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> VarsysProperty 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Varsys),
            o => o.Varsys,
            (o, v) => o.Varsys = v);
    
    /// <summary>
    /// From here the groups carry the "h" suffix: Wh, Vah, Varh and I2h. Each keeps the 1, 2, 3,
    /// sys layout and the same nameof-based naming, which is how XAML bindings find each property
    /// by name.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Wh1Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Wh1),
            o => o.Wh1,
            (o, v) => o.Wh1 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Wh2Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Wh2),
            o => o.Wh2,
            (o, v) => o.Wh2 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Wh3Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Wh3),
            o => o.Wh3,
            (o, v) => o.Wh3 = v);
    
    /// <summary>
    /// Whsys is the system-level member of the Wh group. As with every entry, the nameof argument
    /// and both lambdas must all refer to Whsys.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> WhsysProperty 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Whsys),
            o => o.Whsys,
            (o, v) => o.Whsys = v);
    
    /// <summary>
    /// The Vah group follows the same four-property layout.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Vah1Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Vah1),
            o => o.Vah1,
            (o, v) => o.Vah1 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Vah2Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Vah2),
            o => o.Vah2,
            (o, v) => o.Vah2 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Vah3Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Vah3),
            o => o.Vah3,
            (o, v) => o.Vah3 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> VahsysProperty 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Vahsys),
            o => o.Vahsys,
            (o, v) => o.Vahsys = v);
    
    /// <summary>
    /// The Varh group follows the same four-property layout.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Varh1Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Varh1),
            o => o.Varh1,
            (o, v) => o.Varh1 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Varh2Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Varh2),
            o => o.Varh2,
            (o, v) => o.Varh2 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Varh3Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Varh3),
            o => o.Varh3,
            (o, v) => o.Varh3 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> VarhsysProperty 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Varhsys),
            o => o.Varhsys,
            (o, v) => o.Varhsys = v);
    
    /// <summary>
    /// The I2h group starts here. The registrations treat its name as an opaque identifier, the
    /// same as all the others.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> I2h1Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(I2h1),
            o => o.I2h1,
            (o, v) => o.I2h1 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> I2h2Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(I2h2),
            o => o.I2h2,
            (o, v) => o.I2h2 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> I2h3Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(I2h3),
            o => o.I2h3,
            (o, v) => o.I2h3 = v);
    
    /// <summary>
    /// I2hsys is the system-level member of the I2h group.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> I2hsysProperty 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(I2hsys),
            o => o.I2hsys,
            (o, v) => o.I2hsys = v);
    
    /// <summary>
    /// The plain V group holds voltage values per phase and for the system. These properties are
    /// separate from the styled voltage designators above, so changing a designator never changes
    /// any value here.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> V1Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(V1),
            o => o.V1,
            (o, v) => o.V1 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> V2Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(V2),
            o => o.V2,
            (o, v) => o.V2 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> V3Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(V3),
            o => o.V3,
            (o, v) => o.V3 = v);
    
    /// <summary>
    /// Vsys is the system-level member of the V group.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> VsysProperty 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Vsys),
            o => o.Vsys,
            (o, v) => o.Vsys = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> I1Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(I1),
            o => o.I1,
            (o, v) => o.I1 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> I2Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(I2),
            o => o.I2,
            (o, v) => o.I2 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> I3Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(I3),
            o => o.I3,
            (o, v) => o.I3 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> IsysProperty 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Isys),
            o => o.Isys,
            (o, v) => o.Isys = v);
    
    /// <summary>
    /// The Pf group is the last four-property set. Its values are plain nullable doubles, and
    /// nothing here restricts them to any range.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Pf1Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Pf1),
            o => o.Pf1,
            (o, v) => o.Pf1 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Pf2Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Pf2),
            o => o.Pf2,
            (o, v) => o.Pf2 = v);
    
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> Pf3Property 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Pf3),
            o => o.Pf3,
            (o, v) => o.Pf3 = v);
    
    /// <summary>
    /// PfsysProperty is the last registration. Adding a new quantity means adding four more direct
    /// properties that follow this pattern, each with matching getter and setter lambdas.
    /// </summary>
    public static readonly DirectProperty<MeterTestRegistrationPanel, double?> PfsysProperty 
        = AvaloniaProperty.RegisterDirect<MeterTestRegistrationPanel, double?>(
            nameof(Pfsys),
            o => o.Pfsys,
            (o, v) => o.Pfsys = v);
}
