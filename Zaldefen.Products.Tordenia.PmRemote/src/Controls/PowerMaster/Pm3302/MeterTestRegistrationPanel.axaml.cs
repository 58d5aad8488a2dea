/*
 * Shows one grid of registered meter-test readings, where each row holds three phase values and a
 * system total for a single quantity. Every public reading property reads from and writes to one
 * of the GridValueHolder fields, so the grid rows and the properties share the same storage.
 * RecalcGraphColumns rebuilds the row list from ShowEnergy, ShowPower and the EnableI2h setting.
 * It runs at construction and again whenever ShowEnergy or ShowPower is set through its CLR
 * setter. GridData exposes that list for binding.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Controls.PowerMaster.Pm3302;

using System.Collections.Generic;
using global::Avalonia;
using global::Avalonia.Collections;
using global::Avalonia.Controls;
using global::Avalonia.Markup.Xaml;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

public partial class MeterTestRegistrationPanel : UserControl
{
    /// <summary>
    /// The getter reads the holder directly. The setter copies the holder's current Phase1 into the
    /// local c so that SetAndRaise can compare old and new values and raise the change for
    /// W1Property. SetAndRaise writes only to c, so the holder is updated only when it returns
    /// true. For example, if Phase1 is 5.0, setting W1 to 5.0 raises nothing and writes nothing,
    /// while setting it to null raises the change and stores null. Every reading property down to
    /// Pfsys follows this pattern.
    /// </summary>
    public double? W1 { get => this.WData.Values.Phase1; set { var c = this.WData.Values.Phase1; if (this.SetAndRaise(W1Property, ref c, value)) { this.WData.Values.Phase1 = value; } } }
    public double? W2 { get => this.WData.Values.Phase2; set { var c = this.WData.Values.Phase2; if (this.SetAndRaise(W2Property, ref c, value)) { this.WData.Values.Phase2 = value; } } }
    public double? W3 { get => this.WData.Values.Phase3; set { var c = this.WData.Values.Phase3; if (this.SetAndRaise(W3Property, ref c, value)) { this.WData.Values.Phase3 = value; } } }
    /// <summary>
    /// The system total lives in SystemValue, separate from the three per-phase slots.
    /// </summary>
    public double? Wsys { get => this.WData.SystemValue; set { var c = this.WData.SystemValue; if (this.SetAndRaise(WsysProperty, ref c, value)) { this.WData.SystemValue = value; } } }

    /// <summary>
    /// The apparent power row, held in VaData and shown only when ShowPower is true.
    /// </summary>
    public double? Va1 { get => this.VaData.Values.Phase1; set { var c = this.VaData.Values.Phase1; if (this.SetAndRaise(Va1Property, ref c, value)) { this.VaData.Values.Phase1 = value; } } }
    public double? Va2 { get => this.VaData.Values.Phase2; set { var c = this.VaData.Values.Phase2; if (this.SetAndRaise(Va2Property, ref c, value)) { this.VaData.Values.Phase2 = value; } } }
    public double? Va3 { get => this.VaData.Values.Phase3; set { var c = this.VaData.Values.Phase3; if (this.SetAndRaise(Va3Property, ref c, value)) { this.VaData.Values.Phase3 = value; } } }
    public double? Vasys { get => this.VaData.SystemValue; set { var c = this.VaData.SystemValue; if (this.SetAndRaise(VasysProperty, ref c, value)) { this.VaData.SystemValue = value; } } }

    /// <summary>
    /// The reactive power row, held in VarData and shown only when ShowPower is true.
    /// </summary>
    public double? Var1 { get => this.VarData.Values.Phase1; set { var c = this.VarData.Values.Phase1; if (this.SetAndRaise(Var1Property, ref c, value)) { this.VarData.Values.Phase1 = value; } } }
    public double? Var2 { get => this.VarData.Values.Phase2; set { var c = this.VarData.Values.Phase2; if (this.SetAndRaise(Var2Property, ref c, value)) { this.VarData.Values.Phase2 = value; } } }
    public double? Var3 { get => this.VarData.Values.Phase3; set { var c = this.VarData.Values.Phase3; if (this.SetAndRaise(Var3Property, ref c, value)) { this.VarData.Values.Phase3 = value; } } }
    public double? Varsys { get => this.VarData.SystemValue; set { var c = this.VarData.SystemValue; if (this.SetAndRaise(VarsysProperty, ref c, value)) { this.VarData.SystemValue = value; } } }

    /// <summary>
    /// The energy rows (Wh, VAh, VARh) are shown only when ShowEnergy is true, but their values are
    /// still stored while hidden.
    /// </summary>
    public double? Wh1 { get => this.WhData.Values.Phase1; set { var c = this.WhData.Values.Phase1; if (this.SetAndRaise(Wh1Property, ref c, value)) { this.WhData.Values.Phase1 = value; } } }
    public double? Wh2 { get => this.WhData.Values.Phase2; set { var c = this.WhData.Values.Phase2; if (this.SetAndRaise(Wh2Property, ref c, value)) { this.WhData.Values.Phase2 = value; } } }
    public double? Wh3 { get => this.WhData.Values.Phase3; set { var c = this.WhData.Values.Phase3; if (this.SetAndRaise(Wh3Property, ref c, value)) { this.WhData.Values.Phase3 = value; } } }
    public double? Whsys { get => this.WhData.SystemValue; set { var c = this.WhData.SystemValue; if (this.SetAndRaise(WhsysProperty, ref c, value)) { this.WhData.SystemValue = value; } } }

    public double? Vah1 { get => this.VahData.Values.Phase1; set { var c = this.VahData.Values.Phase1; if (this.SetAndRaise(Vah1Property, ref c, value)) { this.VahData.Values.Phase1 = value; } } }
    public double? Vah2 { get => this.VahData.Values.Phase2; set { var c = this.VahData.Values.Phase2; if (this.SetAndRaise(Vah2Property, ref c, value)) { this.VahData.Values.Phase2 = value; } } }
    public double? Vah3 { get => this.VahData.Values.Phase3; set { var c = this.VahData.Values.Phase3; if (this.SetAndRaise(Vah3Property, ref c, value)) { this.VahData.Values.Phase3 = value; } } }
    public double? Vahsys { get => this.VahData.SystemValue; set { var c = this.VahData.SystemValue; if (this.SetAndRaise(VahsysProperty, ref c, value)) { this.VahData.SystemValue = value; } } }

    public double? Varh1 { get => this.VarhData.Values.Phase1; set { var c = this.VarhData.Values.Phase1; if (this.SetAndRaise(Varh1Property, ref c, value)) { this.VarhData.Values.Phase1 = value; } } }
    public double? Varh2 { get => this.VarhData.Values.Phase2; set { var c = this.VarhData.Values.Phase2; if (this.SetAndRaise(Varh2Property, ref c, value)) { this.VarhData.Values.Phase2 = value; } } }
    public double? Varh3 { get => this.VarhData.Values.Phase3; set { var c = this.VarhData.Values.Phase3; if (this.SetAndRaise(Varh3Property, ref c, value)) { this.VarhData.Values.Phase3 = value; } } }
    public double? Varhsys { get => this.VarhData.SystemValue; set { var c = this.VarhData.SystemValue; if (this.SetAndRaise(VarhsysProperty, ref c, value)) { this.VarhData.SystemValue = value; } } }

    /// <summary>
    /// This current-squared-hours row is listed only when ShowEnergy is true and EnableI2h is set
    /// at the time of the rebuild.
    /// </summary>
    public double? I2h1 { get => this.I2hData.Values.Phase1; set { var c = this.I2hData.Values.Phase1; if (this.SetAndRaise(I2h1Property, ref c, value)) { this.I2hData.Values.Phase1 = value; } } }
    public double? I2h2 { get => this.I2hData.Values.Phase2; set { var c = this.I2hData.Values.Phase2; if (this.SetAndRaise(I2h2Property, ref c, value)) { this.I2hData.Values.Phase2 = value; } } }
    public double? I2h3 { get => this.I2hData.Values.Phase3; set { var c = this.I2hData.Values.Phase3; if (this.SetAndRaise(I2h3Property, ref c, value)) { this.I2hData.Values.Phase3 = value; } } }
    public double? I2hsys { get => this.I2hData.SystemValue; set { var c = this.I2hData.SystemValue; if (this.SetAndRaise(I2hsysProperty, ref c, value)) { this.I2hData.SystemValue = value; } } }

    /// <summary>
    /// Voltage, current and power factor rows are always in the grid, whatever the visibility
    /// flags.
    /// </summary>
    public double? V1 { get => this.VData.Values.Phase1; set { var c = this.VData.Values.Phase1; if (this.SetAndRaise(V1Property, ref c, value)) { this.VData.Values.Phase1 = value; } } }
    public double? V2 { get => this.VData.Values.Phase2; set { var c = this.VData.Values.Phase2; if (this.SetAndRaise(V2Property, ref c, value)) { this.VData.Values.Phase2 = value; } } }
    public double? V3 { get => this.VData.Values.Phase3; set { var c = this.VData.Values.Phase3; if (this.SetAndRaise(V3Property, ref c, value)) { this.VData.Values.Phase3 = value; } } }
    public double? Vsys { get => this.VData.SystemValue; set { var c = this.VData.SystemValue; if (this.SetAndRaise(VsysProperty, ref c, value)) { this.VData.SystemValue = value; } } }

    public double? I1 { get => this.IData.Values.Phase1; set { var c = this.IData.Values.Phase1; if (this.SetAndRaise(I1Property, ref c, value)) { this.IData.Values.Phase1 = value; } } }
    public double? I2 { get => this.IData.Values.Phase2; set { var c = this.IData.Values.Phase2; if (this.SetAndRaise(I2Property, ref c, value)) { this.IData.Values.Phase2 = value; } } }
    public double? I3 { get => this.IData.Values.Phase3; set { var c = this.IData.Values.Phase3; if (this.SetAndRaise(I3Property, ref c, value)) { this.IData.Values.Phase3 = value; } } }
    public double? Isys { get => this.IData.SystemValue; set { var c = this.IData.SystemValue; if (this.SetAndRaise(IsysProperty, ref c, value)) { this.IData.SystemValue = value; } } }

    public double? Pf1 { get => this.PfData.Values.Phase1; set { var c = this.PfData.Values.Phase1; if (this.SetAndRaise(Pf1Property, ref c, value)) { this.PfData.Values.Phase1 = value; } } }
    public double? Pf2 { get => this.PfData.Values.Phase2; set { var c = this.PfData.Values.Phase2; if (this.SetAndRaise(Pf2Property, ref c, value)) { this.PfData.Values.Phase2 = value; } } }
    public double? Pf3 { get => this.PfData.Values.Phase3; set { var c = this.PfData.Values.Phase3; if (this.SetAndRaise(Pf3Property, ref c, value)) { this.PfData.Values.Phase3 = value; } } }
    public double? Pfsys { get => this.PfData.SystemValue; set { var c = this.PfData.SystemValue; if (this.SetAndRaise(PfsysProperty, ref c, value)) { this.PfData.SystemValue = value; } } }

    // holders
    private GridValueHolder WhData = new() { Label = Strings.Unit_Wh };
    /// <summary>
    /// The holders are created once with their labels and are never replaced. Rebuilding the row
    /// list reuses these same instances, so stored readings survive when rows are hidden and shown
    /// again.
    /// </summary>
    private GridValueHolder VahData = new() { Label = Strings.Unit_VAh };
    private GridValueHolder VarhData = new() { Label = Strings.Unit_VARh };
    private GridValueHolder I2hData = new() { Label = Strings.Unit_I2h };
    private GridValueHolder WData = new() { Label = Strings.Unit_W };
    private GridValueHolder VaData = new() { Label = Strings.Unit_VA };
    private GridValueHolder VarData = new() { Label = Strings.Unit_VAR };
    private GridValueHolder VData = new() { Label = "V" };
    private GridValueHolder IData = new() { Label = "I" };
    private GridValueHolder PfData = new() { Label = "PF" };

    public string Title { get => GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
    /// <summary>
    /// The grid is rebuilt only when the value goes through this setter. A change made with
    /// SetValue on ShowEnergyProperty directly does not call RecalcGraphColumns.
    /// </summary>
    public bool ShowEnergy { get => GetValue(ShowEnergyProperty); set { SetValue(ShowEnergyProperty, value); RecalcGraphColumns(); } }
    /// <summary>
    /// Like ShowEnergy, this setter triggers a rebuild; the rebuild also rereads ShowEnergy and
    /// EnableI2h.
    /// </summary>
    public bool ShowPower { get => GetValue(ShowPowerProperty); set { SetValue(ShowPowerProperty, value); RecalcGraphColumns(); } }
    /// <summary>
    /// The phase visibility flags only store their values here and never change which rows GridData
    /// holds.
    /// </summary>
    public bool ShowPhase1 { get => GetValue(ShowPhase1Property); set => SetValue(ShowPhase1Property, value); }
    public bool ShowPhase2 { get => GetValue(ShowPhase2Property); set => SetValue(ShowPhase2Property, value); }
    public bool ShowPhase3 { get => GetValue(ShowPhase3Property); set => SetValue(ShowPhase3Property, value); }
    /// <summary>
    /// The voltage and current designators are only stored and read back here.
    /// </summary>
    public PhaseDesignator Phase1VoltageDesignator { get => GetValue(Phase1VoltageDesignatorProperty); set => SetValue(Phase1VoltageDesignatorProperty, value); }
    public PhaseDesignator Phase2VoltageDesignator { get => GetValue(Phase2VoltageDesignatorProperty); set => SetValue(Phase2VoltageDesignatorProperty, value); }
    public PhaseDesignator Phase3VoltageDesignator { get => GetValue(Phase3VoltageDesignatorProperty); set => SetValue(Phase3VoltageDesignatorProperty, value); }
    public PhaseDesignator Phase1CurrentDesignator { get => GetValue(Phase1CurrentDesignatorProperty); set => SetValue(Phase1CurrentDesignatorProperty, value); }
    public PhaseDesignator Phase2CurrentDesignator { get => GetValue(Phase2CurrentDesignatorProperty); set => SetValue(Phase2CurrentDesignatorProperty, value); }
    public PhaseDesignator Phase3CurrentDesignator { get => GetValue(Phase3CurrentDesignatorProperty); set => SetValue(Phase3CurrentDesignatorProperty, value); }

    /// <summary>
    /// Field initializers run before this body, so the holders and gridData already exist when
    /// RecalcGraphColumns first fills the list.
    /// </summary>
    public MeterTestRegistrationPanel()
    {
        // The XAML is loaded first, and the row list is then built from the ShowEnergy and
        // ShowPower values in place at that moment.
        this.InitializeComponent();
        RecalcGraphColumns();
    }

    /// <summary>
    /// The list instance is readonly and only cleared and refilled. Because AvaloniaList raises
    /// collection change notifications, a binding to GridData keeps following the rows.
    /// </summary>
    private readonly AvaloniaList<GridValueHolder> gridData = new();
    /// <summary>
    /// Consumers receive the same list typed as IEnumerable&lt;object&gt;, so they see every
    /// rebuild but cannot add rows through this property.
    /// </summary>
    public IEnumerable<object> GridData => gridData;

    /// <summary>
    /// The rows are rebuilt in a fixed order: Wh, VAh, VARh, optional I2h, W, VA, VAR, V, I, PF.
    /// With energy shown, power hidden and EnableI2h set, that gives 7 rows: Wh, VAh, VARh, I2h, V,
    /// I, PF. With both flags off there are 3 rows, and with everything on there are 10.
    /// </summary>
    private void RecalcGraphColumns()
    {
        // Clearing first keeps the list from holding duplicate holders when the method runs more
        // than once.
        gridData.Clear();
        if (ShowEnergy)
        {
            gridData.Add(WhData);
            gridData.Add(VahData);
            gridData.Add(VarhData);
            // The setting is read only during a rebuild, so a later change to it shows only after
            // the next call.
            if (Zaldefen.Products.Tordenia.PmRemote.Properties.Settings.Default.EnableI2h)
            {
                gridData.Add(I2hData);
            }
        }
        if (ShowPower)
        {
            gridData.Add(WData);
            gridData.Add(VaData);
            gridData.Add(VarData);
        }
        
        // WV columns - always add these regardless of ShowPower or EnableI2h settings
        gridData.Add(VData);
        gridData.Add(IData);
        gridData.Add(PfData);
    }

    /// <summary>
    /// The constructor's parameterless call binds to this overload, since C# prefers a candidate
    /// that needs no default arguments. This overload always loads the XAML.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    /// <summary>
    /// Passing false skips loading, so the call then has no effect.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
