/*
 * Edits the parameters of an integrated on-site meter test, starting from a saved setup and
 * limited by what the connected device can do, then returns them as SiteTestParameters. The
 * constructor reads the device's capabilities first, fills the list of enabled setups and loads
 * the selected one. It then follows selection changes so that each newly picked setup overwrites
 * the editable fields. The phantom-load list is rebuilt whenever a setup loads or the excluded-id
 * collection changes. Confirming applies the capability gates again, so the result has no test the
 * device cannot run.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Zaldefen.Common.Collections;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;

public class IntegratedSiteTestSetupViewModel : SelectionViewModel<SiteTestParameters>
{
    /// <summary>
    /// Builds the view model from singleton Dummy instances, with the same DummyPm3302Client
    /// serving as both the device client and the phantom load provider.
    /// </summary>
    public IntegratedSiteTestSetupViewModel() : this(Singleton<DummyDialogService>.Instance,
        Singleton<DummyPm3302Client>.Instance, Singleton<DummyTestDb>.Instance, Singleton<DummyPm3302Client>.Instance)
    {
    }
    private OpenMasterTestRecord masterTestRecord;
    private ItemSelectViewModel<int> demandTestTime;
    protected readonly IDialogService dialogService;
    private readonly TordeniaDbContext setupProvider;
    private readonly double wfgMaxCurrent;
    /// <summary>
    /// Ids of phantom load setups kept out of the selectable list.
    /// </summary>
    private IReadOnlyCollection<long> dirtyPlSetups;
    private bool doDemandTest;
    private bool canDoOverallTest;
    private bool doOverallTest;
    private bool syncToClock;
    private bool ctDoubleWrap;
    private bool doPtRatioTest;
    private bool hasWfg;
    private bool doPhantomLoadTest;
    public ItemSelectViewModel<IntegratedSiteTestSetup> TestSetups { get; } = new ();
    public EnumSelectViewModel<EnergyMode> EnergyMode { get; } = new (Models.PowerMaster.Pm3302.IRegistrationDataExtenstions.FieldTestModes);
    public OpenMasterTestRecord MasterTestRecord
    {
        get => masterTestRecord;
        set => SetProperty(ref masterTestRecord, value);
    }
    public bool DoCustomerLoad
    {
        get => doCustomerLoad;
        set => SetProperty(ref doCustomerLoad, value);
    }
    public bool DoDemandTest
    {
        get => doDemandTest;
        set => SetProperty(ref doDemandTest, value);
    }
    public int TestTime
    {
        get => testTime;
        set => SetProperty(ref testTime, value);
    }
    public int TestRevs
    {
        get => testRevs;
        set => SetProperty(ref testRevs, value);
    }
    public ItemSelectViewModel<int> DemandTestTime
    {
        get => demandTestTime; 
        private set => SetProperty(ref demandTestTime, value);
    }
    public bool SyncToClock
    {
        get => syncToClock;
        set => SetProperty(ref syncToClock, value);
    }
    public bool CanDoOverallTest
    {
        get => canDoOverallTest;
        set => SetProperty(ref canDoOverallTest, value);
    }
    public bool DoOverallTest
    {
        get => doOverallTest;
        set => SetProperty(ref doOverallTest, value);
    }
    public bool IsTransformerRated
    {
        get => isTransformerRated;
        set => SetProperty(ref isTransformerRated, value);
    }
    public bool CanBurdenAdd { get; }
    public bool DoCtRatioTest
    {
        get => doCtRatioTest;
        set => SetProperty(ref doCtRatioTest, value);
    }
    public EnumSelectViewModel<TransformerTestMode> CtTestMode { get; } = new ();
    public bool CtDoubleWrap
    {
        get => ctDoubleWrap;
        set => SetProperty(ref ctDoubleWrap, value);
    }
    public ItemSelectViewModel<double> MaxBurden { get; }
    public bool DoPtRatioTest
    {
        get => doPtRatioTest;
        set => SetProperty(ref doPtRatioTest, value);
    }
    public bool CanBurdenMeasure
    {
        get => canBurdenMeasure;
        set => SetProperty(ref canBurdenMeasure, value);
    }
    public bool DoCtBurdenMeasure
    {
        get => doCtBurdenMeasure;
        set => SetProperty(ref doCtBurdenMeasure, value);
    }
    public bool DoPtBurdenMeasure
    {
        get => doPtBurdenMeasure;
        set => SetProperty(ref doPtBurdenMeasure, value);
    }

    public bool HasWfg
    {
        get => hasWfg;
        set => SetProperty(ref hasWfg, value);
    }

    public bool DoPhantomLoadTest
    {
        get => doPhantomLoadTest;
        set => SetProperty(ref doPhantomLoadTest, value);
    }

    public ItemSelectViewModel<PhantomLoadSetup> PhantomLoadSetups { get; } = new();

    public IReadOnlyCollection<long> DirtyPlSetups
    {
        get => dirtyPlSetups;
        set
        {
            // Subscribes only when the reference actually changes and the new collection raises
            // change notifications; a plain collection filters the list just once, on the next
            // reload.
            var old = dirtyPlSetups;
            if (SetProperty(ref dirtyPlSetups, value))
            {
                if (old is INotifyCollectionChanged oldChanged)
                {
                    oldChanged.CollectionChanged -= DirtyPlSetup_CollectionChanged;
                }
                if (dirtyPlSetups is INotifyCollectionChanged changed)
                {
                    changed.CollectionChanged += DirtyPlSetup_CollectionChanged;
                }
            }
        }
    }

    /// <summary>
    /// Reloads with no preferred id, so the first entry in the rebuilt list is selected; null if
    /// the list is empty.
    /// </summary>
    private void DirtyPlSetup_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        LoadPlSetups();
    }

    private readonly RunX runOnce = new();
    
    /// <summary>
    /// These defaults apply before any setup loads; IsTransformerRated stays true unless set from
    /// outside, and it gates several tests in LoadSetup.
    /// </summary>
    private bool doCustomerLoad = true;
    private int testTime = 120;
    private int testRevs = 3;
    private bool isTransformerRated = true;
    private bool doCtRatioTest = true;
    private bool canBurdenMeasure = true;
    private bool doCtBurdenMeasure = true;
    private bool doPtBurdenMeasure = true;
    public IntegratedSiteTestSetupViewModel(IDialogService dialogService, IPm3302Client pmDevClient, TordeniaDbContext setupProvider,
        I3302PhantomLoadProvider loadbox)
    {
        this.dialogService = dialogService;
        // The database context is registered with the view model's disposables, so it is disposed
        // along with this object.
        this.setupProvider = disposables.Add(setupProvider);
        wfgMaxCurrent = pmDevClient.WfgMaxCurrent;
        HasWfg = loadbox.HasWfg;
        // With no CT burdens, MaxBurden holds a single 0 so that the forced selection of 0 in
        // LoadSetup is a valid item.
        CanBurdenAdd = pmDevClient.CtBurdens.Count > 0;
        if (CanBurdenAdd)
        {
            // Sorted ascending because LoadSetup takes the last burden not above the saved one;
            // for burdens {2, 0.5, 1} and a saved 1.5 it picks 1, and a saved value below every
            // burden yields 0.
            MaxBurden = new ItemSelectViewModel<double>(pmDevClient.CtBurdens.OrderBy(x => x));
        }
        else
        {
            MaxBurden = new ItemSelectViewModel<double>(new double[] { 0 });
        }
        CanBurdenMeasure = pmDevClient.CanBurdenMeasure;
        // Only enabled setups can be chosen.
        TestSetups.Init(setupProvider.TestSetups.Where(x => x.IsEnabled));
        CanDoOverallTest = pmDevClient.CanOverallTest;
        // A configured interval of 3 or 5 minutes picks its own list; any other value falls back
        // to the 15-minute list.
        DemandTestTime = Properties.Settings.Default.DemandIntervalTime switch
        {
            3 => new ItemSelectViewModel<int>(DEMAND3),
            5 => new ItemSelectViewModel<int>(DEMAND5),
            _ => new ItemSelectViewModel<int>(DEMAND15),
        };
        // Must run after the capability properties above are set, because LoadSetup reads
        // CanDoOverallTest, CanBurdenAdd and CanBurdenMeasure; the handler is attached afterwards,
        // so the first setup loads only once.
        LoadSetup(TestSetups.Selection);
        TestSetups.SelectionChanged += TestSetups_SelectionChanged;
    }

    private void TestSetups_SelectionChanged(object sender, IntegratedSiteTestSetup e)
    {
        LoadSetup(e);
    }

    private void LoadSetup(IntegratedSiteTestSetup? setup)
    {
        if (setup is null) { return; }
        // The loading dialog stays up until the method returns, when the using declaration
        // disposes it.
        using var _ = dialogService.ShowTemporaryDialog(Properties.Strings.Dlg_LoadingIstSetup, string.Empty);
        DoCustomerLoad = setup.DoCustomerLoadTest;
        DoDemandTest = setup.DoDemandTest;
        // Each saved flag is ANDed with the capability checks; for example, a setup that asks for
        // the overall test on a device without it loads as false.
        DoOverallTest = CanDoOverallTest && IsTransformerRated && setup.DoOverallTest;
        EnergyMode.Selection = setup.EnergyTestMode;
        // The cast truncates fractional seconds, so 90.7 s becomes 90.
        TestTime = (int) setup.TestTime.TotalSeconds;
        TestRevs = setup.TestRevs;
        SyncToClock = setup.SyncToTimeClock;
        DemandTestTime.Selection = (int) setup.DemandInterval.TotalMinutes;
        DoCtRatioTest = IsTransformerRated && setup.DoCtRatioTest;
        // Without selectable burdens, the saved mode is ignored and full burden is forced.
        CtTestMode.Selection = CanBurdenAdd ? setup.CtTestMode : TransformerTestMode.RatioOnly;
        MaxBurden.Selection = CanBurdenAdd ? MaxBurden.LastOrDefault(x => x <= setup.CtMaxBurden) : 0;
        DoPtRatioTest = IsTransformerRated && setup.DoPtRatioTest;
        DoCtBurdenMeasure = CanBurdenMeasure && IsTransformerRated && setup.DoCtBurdenMeasure;
        DoPtBurdenMeasure = CanBurdenMeasure && IsTransformerRated && setup.DoPtBurdenMeasure;
        DoPhantomLoadTest = setup.DoPhantomLoadTest;
        // Passing the saved phantom load id keeps that setup in the list even if it has since been
        // disabled.
        LoadPlSetups(setup?.PhantomLoadSetup?.Id);
    }

    private void LoadPlSetups()
    {
        LoadPlSetups(null);
    }
    private void LoadPlSetups(long? setupId)
    {
        IQueryable<PhantomLoadSetup> q = setupProvider.PhantomLoadSetups;
        if (setupId.HasValue)
        {
            // The saved setup may be disabled but is still listed so it can be reselected.
            q = q.Where(x => x.IsEnabled || x.Id == setupId);
        }
        else
        {
            q = q.Where(x => x.IsEnabled);
        }
        if (DirtyPlSetups is not null)
        {
            // EF Core turns Contains on the id collection into a set filter in the query.
            q = q.Where(x => !DirtyPlSetups.Contains(x.Id));
        }

        // The query also receives the waveform generator's maximum current and the meter class,
        // which is null when no master test record is set.
        q = q.FilterByMaxCurrent(wfgMaxCurrent, MasterTestRecord?.SiteVersion.Meter.Asset?.Class);
        PhantomLoadSetups.Clear();
        PhantomLoadSetups.AddAll(q);
        // Prefers the requested id, then the first item; with a null id the first clause never
        // matches.
        PhantomLoadSetups.Selection = PhantomLoadSetups.FirstOrDefault(x => x.Id == setupId) ?? PhantomLoadSetups.FirstOrDefault();
    }

    /// <summary>
    /// The CT and PT ratio flags are passed as they stand, while overall, burden and phantom load
    /// tests are gated again here because their properties can be set after loading.
    /// </summary>
    protected override SiteTestParameters? DoConfirm()
    {
        return new()
        {
            DoCustomerLoadTest =  DoCustomerLoad,
            DoOverallTest = CanDoOverallTest && DoOverallTest,
            CustomerLoadTestSetup = new()
            {
                EnergyTestMode = EnergyMode.Selection,
                DoDemandTest = DoDemandTest,
                DemandTestTime = TimeSpan.FromMinutes(DemandTestTime.Selection),
                TestTime = TimeSpan.FromSeconds(TestTime),
                TestRevs = TestRevs,
                SyncToTimeClock = SyncToClock,
            },
            DoCtRatioTest = DoCtRatioTest,
            CtRatioTestSetup = new CtRatioTestSetup
            {
                Wraps = CtDoubleWrap ? 2 : 1,
                TestMode = CtTestMode.Selection,
                MaxBurden = MaxBurden.Selection,
            },
            DoPtRatioTest =DoPtRatioTest,
            DoCtBurdenMeasure = CanBurdenMeasure && DoCtBurdenMeasure,
            DoPtBurdenMeasure = CanBurdenMeasure && DoPtBurdenMeasure,
            DoPhantomLoadTest = HasWfg && DoPhantomLoadTest,
            PhantomLoadSetup = PhantomLoadSetups.Selection,
        };
    }

    /// <summary>
    /// Reset throws away edits by reloading the currently selected saved setup.
    /// </summary>
    protected override void DoReset()
    {
        LoadSetup(TestSetups?.Selection);
    }

    protected override bool CanReset() => true;

    /// <summary>
    /// Demand intervals offered, in minutes, for each configured base interval.
    /// </summary>
    private static readonly IEnumerable<int> DEMAND3 = [3, 6, 9, 12, 15, 30, 60];
    private static readonly IEnumerable<int> DEMAND5 = [5, 10, 15, 30, 60];
    private static readonly IEnumerable<int> DEMAND15 = [15, 30, 45, 60];
}
