/*
 * Presents a swappable IPm3302Client behind one stable object. Every operation goes straight to
 * whichever client is attached, and its five events are re-raised from the wrapper, so subscribers
 * never have to re-subscribe when the client underneath is replaced or dropped. A swap goes
 * through the base class's changing and changed events. The changing step moves the event handlers
 * from the old client to the new one, and the changed step announces the resulting connection and
 * acquisition state. Close detaches the client, and the status properties then fall back to empty
 * or false defaults.
 */
using Zaldefen.Common.Util;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using ObveDex.Data.Entities.Sites;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using ObveDex.Data.EfCore;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

public class Pm3302ClientWrapper : DisposableWrapperBase<IPm3302Client>, IPm3302Client
{
   /// <summary>
   /// Reports false instead of throwing while no client is attached, like the other status
   /// properties further down.
   /// </summary>
   public bool IsConnected => Implementation?.IsConnected ?? false;

   public event EventHandler <bool>? ConnectionStatusChanged;

   public event EventHandler<bool>? DataAquisitionRunningChanged;

   public event EventHandler<RegistrationDataUpdateMessage>? MeterDataUpdate;

   public event EventHandler<string>? MeterDataUpdateError;

   public event EventHandler<WfgStabilizationUpdate>? WfgStatusUpdate;

   public void LoadAnalyzerCapabilities() => Implementation.LoadAnalyzerCapabilities();

   public void StartCalibrationVerification(double kt, int seconds, int mode) => Implementation.StartCalibrationVerification(kt, seconds, mode);

   public void ExitCalibrationVerification() => Implementation.ExitCalibrationVerification();

   public void StartBlinkyScreen() => Implementation.StartBlinkyScreen();

   /// <summary>
   /// Stop calls use the null-conditional call, so they do nothing when no client is attached.
   /// Start, reconcile and query calls dereference Implementation directly and throw
   /// NullReferenceException in that state.
   /// </summary>
   public void StopBlinkyScreen() => Implementation?.StopBlinkyScreen();

   public IProbeChannelList ReconcileCustomerLoadTestProbes() => Implementation.ReconcileCustomerLoadTestProbes();

   public I3302MeterTestProvider.CustomerLoadTestStartParams StartCustomerLoadTest(double kt,
      ILoadTestSettings testParams, bool reportHarmonicData, bool reportWaveformData) => Implementation.StartCustomerLoadTest(kt, testParams, reportHarmonicData, reportWaveformData);

   public void StartHotScreen(PowerSet p1, PowerSet p2) => Implementation.StartHotScreen(p1, p2);

   public void StopHotScreen() => Implementation?.StopHotScreen();

   public IProbeChannelList ReconcileCtRatioTestProbes() => Implementation.ReconcileCtRatioTestProbes();

   public ICtRatioTestResults StartCtRatioTest(PhaseIndex phaseIndex, int ctWraps, TransformerTestMode testMode,
      double maxCtBurden) => Implementation.StartCtRatioTest( phaseIndex, ctWraps, testMode, maxCtBurden );

   public IProbeChannelList ReconcilePtRatioTestProbes() => Implementation.ReconcilePtRatioTestProbes();

   public IPtRatioTestResults StartPtRatioTest(PhaseIndex phaseIndex) => Implementation.StartPtRatioTest(phaseIndex);

   public TransformerBurdenMeasureResult StartCtBurdenMeasure(PhaseIndex phaseIndex, double? wireL, double wireD) =>
      Implementation.StartCtBurdenMeasure(phaseIndex, wireL, wireD);

   public TransformerBurdenMeasureResult StartPtBurdenMeasure(PhaseIndex phaseIndex, double? wireL, double wireD) =>
      Implementation.StartPtBurdenMeasure( phaseIndex, wireL, wireD );

   public IProbeChannelList ReconcileOverallTestProbes() => Implementation.ReconcileOverallTestProbes();

   public void StartOverallTest(double kt, ILoadTestSettings testParams) => Implementation.StartOverallTest( kt, testParams );

   public void InitPhantomLoad(PhantomLoadSetup setup) => Implementation.InitPhantomLoad(setup);

   public void RunPhantomLoad(PhantomLoadSetup setup, int index) => Implementation.RunPhantomLoad( setup, index );

   public void StopPhantomLoad() => Implementation?.StopPhantomLoad();

   public void StartPhantomLoadTest(PhantomLoadSetup setup, int index) => Implementation.StartPhantomLoadTest(setup, index);

   /// <summary>
   /// Detaching through SetImplementation(null) raises the changing event with a null new client.
   /// The old client's handlers are removed, and subscribers then receive false for both connection
   /// and acquisition status.
   /// </summary>
   public void Close() => SetImplementation(null);

   public IProbeChannelList GetHotscreenProbes() => Implementation.GetHotscreenProbes();

   public IProbeChannelList ReconcileCustomerDemandTestProbes() => Implementation.ReconcileCustomerDemandTestProbes();

   public I3302MeterTestProvider.CustomerDemandTestStartParams StartCustomerDemandTest(double kt, ILoadTestSettings testParams) =>
      Implementation.StartCustomerDemandTest(kt, testParams);

   public void ExitMeterTest() => Implementation.ExitMeterTest();

   public void StopDataPoll() => Implementation?.StopDataPoll();

   public void StartDataPoll() => Implementation.StartDataPoll();

   public Pm3302Config Refresh3302Configuration() => Implementation.Refresh3302Configuration();


   public Pm3302ClientWrapper()
   {
      // Handlers must move on every swap. If left on the old client, the wrapper would keep
      // relaying events from a client that is no longer in use. If missing from the new one, the
      // wrapper's events would go silent.
      ImplementationChanging += ( _, ald, nu ) =>
      {
         if ( ald != null )
         {
            ald.ConnectionStatusChanged -= Implementation_ConnectionStatusChanged;
            ald.DataAquisitionRunningChanged -= Implementation_DataAquisitionRunningChanged;
            ald.MeterDataUpdate -= Implementation_MeterDataUpdate;
            ald.MeterDataUpdateError -= Implementation_MeterDataUpdateError;
            ald.WfgStatusUpdate -= Implementation_WfgStatusUpdate;
         }

         if ( nu != null )
         {
            nu.ConnectionStatusChanged += Implementation_ConnectionStatusChanged;
            nu.DataAquisitionRunningChanged += Implementation_DataAquisitionRunningChanged;
            nu.MeterDataUpdate += Implementation_MeterDataUpdate;
            nu.MeterDataUpdateError += Implementation_MeterDataUpdateError;
            nu.WfgStatusUpdate += Implementation_WfgStatusUpdate;
         }
      };

      // Raised after the swap, so IsConnected and IsRunningDataAquisition already read the new
      // client. For example, after Close both events fire with false even if the old client never
      // reported a change.
      ImplementationChanged += ( _, impl ) =>
      {
         ConnectionStatusChanged?.Invoke( this, IsConnected );
         DataAquisitionRunningChanged?.Invoke( this, IsRunningDataAquisition );
      };
   }

   /// <summary>
   /// Each forwarder re-raises with the wrapper as sender, so listeners never see which underlying
   /// client produced the event.
   /// </summary>
   private void Implementation_MeterDataUpdateError( object? sender, string e ) => MeterDataUpdateError?.Invoke( this, e );

   private void Implementation_WfgStatusUpdate( object? sender, WfgStabilizationUpdate e ) => WfgStatusUpdate?.Invoke( this, e );

   private void Implementation_MeterDataUpdate( object? sender, RegistrationDataUpdateMessage e ) => MeterDataUpdate?.Invoke( this, e );

   private void Implementation_DataAquisitionRunningChanged( object? sender, bool e ) => DataAquisitionRunningChanged?.Invoke( this, e );

   /// <summary>
   /// Unlike the other forwarders, this one ignores the incoming value and sends the wrapper's own
   /// IsConnected, read from whichever client is attached at the moment of forwarding.
   /// </summary>
   private void Implementation_ConnectionStatusChanged( object? sender, bool e ) => ConnectionStatusChanged?.Invoke( this, IsConnected );

   /// <summary>
   /// Empty collections, null versions, ApiProductCode.None and default values are returned when no
   /// client is attached, so callers can read these properties at any time without a null check.
   /// </summary>
   public IReadOnlyList<double> CtBurdens => Implementation?.CtBurdens ?? Array.Empty<double>();

   public bool HasWfg => Implementation?.HasWfg ?? false;

   public string SerialNumber => Implementation?.SerialNumber ?? string.Empty;

   public Version? SoftwareVersion => Implementation?.SoftwareVersion ?? null;

   public ApiProductCode ApiProductCode => Implementation?.ApiProductCode ?? ApiProductCode.None;

   public Version? ApiVersion => Implementation?.ApiVersion ?? null;
   public bool IsRunningDataAquisition => Implementation?.IsRunningDataAquisition ?? false;
   public DateTimeOffset LastCalibration => Implementation?.LastCalibration ?? default;
   public bool CanOverallTest => Implementation?.CanOverallTest ?? false ;
   public bool CanBurdenMeasure => Implementation?.CanBurdenMeasure ?? false;
   public bool CanCtLoadBoost => Implementation?.CanCtLoadBoost ?? false;
   public bool CanCtDemag => Implementation?.CanCtDemag ?? false;
   public IReadOnlyCollection<string> SupportedServices => Implementation?.SupportedServices ?? Array.Empty<string>();

   /// <summary>
   /// The caller's database context is passed straight through; the wrapper neither creates nor
   /// disposes it.
   /// </summary>
   public void PushLegacyDb( TordeniaDbContext dbctx, SiteDescription testSite, IEnumerable<SiteDescription> sites ) => Implementation.PushLegacyDb(dbctx, testSite, sites);

   public IBatteryStatusBlock GetBatteryStatus() => Implementation.GetBatteryStatus();

   public Pm3302Config Get3302Configuration() => Implementation.Get3302Configuration();

   public void Update3302Configuration( Pm3302Config config ) => Implementation.Update3302Configuration( config );
}
