/*
 * Lets the user run one supplemental test at a time and then returns to this selection screen.
 * Each Start method resolves a runner through the locator, hands it the master test record,
 * subscribes GoBackToSelection to both its cancel and forward navigation, and gives it focus. The
 * two burden measurements await the runner's test sequence before giving it focus. Phantom load
 * setups are read from the database context, minus the ids in DirtyPlSetups, and filtered by the
 * waveform generator's maximum current and the meter class. MasterTestRecord must be set before
 * any Start method runs, because every runner receives it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Microsoft.EntityFrameworkCore;
using CommunityToolkit.Mvvm.Input;

using Zaldefen.Common.Collections;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.Setups;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental {
class IndividualTestSelectionViewModel : NavigableViewModel {

  /// <summary>
  /// Ids of phantom load setups to leave out of the list that LoadPlSetups builds.
  /// </summary>
  private IReadOnlyCollection<long> dirtyPlSetups;

  // dependency
  private IPm3302Client client;
  private IViewModelLocator vmLocator;
  /// <summary>
  /// Registered with this view model's disposables, and the same context serves every LoadPlSetups
  /// query.
  /// </summary>
  private TordeniaDbContext dbCtx;

  // properties
  private OpenMasterTestRecord masterTestRecord;
  private SiteTestParameters testSetup;

  public ICommand DoCustomerLoadTestCommand { get; }
  public ICommand DoPhantomLoadTestCommand { get; }
  public ICommand DoCtTestCommand { get; }
  public ICommand DoCtBurdenTestCommand { get; }
  public ICommand DoOverallTestCommand { get; }
  public ICommand DoPtRatioTestCommand { get; }
  public ICommand DoPtBurdenMeasureCommand { get; }
  public ICommand BackButton { get; }

  public OpenMasterTestRecord MasterTestRecord {
    get { return this.masterTestRecord; }
    set { this.SetProperty(ref this.masterTestRecord, value); }
  }
  public IReadOnlyCollection<long> DirtyPlSetups {
    get { return this.dirtyPlSetups; }
    set {
      // The handler is attached only when the value actually changes and the new collection raises
      // change notifications. A plain collection is read only when LoadPlSetups runs.
      var oldSetups = this.dirtyPlSetups;
      if(this.SetProperty(ref this.dirtyPlSetups, value)) {
        if(oldSetups is INotifyCollectionChanged oldNcc) {
          oldNcc.CollectionChanged -= this.DirtyPlSetup_CollectionChanged;
        }
        if(this.dirtyPlSetups is INotifyCollectionChanged ncc) {
          ncc.CollectionChanged += this.DirtyPlSetup_CollectionChanged;
        }
      }
    }
  }

  /// <summary>
  /// Reloads only while the phantom load runner has focus. Otherwise the next StartPhantomLoadTest
  /// reads the current ids anyway.
  /// </summary>
  private void DirtyPlSetup_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
    if(this.Focus is PhantomLoadTestRunner runner) {
      this.LoadPlSetups(runner);
    }
  }


  /// <summary>
  /// Uses the singleton instances of DummyTestDb, ResourceLocator and DummyPm3302Client.
  /// </summary>
  public IndividualTestSelectionViewModel()
  : this(Singleton<DummyTestDb>.Instance, Singleton<ResourceLocator>.Instance, Singleton<DummyPm3302Client>.Instance) {
  }

  public IndividualTestSelectionViewModel(TordeniaDbContext dbCtx, IViewModelLocator vmLocator, IPm3302Client client) {
    this.client = client;
    this.vmLocator = vmLocator;
    this.dbCtx = this.disposables.Add(dbCtx);
    this.BackButton = new RelayCommand(this.RaiseReleaseFocus);
    this.DoCustomerLoadTestCommand = new RelayCommand(this.StartCustomerLoadTest);
    // Can execute only while the client reports HasWfg, so a phantom load test is never started
    // without a waveform generator.
    this.DoPhantomLoadTestCommand = new RelayCommand(this.StartPhantomLoadTest, () => this.client.HasWfg);
    this.DoOverallTestCommand = new RelayCommand(this.StartOverallTest);
    client.LoadAnalyzerCapabilities();
    this.DoCtBurdenTestCommand = new AsyncRelayCommand(this.StartCtBurdenTest);
    this.DoPtRatioTestCommand = new RelayCommand(this.StartPtRatioTest);
    this.DoPtBurdenMeasureCommand = new AsyncRelayCommand(this.StartPtBurdenTest);
    this.DoCtTestCommand = new RelayCommand(this.StartCtTest);
  }

  public void StartCustomerLoadTest() {
    var runner = this.vmLocator.ResolveViewModel<CustomerLoadTestRunner>();
    runner.SetMasterTestRecord(this.MasterTestRecord);
    runner.NavigateCancel += this.GoBackToSelection;
    runner.NavigateForward += this.GoBackToSelection;
    this.SetFocus(runner);
  }

  public void StartPhantomLoadTest() {
    var runner = this.vmLocator.ResolveViewModel<PhantomLoadTestRunner>();
    runner.SetMasterTestRecord(this.MasterTestRecord);
    LoadPlSetups(runner);
    runner.NavigateCancel += this.GoBackToSelection;
    runner.NavigateForward += this.GoBackToSelection;
    this.SetFocus(runner);
  }

  /// <summary>
  /// Builds one query and runs it when AddAll enumerates it. For example, with setups 3 and 5
  /// enabled, setup 7 chosen for the site but disabled, and DirtyPlSetups holding 5, the query
  /// keeps 3 and 7, and then the current filter may drop either of them.
  /// </summary>
  private void LoadPlSetups(PhantomLoadTestRunner plRunner) {
    // List from db of available phantom load setups
    var plSetup = this.MasterTestRecord.Site.Setup.PhantomLoadSetup;
    IQueryable<PhantomLoadSetup> plSetupQ;

    // if null then user did not set any PL setup
    if(plSetup is null) {
      // so just user the enabled ones
      plSetupQ = this.dbCtx.PhantomLoadSetups.Where(x => x.IsEnabled);
    } else {
      // else use the one user selected along with any enabled ones
      plSetupQ = this.dbCtx.PhantomLoadSetups.Where(x => x.IsEnabled || x.Id == plSetup.Id);
    }

    // but limit all those to ones that have not been locally defined (newly created)
    var myPlSetupQ = plSetupQ.Where(x => !this.DirtyPlSetups.Contains(x.Id));

    // further filter by the max wfg current capability
    var wfgMaxCurrent = this.client.WfgMaxCurrent;
    var meterClass = this.MasterTestRecord.SiteVersion.Meter.Asset?.Class;
    // The result replaces plSetupQ, so the enabled, dirty and current filters all apply to the
    // enumeration below.
    plSetupQ = myPlSetupQ.FilterByMaxCurrent(wfgMaxCurrent, meterClass);

    // and put into the view for this runner
    plRunner.PhantomLoadSetups.Clear();
    plRunner.PhantomLoadSetups.AddAll(plSetupQ);

    // select the preferred load setup
    plRunner.PhantomLoadSetup = plRunner.PhantomLoadSetups.FirstOrDefault(x => x.Id == plSetup?.Id) ?? plRunner.PhantomLoadSetups.FirstOrDefault();
  }

  public void StartOverallTest() {
    var runner = this.vmLocator.ResolveViewModel<OverallTestRunner>();
    runner.SetMasterTestRecord(this.MasterTestRecord);
    runner.NavigateCancel += this.GoBackToSelection;
    runner.NavigateForward += this.GoBackToSelection;
    this.SetFocus(runner);
  }

  public async Task StartCtBurdenTest() {
    var runner = this.vmLocator.ResolveViewModel<CtBurdenMeasureRunner>();
    runner.SetMasterTestRecord(this.MasterTestRecord);
    runner.NavigateCancel += this.GoBackToSelection;
    runner.NavigateForward += this.GoBackToSelection;
    // The sequence finishes before the runner gains focus. If it throws, focus stays on this
    // screen, but the navigation handlers are already subscribed.
    await runner.RunTestSequence();
    this.SetFocus(runner);
  }

  public void StartCtTest() {
    var runner = this.vmLocator.ResolveViewModel<CtRatioRunner>();
    runner.SetMasterTestRecord(this.MasterTestRecord);
    runner.NavigateCancel += this.GoBackToSelection;
    runner.NavigateForward += this.GoBackToSelection;
    this.SetFocus(runner);
  }

  public void StartPtRatioTest() {
    var runner = this.vmLocator.ResolveViewModel<PtRatioRunner>();
    runner.SetMasterTestRecord(this.MasterTestRecord);
    runner.NavigateCancel += this.GoBackToSelection;
    runner.NavigateForward += this.GoBackToSelection;
    this.SetFocus(runner);
  }

  public async Task StartPtBurdenTest() {
    var runner = this.vmLocator.ResolveViewModel<PtBurdenMeasureRunner>();
    runner.SetMasterTestRecord(this.MasterTestRecord);
    runner.NavigateCancel += this.GoBackToSelection;
    runner.NavigateForward += this.GoBackToSelection;
    await runner.RunTestSequence();
    this.SetFocus(runner);
  }

  /// <summary>
  /// Shared by every runner's cancel and forward events. Events from a sender that CheckFocus
  /// rejects are ignored; otherwise focus returns to this selection screen.
  /// </summary>
  private void GoBackToSelection(object sender, EventArgs e) {
    if(!this.CheckFocus(sender)) return;
    this.SetFocus(this);
  }

}
}
