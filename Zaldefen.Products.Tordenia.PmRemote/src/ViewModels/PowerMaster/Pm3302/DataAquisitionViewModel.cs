/*
 * Holds three-phase meter readings for display and refreshes them whenever a DmmData message is
 * sent through the default weak-reference messenger. Each reading set is a private observable
 * object exposed only through a read-only interface property, so outside code can read it while
 * only LoadDmmData writes to it. The constructor registers that handler, and each message then
 * overwrites all eleven sets at once.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Zaldefen.Common.Math;
using ObveDex.Model;
using ObveDex.Mvvm.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302;

[Obsolete]
public class DataAquisitionViewModel : ObservableObject
{
    /// <summary>
    /// Maps each voltage and current slot to the phase it is metered as; nothing in this class
    /// changes it after construction.
    /// </summary>
    public IPhaseArray<MeteredPhase> PhaseDefinitions => phaseDefinitions;
    private readonly ObservableThreePhaseArray<MeteredPhase> phaseDefinitions = new ObservableThreePhaseArray<MeteredPhase>
    {
        V1 = MeteredPhase.A,
        V2 = MeteredPhase.B,
        V3 = MeteredPhase.C,
        I1 = MeteredPhase.A,
        I2 = MeteredPhase.B,
        I3 = MeteredPhase.C
    };
    
    /// <summary>
    /// These phasors are starting values shown only until the first DmmData message arrives and
    /// LoadDmmData overwrites them.
    /// </summary>
    public IReadOnlyPhasorArray RmsValues => rmsValues;
    private readonly ObservablePhasorArray rmsValues = new ObservablePhasorArray
    {
        V1 = new Phasor(120, 0),
        V2 = new Phasor(120, 120),
        V3 = new Phasor(120, 240),
        I1 = new Phasor(5, 0),
        I2 = new Phasor(5, 120),
        I3 = new Phasor(5, 240)
    };

    public IReadOnlyPhaseValueSet<double> FundVoltage => fundVoltage;
    private readonly ObservablePhaseValueSet<double> fundVoltage = new ObservablePhaseValueSet<double>();
    
    public IReadOnlyPhaseValueSet<double> FundCurrent => fundCurrent;
    private readonly ObservablePhaseValueSet<double> fundCurrent = new ObservablePhaseValueSet<double>();

    public IReadOnlyPhaseValueSet<double> Delta => delta;
    private readonly ObservablePhaseValueSet<double> delta = new ObservablePhaseValueSet<double>();
    
    public IReadOnlyPhaseValueSet<double> PowerFactor => powerFactor;
    private readonly ObservablePhaseValueSet<double> powerFactor = new ObservablePhaseValueSet<double>();

    public IReadOnlyPhaseValueSet<double> W => w;
    private readonly ObservablePhaseValueSet<double> w = new ObservablePhaseValueSet<double>();
    
    public IReadOnlyPhaseValueSet<double> Va => va;
    private readonly ObservablePhaseValueSet<double> va = new ObservablePhaseValueSet<double>();
    
    public IReadOnlyPhaseValueSet<double> Var => var;
    private readonly ObservablePhaseValueSet<double> var = new ObservablePhaseValueSet<double>();

    public IReadOnlyPhaseValueSet<double> Vthd => vthd;
    private readonly ObservablePhaseValueSet<double> vthd = new ObservablePhaseValueSet<double>();
    
    public IReadOnlyPhaseValueSet<double> Ithd => ithd; 
    private readonly ObservablePhaseValueSet<double> ithd = new ObservablePhaseValueSet<double>();
    
    public IReadOnlyPhaseValueSet<double> Hz => hz;
    private readonly ObservablePhaseValueSet<double> hz = new ObservablePhaseValueSet<double>();
    
    public DataAquisitionViewModel()
    {
        // The default messenger holds this registration weakly, so it does not keep the view model
        // alive; the handler runs on whichever thread sends the message.
        WeakReferenceMessenger.Default.Register<DmmData>(this, LoadDmmData);
    }

    /// <summary>
    /// Copies into the existing readonly field objects rather than replacing them, so each property
    /// returns the same instance for the object's whole life.
    /// </summary>
    public void LoadDmmData(object recipient, DmmData data)
    {
        rmsValues.Copy(data.RmsValues);
        fundVoltage.Copy(data.FundVoltage);
        fundCurrent.Copy(data.FundCurrent);
        delta.Copy(data.Delta);
        powerFactor.Copy(data.PowerFactor);
        w.Copy(data.W);
        va.Copy(data.Va);
        var.Copy(data.Var);
        vthd.Copy(data.Vthd);
        ithd.Copy(data.Ithd);
        hz.Copy(data.Hz);
    }
}
