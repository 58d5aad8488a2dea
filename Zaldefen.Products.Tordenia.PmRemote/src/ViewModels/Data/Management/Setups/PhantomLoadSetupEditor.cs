/*
 * Holds the editing state for a phantom load setup: a name, an enabled flag and an ordered list of
 * up to 64 test points, each a SubTestParameters view model. CopyFrom loads the entity's tests
 * into fresh points in TestIndex order. The user then edits, adds or removes points through the
 * two commands. CopyTo rebuilds the entity's test list from the points, numbering them from 1.
 * Each point converts to and from a PhantomLoadTestSettings row, turning the nullable voltage into
 * a flag plus a value and the duration into seconds and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Avalonia.Services;
using ObveDex.Model;
using System.ComponentModel.DataAnnotations;
using Zaldefen.Avalonia.Design;
using Microsoft.EntityFrameworkCore;


namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Setups
{
  public partial class SubTestParameters : ObservableValidator
  {
    private double _weightedValue;
    private string label;
    private bool useVoltage;
    private double voltage;
    private double current;
    private double powerFactor;
    private int pulses;
    private double time;
    private double _weight;
    private double errorLimits;

    public string Label
    {
      get => label;
      set => SetProperty(ref label, value);
    }

    public EnumSelectViewModel<PhaseSet> Phases { get; }

    public bool UseVoltage
    {
      get => useVoltage;
      set => SetProperty(ref useVoltage, value);
    }

    public double Voltage
    {
      get => voltage;
      set => SetProperty(ref voltage, value);
    }

    public double Current
    {
      get => current;
      set => SetProperty(ref current, value);
    }

    [Range(0, 1)]
    public double PowerFactor
    {
      get => powerFactor;
      // Passing true validates against the [Range(0, 1)] attribute on every set, so a value such
      // as 1.2 is stored with a validation error recorded for this property.
      set => SetProperty(ref powerFactor, value, true);
    }

    public KeyValueSelectViewModel<string, bool> LeadLag { get; }

    public int Pulses
    {
      get => pulses;
      set => SetProperty(ref pulses, value);
    }

    public double Time
    {
      get => time;
      set => SetProperty(ref time, value);
    }

    /// <summary>
    /// Only WeightValue is copied to and from the stored settings; this property is not part of
    /// either copy.
    /// </summary>
    public double Weight
    {
      get => _weight;
      set => SetProperty(ref _weight, value);
    }

    public EnumSelectViewModel<PhaseRotation> Rotation { get; }

    public EnumSelectViewModel<EnergyMode> EnergyMode { get; }

    public KeyValueSelectViewModel<string, bool> Direction { get; }
    public EventHandler<EnergyMode> OnEnergyModeChangeEvent { get; set; }


    /// <summary>
    /// A test point with every selector filled: all phase sets, lead (true) before lag (false),
    /// the rotations, the active, reactive and apparent energy modes, and deliver (true) before
    /// receive (false), as CopyFrom and CopyTo index them.
    /// </summary>
    public SubTestParameters()
    {
      Phases = new EnumSelectViewModel<PhaseSet>();
      Phases.Selection = PhaseSet.A | PhaseSet.B | PhaseSet.C;
      LeadLag = new KeyValueSelectViewModel<string, bool>(
        new KeyValuePair<string, bool>(Properties.Strings.Label_Lead, true),
        new KeyValuePair<string, bool>(Properties.Strings.Label_Lag, false));
      Rotation = new EnumSelectViewModel<PhaseRotation>();
      Direction = new KeyValueSelectViewModel<string, bool>(
        new KeyValuePair<string, bool>(Properties.Strings.Label_Delivered, true),
        new KeyValuePair<string, bool>(Properties.Strings.Label_Recieved, false));
      EnergyMode = new EnumSelectViewModel<ObveDex.Model.EnergyMode>(ObveDex.Model.EnergyMode.Active, ObveDex.Model.EnergyMode.Reactive, ObveDex.Model.EnergyMode.Apparent);
      this.EnergyMode.SelectionChanged += OnEnergyModeSelectionChanged;
    }

    public SubTestParameters(EnergyMode[] eMode) : this()
    {
      // The selector offers only the energy modes passed in.
      EnergyMode = new EnumSelectViewModel<EnergyMode>( eMode );
     
      // Picking a mode resets the power factor to that mode's default, so a power factor set
      // before the mode was selected can be overwritten.
      this.EnergyMode.SelectionChanged += OnEnergyModeSelectionChanged;
    }

    private void OnEnergyModeSelectionChanged(object sender, EnergyMode e)
    {
      // Active sets 1, Reactive 0.5 and Apparent 0, all inside the validated range. Any other mode
      // leaves the power factor unchanged.
      switch( e )
      {
        case ObveDex.Model.EnergyMode.Active:
        {
          this.PowerFactor = 1;
            break;
          }

        case ObveDex.Model.EnergyMode.Reactive:
        {
          this.PowerFactor = 0.5;
            break;
          }

        case ObveDex.Model.EnergyMode.Apparent:
        {
          this.PowerFactor = 0;
            break;
          }

      }

    }

    //Esto lo uso para cuando se crea una sub prueba para facilitar la costoa, en vez de tener que cargar una
    //a una los parámetros de la nueva subpruebas.
    public void CopyFrom(SubTestParameters other)
    {
      //Toma los parámetros del SubTest "other" y se los copia a esta instancia.
      this.Label = other.Label;
      // Selections are copied from the other point, so the new point starts with the same phases,
      // lead/lag, rotation, energy mode and direction chosen.
      this.Phases.Selection = other.Phases.Selection;
      this.UseVoltage = other.UseVoltage;
      this.Voltage = other.Voltage;
      this.Current = other.Current;
      this.PowerFactor = other.PowerFactor;
      this.LeadLag.Selection = other.LeadLag.Selection;
      this.Pulses = other.Pulses;
      this.Time = other.Time;
      this.Rotation.Selection = other.Rotation.Selection;
      this.EnergyMode.Selection = other.EnergyMode.Selection;
      this.Direction.Selection = other.Direction.Selection;
      // The power factor is copied again after the energy mode, because selecting the mode may
      // have reset it to that mode's default through the selection handler.
      this.PowerFactor = other.PowerFactor;
      this.ErrorLimits = other.ErrorLimits;
      this.WeightValue = other.WeightValue;
    }

    public void CopyFrom(PhantomLoadTestSettings pls)
    {
      this.Label = pls.Label;
      this.Phases.Selection = pls.Phases;
      // A null stored voltage becomes UseVoltage false with Voltage 0. CopyTo turns this back into
      // null, so the round trip keeps the absence of a voltage.
      this.UseVoltage = pls.Voltage != null;
      this.Voltage = pls.Voltage ?? 0;
      this.Current = pls.Current;
      // The energy mode is set before the power factor, so the stored power factor, not the mode's
      // default, is what remains.
      this.EnergyMode.Selection = pls.EnergyMode;
      this.PowerFactor = pls.PowerFactor;
      // A true PfLead selects the first lead/lag entry and false selects the second. CopyTo reads
      // back the selected entry's Value, so the order of those entries must match these values.
      this.LeadLag.Selection = pls.PfLead ? LeadLag[0] : LeadLag[1];
      this.Pulses = pls.Pulses;
      // Duration is edited in seconds. For example, a stored 00:01:30 becomes 90, and CopyTo turns
      // it back through TimeSpan.FromSeconds.
      this.Time = pls.Time.TotalSeconds;
      this.Rotation.Selection = pls.Rotation;
      this.Direction.Selection = pls.Deliver ? Direction[0] : Direction[1];
      this.ErrorLimits = pls.MeterTestErrorLimits;
      this.WeightValue = pls.WeightValue;
    }

    //Copy From Sub Test a Test Setup
    public void CopyTo(PhantomLoadTestSettings pls)
    {
      //Y al reves. Toma los valores de esta tonva SubTest y los copia al TestSetup "pls"
      //Este lo ejecuto desde Confirm cuando inetnto grabar el Test Setup. Si ok, actualizo mis subtest y los voy copiando
      //a esta lista de test seqtup.
      pls.Label = Label;
      pls.Phases = Phases.Selection;
      // When UseVoltage is off, the entered voltage is discarded and null is stored.
      pls.Voltage = UseVoltage ? Voltage : null;
      pls.Current = Current;
      pls.PowerFactor = PowerFactor;
      pls.PfLead = this.LeadLag.Selection.Value;
      pls.Pulses = Pulses;
      pls.Time = TimeSpan.FromSeconds(Time);
      pls.Rotation = Rotation.Selection;
      pls.EnergyMode = EnergyMode.Selection;
      pls.Deliver = this.Direction.Selection.Value;
      pls.MeterTestErrorLimits = ErrorLimits;
      pls.WeightValue = WeightValue;

    }

    public double ErrorLimits
    {
      get => errorLimits;
      set => SetProperty(ref errorLimits, value);
    }

    public double WeightValue
    {
      get => _weightedValue;
      set => SetProperty(ref _weightedValue, value);
    }
  }



  public class PhantomLoadSetupEditor : UnversionedEntityEditViewModel<PhantomLoadSetup>
  {
    #region constructors

    public PhantomLoadSetupEditor()
    : this(Singleton<DummyDialogService>.Instance, Singleton<DummyTestDb>.Instance)
    {
      this.EnsureDesignMode();
    }

    public PhantomLoadSetupEditor(IDialogService dialogService, TordeniaDbContext dbCtx)
      : base(dialogService, dbCtx)
    {
      //Volojnes de sub prueba, inicializo con 1.
      this.SubTests = new ItemSelectViewModel<SubTestParameters>(new SubTestParameters());
      _addSubtestCommand = new RelayCommand(AddSubtest, CanAddSubtest);
      _removeSubtestCommand = new RelayCommand(RemoveSubtest, CanRemoveSubtest);


    }
    #endregion


    /// <summary>
    /// Returns null when no setup has the given id.
    /// </summary>
    protected override PhantomLoadSetup GetEntity(long entityId)
      => dbCtx.PhantomLoadSetups.FirstOrDefault(x => x.Id == entityId);

    protected override PhantomLoadSetup BuildEntity()
    {
      var ts = new PhantomLoadSetup();
      // Adding the new setup to the set right away makes the context track it, so saving inserts
      // it.
      dbCtx.PhantomLoadSetups.Add(ts);
      return ts;
    }

    protected override DbSet<PhantomLoadSetup> GetBaseEntitySet() => dbCtx.PhantomLoadSetups;

    protected override void CopyFrom(PhantomLoadSetup entity)
    {
      Name = entity.Name;
      IsEnabled = entity.IsEnabled;

      //Esto cuando me viene una entidad (inicial)
      //Copio los parametros a mi controlador.
      var subTestsParams = new ItemSelectViewModel<SubTestParameters>();


      // Points are built in TestIndex order, so the list matches the numbering CopyTo wrote,
      // whatever order the rows were loaded in.
      foreach( var test in entity.Tests.OrderBy( x => x.TestIndex ) )
      {
        //A cada sub test, le salvo los parameetros de este.
        var subTestParams = new SubTestParameters();
        subTestParams.CopyFrom(test);
        subTestsParams.Add(subTestParams);
      }

      // Replacing the whole collection through the property raises a change notification, so bound
      // views switch to the new list.
      this.SubTests = subTestsParams;

    }

    //Esto cuando termino la edición, dime donde voy así le cargo lo que corresponde en la entidad
    protected override void CopyTo(PhantomLoadSetup entity)
    {
      entity.Name = this.name;
      entity.IsEnabled = IsEnabled;
      // The old test rows are removed from the collection and a fresh row is created for every
      // point, so edits never update existing rows in place.
      entity.Tests.Clear();
      
      for( int i = 0; i < this.SubTests.Count; i++ )
      {
        var test = new PhantomLoadTestSettings();
        // Indexes start at 1: three points become tests 1, 2 and 3 in list order.
        test.TestIndex = i + 1;
        this.SubTests[i].CopyTo(test);
        entity.Tests.Add(test);
        // Each new row is explicitly marked Added so the context inserts it on save.
        dbCtx.Entry(test).State = Microsoft.EntityFrameworkCore.EntityState.Added;
      }
    }

    #region SubTests parameters

    const int MAX_TEST_POINTS = 64;
    private readonly IRelayCommand _addSubtestCommand;
    public ICommand AddSubtestCommand => _addSubtestCommand;
    private readonly IRelayCommand _removeSubtestCommand;
    public ICommand RemoveSubtestCommand => _removeSubtestCommand;
    private string name;
    private ItemSelectViewModel<SubTestParameters> subTests;
    private bool isEnabled = true;

    public bool CanAddSubtest()
    {
      // At 64 points this returns false, which disables the add command.
      return SubTests.Count < MAX_TEST_POINTS;
    }

    private void AddSubtest()
    {
      var newSubtest = new SubTestParameters();
      // A new point copies the last one, so adding after a point set to 230 V starts the new point
      // at 230 V too. With an empty list, the new point keeps its defaults.
      var last = SubTests.LastOrDefault();
      if (last != null)
      {
        newSubtest.CopyFrom(last);
      }
      SubTests.Add(newSubtest);
      RefreshSubtestCommands();
    }

    private void RefreshSubtestCommands()
    {
      _addSubtestCommand?.NotifyCanExecuteChanged();
      _removeSubtestCommand?.NotifyCanExecuteChanged();
    }
    private bool CanRemoveSubtest()
    {
      // Requires a selected point and at least two points, so this command can never remove the
      // last remaining point.
      return SubTests?.Selection != null && SubTests.Count > 1;
    }

    private void RemoveSubtest()
    {
      // Removes the selected point by its index. The CanRemoveSubtest check makes sure a selection
      // exists before this runs.
      SubTests.RemoveAt(SubTests.SelectedIndex);
      RefreshSubtestCommands();
    }
    #endregion

    [MinLength(1)]
    public string Name
    {
      get => name;
      set => SetProperty(ref name, value);
    }

    public bool IsEnabled
    {
      get => isEnabled;
      set => SetProperty(ref isEnabled, value);
    }

    public ItemSelectViewModel<SubTestParameters> SubTests
    {
      get => subTests;
      private set
      {
        if (SetProperty(ref subTests, value))
        {
          if (value is System.ComponentModel.INotifyPropertyChanged npc)
            npc.PropertyChanged += (s, e) => RefreshSubtestCommands();
          RefreshSubtestCommands();
        }
      }
    }

    public override void Confirm()
    {
      // A null or empty name shows a warning and returns without reaching the base Confirm.
      if (string.IsNullOrEmpty(Name))
      {
        Singleton<PopupWindowDialogService>.Instance.ShowMessage("Name field cannot be empty.", "Warning", "Cancel");
        return;
      }

      base.Confirm();
    }
  }

}
