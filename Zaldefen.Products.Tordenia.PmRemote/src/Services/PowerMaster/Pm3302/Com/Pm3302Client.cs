/*
 * Drives a remote test set over a request/response serial protocol: every operation builds a
 * header dictionary, sends a named request through the wrapped SimpleSerialServer and reads typed
 * values back from the response headers. Streaming tests follow one pattern: open an acquisition
 * handle, send a start request, then poll on a background task that parses each response into
 * meter data and raises MeterDataUpdate until the host marks the data final. Capabilities, CT
 * burden levels, load-box current and the configuration cache are fields filled by earlier
 * requests and read by later ones. For that reason LoadAnalyzerCapabilities, HasWfg and
 * Get3302Configuration should run before the tests and uploads that depend on them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using Zaldefen.Common.IO;
using Zaldefen.Common.Math;
using Zaldefen.Common.Net.SimpleIpc;
using Zaldefen.Common.Util;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.Legacy;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302.Com
{
	/// <summary>
	/// Several provider interfaces are implemented on one object, so all tests share a single
	/// serial connection, one data-poll token source and one configuration cache.
	/// </summary>
	public class Pm3302Client : PmClientBase, IPm3302Client, I3302MeterTestProvider, I3302SiteInformationProvider, I3302TransformerTestProvider, I3302TransformerBurdenMeasureProvider, I3302PhantomLoadProvider, IDisposable
	{
		/// <summary>
		/// Tracks whether the hot screen is running; StartHotScreen sets it and StopHotScreen
		/// clears it.
		/// </summary>
		public enum Operation : int
		{
			IDLE,
			HOTSCREEN_ACTIVE
		}

		/// <summary>
		/// Header sent to ask the host for deflated payloads, and read back on responses to learn
		/// whether the body actually is deflated.
		/// </summary>
		private const string OP_COMPRESS = "COMPRESSED";

		private const string OP_INCLUDE_HARMDATA = "HARMONIX";

		private const string OP_INCLUDE_WAVEDATA = "WAVEFORM";

		private static readonly IProbeChannelDefinition ADB_STATUS_UNUSED = new ProbeChannelDefinition() { Color = "Yellow" };

		/// <summary>
		/// Hosts whose ApiVersion is below this value get plain XML uploads; 1.1 or later get
		/// deflated bodies with the COMPRESSED flag set.
		/// </summary>
		private static readonly Version API_SITE_COMPRESS_VERSION = new Version(1, 1);

		/// <summary>
		/// Fetched on first access to LastCalibration only, so creating the client costs no
		/// request; an exception from the fetch reaches that first caller.
		/// </summary>
		private readonly Lazy<DateTimeOffset> lastCalibration;

		/// <summary>
		/// The single transport that every request goes through; Start, Stop and Close act on it
		/// directly.
		/// </summary>
		private readonly SimpleSerialServer impl;

		/// <summary>
		/// Guards Dispose so that Close runs and Disposed is raised at most once.
		/// </summary>
		private bool disposedValue;

		/// <summary>
		/// Test mode value sent with PULSE_SCREEN.START.
		/// </summary>
		private const int BLINKY_TESTMODE_CUSTOMER_LOAD = 2;

		/// <summary>
		/// Pause in milliseconds between METER_TEST.DATA_REQUEST polls, so data is requested about
		/// twice a second plus the round-trip time.
		/// </summary>
		private const int DATA_POLL_WAIT = 500;

		/// <summary>
		/// Pause in milliseconds between pulse-status polls on the blinky screen.
		/// </summary>
		private const int BLINKY_POLL_WAIT = 250;

		/// <summary>
		/// Replaced on each StartDataPoll, which cancels the previous source; DoDataPoll takes the
		/// current source when it starts, so StopDataPoll ends the loop by cancelling it.
		/// </summary>
		private CancellationTokenSource? data_aquisition_source;

		/// <summary>
		/// Created by StartBlinkyScreen; StopBlinkyScreen and DoBlinkyPoll dereference it, so both
		/// require that StartBlinkyScreen ran first.
		/// </summary>
		private CancellationTokenSource? blinky_screen_source;

		public const int WFG_TIMEOUT_MS = -1;

		/// <summary>
		/// Timeout for a CT or PT ratio test request, in milliseconds (90 seconds), because the
		/// host answers only after the whole test has run.
		/// </summary>
		public const int CT_TEST_MAX_TIMEOUT = 90000;

		/// <summary>
		/// Capability header names read from the configuration response; when a header is missing,
		/// overall test and burden measurement default to true, load boost and demagnetization to
		/// false.
		/// </summary>
		private const string HAS_OVERALL_TEST = "HAS_OVERALL_TEST";

		private const string HAS_BURDEN_MEASUREMENT = "HAS_BURDEN_MEASUREMENT";

		private const string HAS_CT_LOAD_BOOST = "HAS_CT_LOAD_BOOST";

		private const string HAS_CT_DEMAG = "HAS_CT_DEMAG";

		/// <summary>
		/// Gets this clients serial number
		/// </summary>
		public string SerialNumber { get; init; }

		/// <summary>
		/// Gets this clients firmware version.
		/// </summary>
		public Version SoftwareVersion { get; init; }

		/// <summary>
		/// Gets this clients API version.
		/// </summary>
		public Version ApiVersion { get; init; }

		/// <summary>
		/// Gets this clients product type.
		/// </summary>
		public ApiProductCode ApiProductCode { get; init; }

		/// <summary>
		/// Filled by LoadConstantCapabilities with service names from which a trailing ".srv" has
		/// been removed.
		/// </summary>
		private readonly HashSet<string> supportedServices = new HashSet<string>();

		/// <summary>
		/// Gets the maximum current of the attached load box.
		/// </summary>
		public double WfgMaxCurrent { get; protected set; } = 5.0;

		/// <summary>
		/// Gets the current operation the 3302 has active.
		/// </summary>
		public Operation CurrentOperation { get; private set; }

		/// <summary>
		/// Gets the list of services the remote unit reports as supported.
		/// </summary>
		public IReadOnlyCollection<string> SupportedServices => supportedServices;

		/// <summary>
		/// Gets a list of the remote units ct burden add settings.
		/// </summary>
		public IReadOnlyList<double> CtBurdens { get; private set; } = Array.Empty<double>();

		/// <summary>
		/// Gets the last calibration datetime.
		/// </summary>
		public DateTimeOffset LastCalibration => lastCalibration.Value;

		/// <summary>
		/// Gets or sets a flag if this class has an overall test available.
		/// </summary>
		public bool CanOverallTest { get; set; }

		/// <summary>
		/// Gets or sets a flag if this class has a burden measurement support.
		/// </summary>
		public bool CanBurdenMeasure { get; set; }

		/// <summary>
		/// Gets or sets a flag if the remote endpoint had ct load boost support.
		/// </summary>
		public bool CanCtLoadBoost { get; set; }

		/// <summary>
		/// Gets or sets a flag if the remote endpoint has ct demagnetization support.
		/// </summary>
		public bool CanCtDemag { get; set; }

		/// <summary>
		/// Wraps a raw stream in a new SimpleSerialServer; the client then owns that server and
		/// stops it on Close.
		/// </summary>
		public Pm3302Client(Stream stream)
			: this(new SimpleSerialServer(stream))
		{
		}

		public Pm3302Client(SimpleSerialServer server)
		{
			impl = server;
			// When the transport reports that the link has closed, Close stops the server and
			// clears IsConnected, so a dropped cable leaves the client disconnected.
			server.OnStatusConnectionStatusChange += (object? _, bool isOpen) =>
			{
				if (!isOpen)
				{
					Close();
				}
			};

            // Deferred so that the 45-second calibration-date request happens only when
            // LastCalibration is first read.
            lastCalibration = new Lazy<DateTimeOffset>(GetLastCalDate, LazyThreadSafetyMode.PublicationOnly);
		}

		public void StreamStatusChanged(object? sender, bool e)
		{
			IsConnected = e;
		}

		/// <summary>
		/// Burden levels are fetched before static capabilities; a burden failure throws out of
		/// here, but a static-capability failure is swallowed.
		/// </summary>
		public void LoadAnalyzerCapabilities()
		{
			GetCtBurdens();
			LoadConstantCapabilities();
		}

		protected void LoadConstantCapabilities()
		{
			try
			{
				// POWERMASTER.STATIC.GET answers with SERVICES.COUNT and indexed SERVICES[i]
				// entries; a count that is missing is read as 0, which leaves the set empty.
				IReadOnlyDictionary<string, string> response = impl.PrepareRequest("POWERMASTER.STATIC.GET").Send().Headers;

                // Cleared before reading, so each refresh replaces the set, and an exception
                // part-way through leaves only the entries added so far.
                supportedServices.Clear();
				int count = response.GetInt32("SERVICES.COUNT", 0);
				for (int i = 0; i < count; i++)
				{
					string key = response.Get($"SERVICES[{i}]")!;
					// Strips the four-character suffix case-insensitively, so "METER_TEST.srv" and
					// "METER_TEST.SRV" are both stored as "METER_TEST"; names without it are kept
					// unchanged.
					if (key.EndsWith(".srv", StringComparison.InvariantCultureIgnoreCase))
					{
						key = key[..^4];
					}
					supportedServices.Add(key);
				}
			}
			catch
			{ }
		}

		private DateTimeOffset GetLastCalDate()
		{
			try
			{
                Trace.WriteLine("Requesting last calibration date...");
                string value = impl.PrepareRequest("POWERMASTER.LAST_CAL_DATE")
                    .WithTimeout(45000)
                    .Send()
                    .Headers.Get("POWERMASTER.LAST_CAL_DATE", string.Empty)!;
				// A blank or missing date yields default(DateTimeOffset); otherwise any text that
				// DateTimeOffset.Parse rejects throws and is logged and rethrown below.
				return string.IsNullOrWhiteSpace(value) ? default : DateTimeOffset.Parse(value);
			}
			catch (Exception e)
			{
				// Logged before rethrowing because the caller only sees the exception through
				// LastCalibration, possibly far from this request.
				Trace.TraceError(e.ToString());
				throw;
			}
		}

		/// <summary>
		/// Asks the host which probes are present for a test mode and maps each reported channel
		/// name onto the matching status slot of a ProbeChannelList.
		/// </summary>
		private IProbeChannelList ReconcileProbes(string testMode)
		{
			Trace.WriteLine("Reconciling probes with remote host for test:  " + testMode);
			IDictionary<string, string> args = new Dictionary<string, string>
			{
				{ "TEST_MODE", testMode }
			};

			IReadOnlyDictionary<string, string> result = impl.PrepareRequest("PROBE_RECONCILE.GET")
				.WithParameters(args)
				.Send()
				.Headers;

			// IsGood is the inverse of the host's MISSING_PROBE flag.
			ProbeChannelList probes = new ProbeChannelList() { IsGood = !result.GetBoolean("MISSING_PROBE") };
			List<ProbeChannelDefinition> allDefs = new List<ProbeChannelDefinition>();
			// Reads channels 0 through 12 inclusive, thirteen entries, whatever the host actually
			// reports; missing list entries come back as whatever the GetList helpers return for
			// absent indexes.
			for (int i = 0; i <= 12; i++)
			{
				ProbeChannelDefinition def = new ProbeChannelDefinition()
				{
					Id = i,
					Name = result.GetListValue("PROBE_RECONCILE.NAME", i),
					Color = result.GetListValue("PROBE_RECONCILE.COLOR", i),
					Detected = result.GetListBoolean("PROBE_RECONCILE.DETECTED", i),
				};
				allDefs.Add(def);
			}

			// Ids are assigned in ascending order already, so the sort keeps that order; when two
			// channels map to the same slot, the one with the higher Id wins.
			allDefs.Sort((ProbeChannelDefinition x, ProbeChannelDefinition y) => x.Id.CompareTo(y.Id));
			foreach (ProbeChannelDefinition def in allDefs)
			{
				// Names not listed here are ignored, and a slot with no matching channel keeps its
				// default value.
				switch (def.Name)
				{
					case "Secondary Voltage AN":
					case "Secondary Voltage A":
						probes.SvaStatus = def;
						break;
					case "Secondary Voltage BN":
					case "Secondary Voltage B":
						probes.SvbStatus = def;
						break;
					case "Secondary Voltage CN":
					case "Secondary Voltage C":
						probes.SvcStatus = def;
						break;
					case "Secondary Voltage Neutral":
						probes.SvnStatus = def;
						break;
					case "Secondary Current A":
						probes.SiaStatus = def;
						break;
					case "Secondary Current B":
						probes.SibStatus = def;
						break;
					case "Secondary Current C":
						probes.SicStatus = def;
						break;
					case "Secondary Current Neutral":
						probes.SinStatus = def;
						break;
					case "Primary Voltage":
					case "Primary Voltage A":
						probes.PvaStatus = def;
						break;
					case "Primary Voltage B":
						probes.PvbStatus = def;
						break;
					case "Primary Voltage C":
						probes.PvcStatus = def;
						break;
					case "Primary Voltage Neutral":
						probes.PvnStatus = def;
						break;
					case "Primary Current":
					case "Primary Current A":
						probes.PiaStatus = def;
						break;
					case "Primary Current B":
						probes.PibStatus = def;
						break;
					case "Primary Current C":
						probes.PicStatus = def;
						break;
					case "Primary Current Neutral":
						probes.PinStatus = def;
						break;
				}
			}

			return probes;
		}

		/// <summary>
		/// The kt, test seconds and energy mode values are sent as-is; this request only starts
		/// verification and does not start data polling.
		/// </summary>
		public void StartCalibrationVerification(double kt, int seconds, int mode)
		{
			Trace.WriteLine("Requesting calibration form remote host...");

			Dictionary<string, string> args = new Dictionary<string, string>
			{
				{ "KT", kt },
				{ "TEST_SECONDS", seconds },
				{ "ENERGY_TEST_MODE", mode }
			};

			impl.PrepareRequest("CALIBRATION_VERIFICATION.START_TEST")
				.WithParameters(args)
				.Send();
		}

		public void ExitCalibrationVerification()
		{
			Trace.WriteLine("Requesting STOP calibration for remote host...");
			impl.PrepareRequest("CALIBRATION_VERIFICATION.EXIT_TEST").Send();
		}

		/// <summary>
		/// The exit request is sent before polling stops, so a poll may still run between the two
		/// calls.
		/// </summary>
		public void ExitMeterTest()
		{
			impl.PrepareRequest("METER_TEST.EXIT_TEST").Send();
			StopDataPoll();
		}

		public void Start()
		{
			impl.Start();
		}

		public void Stop()
		{
			impl.Stop();
		}

		/// <summary>
		/// Standard dispose pattern: managed cleanup (Close plus the Disposed event) happens only
		/// when called from Dispose, and disposedValue stops a second run.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					Close();
					Disposed?.Invoke(this, EventArgs.Empty);
				}

				disposedValue = true;
			}
		}

		/// <summary>
		/// Close does not touch the polling loops; callers stop tests first if they want the host
		/// to leave test mode.
		/// </summary>
		public void Close()
		{
			Stop();
			IsConnected = false;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public event EventHandler? Disposed;

		/// <summary>
		/// Loops on a background task until StopBlinkyScreen cancels; a message is sent only when
		/// the host reports SUCCESS, so recipients see pulse detections but never a "no pulse"
		/// state.
		/// </summary>
		public void DoBlinkyPoll()
		{
			while (!blinky_screen_source!.IsCancellationRequested)
			{
				var response = impl.PrepareRequest("PULSE_SCREEN.METER_PULSE_STATUS").Send();
				if (response.Headers.GetBoolean("SUCCESS"))
				{
					MeterPulseDetectUpdateMessage _message = new MeterPulseDetectUpdateMessage()
					{
						PulseDetected = true,
						ErrorString = response.Headers.Get("ERROR", string.Empty)!
					};

					// Delivered through the shared weak-reference messenger rather than a client
					// event, so any registered view model receives it.
					WeakReferenceMessenger.Default.Send(_message);
				}

				System.Threading.Thread.Sleep(BLINKY_POLL_WAIT);
			}
		}

		/// <summary>
		/// A new token source is made before the handle opens and the request is sent, so
		/// StopBlinkyScreen always has a source to cancel even if the start request throws.
		/// </summary>
		public void StartBlinkyScreen()
		{
			blinky_screen_source = new CancellationTokenSource();
			EnsureClientOpen();

			OpenBlinkyScreenDataAquisitionHandle();

			Dictionary<string, string> args = new Dictionary<string, string>
			{
				{ "TEST_MODE", BLINKY_TESTMODE_CUSTOMER_LOAD }
			};

			impl.PrepareRequest("PULSE_SCREEN.START")
				.WithParameters(args)
				.WithDelay(2000)
				.Send();

			// The polling runs on the thread pool, so this method returns right after the start
			// request; each poll blocks a pool thread in Send and Sleep.
			Task.Run(() =>
			{
				DoBlinkyPoll();
			});
		}

		public void StopBlinkyScreen()
		{
			EnsureClientOpen();

			// Cancelled before sending DONE so the poll loop stops asking for pulse status, and
			// the finally block closes the handle even if DONE fails.
			blinky_screen_source!.Cancel();
			try
			{
				impl.PrepareRequest("PULSE_SCREEN.DONE").Send();
			}
			finally
			{
				CloseBlinkyScreenDataAquisitionHandle();
			}
		}

		public IProbeChannelList ReconcileCustomerLoadTestProbes()
		{
			EnsureClientOpen();

			return ReconcileProbes("CUSTOMER_LOAD");
		}

		/// <summary>
		/// Opens the meter-test handle, starts the test on the host, then starts polling; the
		/// handle is closed in MeterTestDataHandler_MeterDataUpdate when final data arrives.
		/// </summary>
		public I3302MeterTestProvider.CustomerLoadTestStartParams StartCustomerLoadTest(double kt, ILoadTestSettings testParams, bool reportHarmonicData, bool reportWaveformData)
		{
			EnsureClientOpen();

			OpenMeterTestDataAquisitionHandle();

			Trace.WriteLine("Starting Customer Load test on remote host...");

			// Unlike the demand test, this start asks for optional harmonic and waveform files and
			// for a compressed payload.
			Dictionary<string, string> args = new Dictionary<string, string>
			{
				{ OP_INCLUDE_HARMDATA, reportHarmonicData },
				{ OP_INCLUDE_WAVEDATA, reportWaveformData },
				{ OP_COMPRESS, true }
			};

			args.Add("KT", kt);
			// Energy test modes above 2 are clamped to 2, so an enum value of 3 is sent as 2 while
			// 0, 1 and 2 pass through; times are truncated to whole seconds and minutes.
			args.Add("ENERGY_TEST_MODE", (int)testParams.EnergyTestMode > 2 ? 2 : (int)testParams.EnergyTestMode);
			args.Add("TEST_SECONDS", (int)testParams.TestTime.TotalSeconds);
			args.Add("TEST_REVS", testParams.TestRevs);
			args.Add("DEMAND_TEST_MINUTES", (int)testParams.DemandTestTime.TotalMinutes);
			args.Add("DO_DEMAND_TEST", testParams.DoDemandTest);
			args.Add("SYNC_TO_TIME", testParams.SyncToTimeClock);
			args.Add("NUM_OF_CT_PROBE_WRAPS", testParams.CtWraps);
			args.Add("USE_INTERNAL_PULSE", testParams.UseInternalPulser);

			var resp = impl.PrepareRequest("METER_TEST.CUSTOMER_LOAD")
				.WithParameters(args)
				.WithDelay(1000)
				.Send();

			StartDataPoll();
			// REMAINING_INTERVALS defaults to 1 when the host omits it.
			return new I3302MeterTestProvider.CustomerLoadTestStartParams(resp.Headers.GetInt32(key: "METER_TEST.REMAINING_INTERVALS", defaultValue: 1));
		}

		public IProbeChannelList ReconcileCustomerDemandTestProbes()
		{
			EnsureClientOpen();

			return ReconcileProbes("CUSTOMER_LOAD");
		}

		/// <summary>
		/// Sends the same METER_TEST.CUSTOMER_LOAD request as the load test, but without the
		/// harmonic, waveform and compression flags or the start delay.
		/// </summary>
		public I3302MeterTestProvider.CustomerDemandTestStartParams StartCustomerDemandTest(double kt, ILoadTestSettings testParams)
		{
			EnsureClientOpen();

			OpenMeterTestDataAquisitionHandle();

			Trace.WriteLine("Starting Customer Load test on remote host...");

			Dictionary<string, string> args = new Dictionary<string, string>();

			args.Add("KT", kt);
			args.Add("ENERGY_TEST_MODE", (int)testParams.EnergyTestMode > 2 ? 2 : (int)testParams.EnergyTestMode);
			args.Add("TEST_SECONDS", (int)testParams.TestTime.TotalSeconds);
			args.Add("TEST_REVS", testParams.TestRevs);
			args.Add("DEMAND_TEST_MINUTES", (int)testParams.DemandTestTime.TotalMinutes);
			args.Add("DO_DEMAND_TEST", testParams.DoDemandTest);
			args.Add("SYNC_TO_TIME", testParams.SyncToTimeClock);
			args.Add("NUM_OF_CT_PROBE_WRAPS", testParams.CtWraps);
			args.Add("USE_INTERNAL_PULSE", testParams.UseInternalPulser);

			var resp = impl.PrepareRequest("METER_TEST.CUSTOMER_LOAD")
				.WithParameters(args)
				.Send();

			StartDataPoll();
			return new I3302MeterTestProvider.CustomerDemandTestStartParams(resp.Headers.GetInt32(key: "METER_TEST.REMAINING_INTERVALS", defaultValue: 1));
		}

		public IProbeChannelList ReconcileOverallTestProbes()
		{
			EnsureClientOpen();
			return ReconcileProbes("OVERALL_TEST");
		}

		/// <summary>
		/// Same parameter set as the customer load test but sent as OVERALL_TEST.START_TEST; the
		/// caller is expected to check CanOverallTest, which comes from the configuration response.
		/// </summary>
		public void StartOverallTest(double kt, ILoadTestSettings testParams)
		{
			EnsureClientOpen();
			OpenMeterTestDataAquisitionHandle();

			Trace.WriteLine("Starting overall test on remote host...");
			Dictionary<string, string> args = new Dictionary<string, string>();
			args.Add("KT", kt);
			args.Add("ENERGY_TEST_MODE", (int)testParams.EnergyTestMode > 2 ? 2 : (int)testParams.EnergyTestMode);
			args.Add("TEST_SECONDS", (int)testParams.TestTime.TotalSeconds);
			args.Add("TEST_REVS", testParams.TestRevs);
			args.Add("DEMAND_TEST_MINUTES", (int)testParams.DemandTestTime.TotalMinutes);
			args.Add("DO_DEMAND_TEST", testParams.DoDemandTest);
			args.Add("SYNC_TO_TIME", testParams.SyncToTimeClock);
			args.Add("NUM_OF_CT_PROBE_WRAPS", testParams.CtWraps);
			args.Add("USE_INTERNAL_PULSE", testParams.UseInternalPulser);
			impl.PrepareRequest("OVERALL_TEST.START_TEST")
				.WithParameters(args)
				.Send();

			StartDataPoll();
		}

		/// <summary>
		/// The host is given only the setup key and index, and it looks up the phantom load setup
		/// from data sent earlier by PushLegacyDb.
		/// </summary>
		public void StartPhantomLoadTest(PhantomLoadSetup setup, int index)
		{
			EnsureClientOpen();
			OpenMeterTestDataAquisitionHandle();

			Trace.WriteLine($"Starting Phantom Load Meter Test {setup.Id}:{index} on remote host...");
			Dictionary<string, string> args = new Dictionary<string, string>();
			args.Add("PHANTOM_LOAD_SETUP_KEY", setup.Id);
			args.Add("PHANTOM_LOAD_TEST_INDEX", index);
			var headers = impl.PrepareRequest("METER_TEST.PHANTOM_LOAD")
				.WithParameters(args)
				.Send();

			StartDataPoll();

			var _ = new I3302MeterTestProvider.CustomerLoadTestStartParams(headers.Headers.GetInt32(key: "METER_TEST.REMAINING_INTERVALS", defaultValue: 1));
		}

		public IProbeChannelList GetHotscreenProbes()
		{
			EnsureClientOpen();

			return ReconcileProbes("NORMAL_MODE");
		}

		/// <summary>
		/// Each pass sends one DATA_REQUEST; responses without HAS_DATA are skipped, and
		/// data-bearing ones are parsed and forwarded, which closes the meter-test handle when
		/// IS_FINAL is set.
		/// </summary>
		public void DoDataPoll()
		{
			var source = data_aquisition_source!;
			while (!source.IsCancellationRequested)
			{
				var resp = impl.PrepareRequest("METER_TEST.DATA_REQUEST").Send();

				if (resp.Headers.GetBoolean("HAS_DATA"))
				{
					RegistrationDataUpdateMessage msg = new RegistrationDataUpdateMessage(ParseData(resp))
					{
						IsFinal = resp.Headers.GetBoolean("IS_FINAL"),
						EndOfInterval = resp.Headers.GetBoolean("END_OF_INTERVAL"),
						TotalTimeRemaining = TimeSpan.FromSeconds(resp.Headers.GetDouble("TOTAL_TIME_REMAINING")),
					};

					MeterTestDataHandler_MeterDataUpdate(this, msg);
				}

				System.Threading.Thread.Sleep(DATA_POLL_WAIT);
			}
		}

		/// <summary>
		/// Builds one meter-test sample from the response headers, with most values defaulting to
		/// zero, and reads the attached harmonic and waveform files from the body only on the final
		/// sample.
		/// </summary>
		protected IMeterTestData ParseData(ISipcResponse request)
		{
			var headers = request.Headers;
			Phasor GetPhasor(string pname) => new Phasor()
			{
				Magnitude = headers.GetDouble($"{pname}.MAG"),
				Phase = headers.GetDouble($"{pname}.PHASE")
			};

			DateTimeOffset started;
			// A missing or unparsable TIMESTAMP leaves IntervalStart at default(DateTimeOffset)
			// instead of failing the whole sample.
			if (headers.ContainsKey("TIMESTAMP"))
			{
				try
				{
					started = DateTimeOffset.Parse(headers.Get("TIMESTAMP")!);
				}
				catch (Exception)
				{
					started = default;
				}
			}
			else
			{
				started = default;
			}

			var rms = new PhasorArray()
			{
				V1 = GetPhasor("RMS.V1"),
				V2 = GetPhasor("RMS.V2"),
				V3 = GetPhasor("RMS.V3"),
				VSys = headers.GetDouble("RMS.VSYS"),

				I1 = GetPhasor("RMS.I1"),
				I2 = GetPhasor("RMS.I2"),
				I3 = GetPhasor("RMS.I3"),
				ISys = headers.GetDouble("RMS.ISYS"),
			};

			// Per phase this is the current magnitude squared times elapsed hours: 10 A for 1800
			// seconds (0.5 h) gives 100 × 0.5 = 50, and the system value is the sum of the three
			// phases.
			var timeElapsed = TimeSpan.FromSeconds(headers.GetDouble("TIME_SECONDS", 0.0));
			var prod = new PhaseValueSet<double>();
			prod.Phase1 = rms.I1.Magnitude * rms.I1.Magnitude * timeElapsed.TotalHours;
			prod.Phase2 = rms.I2.Magnitude * rms.I2.Magnitude * timeElapsed.TotalHours;
			prod.Phase3 = rms.I3.Magnitude * rms.I3.Magnitude * timeElapsed.TotalHours;
			var data = new MeterTestData()
			{
				IntervalIndex = headers.GetInt32("INTERVAL_INDEX", 1),
				IntervalStart = started,

				TimeElapsed = timeElapsed,
				TimeRemaining = TimeSpan.FromSeconds(headers.GetDouble("TIME_REMAINING", 0.0)),

				PulsesExpected = headers.GetDouble("PULSES_EXPECTED", 0.0),
				PulsesRecieved = headers.GetDouble("PULSES_MEASURED", 0.0),

				Registration = headers.GetDouble("REGISTRATION", 0.0),
				Passed = headers.GetOptionalBoolean("PASSED"),

				RmsValues = rms,
				PowerFactor = new PhaseValueSet<double>()
				{
					Phase1 = headers.GetDouble("DELTAS.PF1"),
					Phase2 = headers.GetDouble("DELTAS.PF2"),
					Phase3 = headers.GetDouble("DELTAS.PF3")
				},
				PowerFactorSystem = headers.GetDouble("DELTAS.PFSYS"),

				W = new PhaseValueSet<double>()
				{
					Phase1 = headers.GetDouble("W.P1", 0.0),
					Phase2 = headers.GetDouble("W.P2", 0.0),
					Phase3 = headers.GetDouble("W.P3", 0.0)
				},
				WSystem = headers.GetDouble("W.SYS", 0.0),

				Va = new PhaseValueSet<double>()
				{
					Phase1 = headers.GetDouble("VA.P1", 0.0),
					Phase2 = headers.GetDouble("VA.P2", 0.0),
					Phase3 = headers.GetDouble("VA.P3", 0.0)
				},
				VaSystem = headers.GetDouble("VA.SYS", 0.0),

				Var = new PhaseValueSet<double>()
				{
					Phase1 = headers.GetDouble("VAR.P1", 0.0),
					Phase2 = headers.GetDouble("VAR.P2", 0.0),
					Phase3 = headers.GetDouble("VAR.P3", 0.0)
				},
				VarSystem = headers.GetDouble("VAR.SYS", 0),

				Wh = new PhaseValueSet<double>()
				{
					Phase1 = headers.GetDouble("WH.P1", 0.0),
					Phase2 = headers.GetDouble("WH.P2", 0.0),
					Phase3 = headers.GetDouble("WH.P3", 0.0)
				},
				WhSystem = headers.GetDouble("WH.SYS", 0.0),

				Vah = new PhaseValueSet<double>()
				{
					Phase1 = headers.GetDouble("VAH.P1", 0.0),
					Phase2 = headers.GetDouble("VAH.P2", 0.0),
					Phase3 = headers.GetDouble("VAH.P3", 0.0)
				},
				VahSystem = headers.GetDouble("VAH.SYS", 0.0),

				Varh = new PhaseValueSet<double>()
				{
					Phase1 = headers.GetDouble("VARH.P1", 0.0),
					Phase2 = headers.GetDouble("VARH.P2", 0.0),
					Phase3 = headers.GetDouble("VARH.P3", 0.0)
				},
				VarhSystem = headers.GetDouble("VARH.SYS", 0.0),

				I2h = prod,
				I2hSystem = prod.Sum(),

				Vthd = new PhaseValueSet<double>()
				{
					Phase1 = headers.GetDouble("VTHD.P1", 0.0),
					Phase2 = headers.GetDouble("VTHD.P2", 0.0),
					Phase3 = headers.GetDouble("VTHD.P3", 0.0)
				},
				Ithd = new PhaseValueSet<double>()
				{
					Phase1 = headers.GetDouble("ITHD.P1", 0.0),
					Phase2 = headers.GetDouble("ITHD.P2", 0.0),
					Phase3 = headers.GetDouble("ITHD.P3", 0.0)
				},
				Frequency = new PhaseValueSet<double>()
				{
					Phase1 = headers.GetDouble("HZ.P1", 0.0),
					Phase2 = headers.GetDouble("HZ.P2", 0.0),
					Phase3 = headers.GetDouble("HZ.P3", 0.0)
				},
			};

			// In POWER mode the host sends power and energy is derived locally; in ENERGY mode the
			// reverse happens; any other or missing mode leaves both as received.
			switch (headers.Get("MODE", string.Empty))
			{
				case "POWER":
					data.CalculateEnergy();
					break;
				case "ENERGY":
					data.CalculatePower();
					break;
			}

			var expectedHarmfile = headers.GetInt32("HARMFILE_LENGTH", 0);
			var expectedWavefile = headers.GetInt32("WAVEFILE_LENGTH", 0);
			var isCompressed = headers.GetBoolean(OP_COMPRESS, false);

			// Files are sent only with the final sample, so earlier samples never touch the body
			// stream.
			if (request.Headers.GetBoolean("IS_FINAL", false))
			{
				// Both files come out of one sequential reader, so when both are present the
				// harmonic file must be read before the waveform file, matching the order the host
				// writes them.
				CompressedFileReader reader = new CompressedFileReader(request.Content);
				if (headers.GetBoolean("HAS_HARMONIC", false))
				{
					data.HarmonicFile = reader.Read();
				}

				if (headers.GetBoolean("HAS_WAVEFORM", false))
				{
					data.WaveformFile = reader.Read();
				}
			}

			return data;
		}

		/// <summary>
		/// The two power pairs are sent as their string forms; polling starts before the operation
		/// is marked active, and if the start request throws the state stays unchanged.
		/// </summary>
		public void StartHotScreen(PowerSet p1, PowerSet p2)
		{
			EnsureClientOpen();

			OpenHotScreenDataAquisitionHandle();

			Dictionary<string, string> args = new Dictionary<string, string>()
			{
				{ "POWER_PAIR_1", p1.ToString() },
				{ "POWER_PAIR_2", p2.ToString() }
			};

			Trace.WriteLine("Starting hot screen data aquisition on remote host...");
			impl.PrepareRequest("HOT_SCREEN.START_TEST")
				.WithParameters(args)
				.Send();

			StartDataPoll();
			CurrentOperation = Operation.HOTSCREEN_ACTIVE;
		}

		/// <summary>
		/// Each call makes a new token source and a new polling task; pair it with StopDataPoll or
		/// with a final sample before starting another test.
		/// </summary>
		public void StartDataPoll()
		{
			data_aquisition_source?.Cancel();
			data_aquisition_source = new CancellationTokenSource();
			Task.Run(() =>
			{
				try
				{
					DoDataPoll();
				}
				catch (Exception e)
				{
					Trace.TraceError(e.ToString());
					MeterTestDataHandler_MeterDataUpdateError(this, e.Message);
				}
			});
		}

		/// <summary>
		/// Only signals cancellation; the loop exits after its current request and sleep finish, so
		/// up to one more sample can still arrive.
		/// </summary>
		public void StopDataPoll()
		{
			data_aquisition_source?.Cancel();
		}

		/// <summary>
		/// Polling is stopped before DONE is sent; CurrentOperation returns to IDLE only if DONE
		/// succeeds, but the handle is closed either way.
		/// </summary>
		public void StopHotScreen()
		{
			EnsureClientOpen();

			StopDataPoll();
			try
			{
				Trace.WriteLine("Stopping hot screen data aquisition on remote host...");
				impl.PrepareRequest("HOT_SCREEN.DONE").Send();
				CurrentOperation = Operation.IDLE;
			}
			finally
			{
				CloseHotScreenDataAquisitionHandle();
			}
		}

		/// <summary>
		/// The final sample closes the meter-test handle before subscribers are notified, so
		/// handlers that start a new test can open a new handle.
		/// </summary>
		private void MeterTestDataHandler_MeterDataUpdate(object? sender, RegistrationDataUpdateMessage msg)
		{
			if (msg.IsFinal)
			{
				CloseMeterTestDataAquisitionHandle();
			}

			MeterDataUpdate?.Invoke(this, msg);
		}

		private void MeterTestDataHandler_MeterDataUpdateError(object? sender, string e)
		{
			MeterDataUpdateError?.Invoke(this, e);
		}

		public event EventHandler<RegistrationDataUpdateMessage>? MeterDataUpdate;

		public event EventHandler<string>? MeterDataUpdateError;

		/// <summary>
		/// Each read sends a blocking request with no timeout and, as a side effect, sets
		/// WfgMaxCurrent: the reported maximum, 5.0 if that header is missing, or 0.0 when no load
		/// box is attached.
		/// </summary>
		public bool HasWfg
		{
			get
			{
				Trace.WriteLine("Querying if remote device has attatched load box...");
				var request = impl.PrepareRequest("POWERMASTER.GET_WFG")
					.WithoutTimeout()
					.Send();

				var has = request.Headers.GetBoolean("POWERMASTER.GET_WFG", false);
				if (has)
				{
					WfgMaxCurrent = request.Headers.GetDouble("POWERMASTER.WFG.MAX_CURRENT", 5.0);
					return has;
				}
				else
				{
					WfgMaxCurrent = 0.0;
					return has;
				}
			}
		}

		/// <summary>
		/// Loads a phantom load setup into the load box; any nonzero result code throws a generic
		/// exception carrying that code.
		/// </summary>
		public void InitPhantomLoad(PhantomLoadSetup setup)
		{
			EnsureClientOpen();

			Trace.WriteLine($"Intializing load box for Phantom Load Test {setup.Id} on remote host...");
			Dictionary<string, string> args = new Dictionary<string, string>();
			args.Add("PHANTOM_LOAD_SETUP_KEY", setup.Id);
			var response = impl.PrepareRequest("WFG.LOAD")
				.WithParameters(args)
				.WithoutTimeout()
				.Send();

			if (response.Code != 0)
			{
				throw new Exception($"Analyzer return result code {response.Code}");
			}
		}

		/// <summary>
		/// The handle is opened before the run request and is not closed here on failure, so
		/// StopPhantomLoad is the call that closes it.
		/// </summary>
		public void RunPhantomLoad(PhantomLoadSetup setup, int index)
		{
			EnsureClientOpen();
			OpenWfgDataAquisitionHandle();

			Trace.WriteLine($"Starting Phantom Load Test {setup.Id}:{index} on remote host...");
			Dictionary<string, string> args = new Dictionary<string, string>();
			args.Add("PHANTOM_LOAD_SETUP_KEY", setup.Id);
			args.Add("TEST_INDEX", index);
			var response = impl.PrepareRequest("WFG.RUN")
				.WithParameters(args)
				.WithoutTimeout()
				.Send();

			if (response.Code != 0)
			{
				string reason = $"Analyzer return result code {response.Code}";
				Trace.WriteLine(reason);
				string cause = response.Headers.Get("CAUSE", reason)!;
				Trace.WriteLine(cause);
				// A nonzero result code is converted to a WfgStatus through uint; the host's CAUSE
				// text is only traced and does not go into the exception.
				throw new WfgException((I3302PhantomLoadProvider.WfgStatus)(uint)response.Code);
			}
		}

		/// <summary>
		/// The finally block closes the load-box handle even when WFG.STOP returns an error code
		/// and throws.
		/// </summary>
		public void StopPhantomLoad()
		{
			EnsureClientOpen();

			StopDataPoll();
			try
			{
				Trace.WriteLine("Stopping load box on remote host.");
				var response = impl.PrepareRequest("WFG.STOP").WithoutTimeout().Send();
				if (response.Code != 0)
				{
					throw new Exception($"Analyzer return result code {response.Code}");
				}
			}
			finally
			{
				CloseWfgDataAquisitionHandle();
			}
		}

		private void WfgStabilizationDetector_WfgStatusUpdate(object? sender, WfgStabilizationUpdate e)
		{
			WfgStatusUpdate?.Invoke(this, e);
		}

		public event EventHandler<WfgStabilizationUpdate>? WfgStatusUpdate;

		/// <summary>
		/// Packs site descriptions and phantom load setups into a legacy data set, writes it as XML
		/// (deflated for newer APIs) and uploads it as the LOAD_DATABASE body.
		/// </summary>
		public void PushLegacyDb(TordeniaDbContext dbctx, SiteDescription? testSite, IEnumerable<SiteDescription> sites)
		{
			Dictionary<string, string> args = new Dictionary<string, string>();
			Trace.WriteLine("Sending site data to legacy host...");
			using MemoryStream data = new MemoryStream();
			PowerMasterDataSet set = new PowerMasterDataSet();
			set.CopyFrom(sites);
			// Setups are filtered by WfgMaxCurrent, so the value set by the last HasWfg read
			// matters: 0.0 after a read with no load box, 5.0 if HasWfg was never read.
			set.CopyFrom(dbctx.PhantomLoadSetups.FilterByMaxCurrent(WfgMaxCurrent, testSite?.Meter.Asset?.Class));

			// An ApiVersion of 1.0 gets plain XML; 1.1 or later gets deflated XML and the
			// COMPRESSED flag.
			if (ApiVersion < API_SITE_COMPRESS_VERSION)
			{
				set.WriteXml(data);
			}
			else
			{
				using DeflateStream dstr = new DeflateStream(data, CompressionMode.Compress, true);

				args.Add(OP_COMPRESS, true);
				set.WriteXml(dstr);
			}

			// Rewound so the body is sent from its first byte.
			data.Seek(0, SeekOrigin.Begin);
			// Without a test site the host receives the data but no site to load.
			if (testSite is not null)
			{
				args.Add("LoadSiteId", testSite.Site.Name);
				args.Add("LoadSiteKey", testSite.Id);
			}

			// Five minutes plus five seconds per row in each table: 10 sites, 10 meters and 4
			// setups give 5 minutes plus 120 seconds, so 7 minutes.
			var expected = TimeSpan.FromMinutes(5) + // Start point
				TimeSpan.FromSeconds(set.SiteDescription.Count * 5) + // Sites, guesstimate
				TimeSpan.FromSeconds(set.Meter.Count * 5) +
				TimeSpan.FromSeconds(set.CT.Count * 5) +
				TimeSpan.FromSeconds(set.PT.Count * 5) +
				TimeSpan.FromSeconds(set.MeterManufacturer.Count * 5) +
				TimeSpan.FromSeconds(set.CTManufacturer.Count * 5) +
				TimeSpan.FromSeconds(set.PTManufacturer.Count * 5) +
				TimeSpan.FromSeconds(set.TestSetup.Count * 5) +
				TimeSpan.FromSeconds(set.PhantomLoadTest.Count * 5);

			var response = impl.PrepareRequest("LOAD_DATABASE")
				.WithParameters(args)
				.WithBody(data)
				.WithTimeout(expected)
				.Send();

			// A nonzero code throws with the host's ERROR.CAUSE text, or a default message when
			// there is none.
			if (response.Code != 0)
			{
				throw new Exception(response.Headers.Get("ERROR.CAUSE", "Failed to load database.")!);
			}
		}

		/// <summary>
		/// The acquisition handle is held in a using block so it is released even when the
		/// measurement request throws.
		/// </summary>
		public TransformerBurdenMeasureResult StartCtBurdenMeasure(PhaseIndex phaseIndex, double? wireL, double wireD)
		{
			EnsureClientOpen();

			using(this.AquireDataAquisitionHandle())
			{
				Trace.WriteLine($"Starting CT Burden Measure phase {phaseIndex} on remote host...");
				return StartCtPtBurdenMeasure(isCt: true, phaseIndex: phaseIndex, wireL: wireL, wireD: wireD);
			}
		}

		public TransformerBurdenMeasureResult StartPtBurdenMeasure(PhaseIndex phaseIndex, double? wireL, double wireD)
		{
			EnsureClientOpen();

			using (this.AquireDataAquisitionHandle())
			{
				Trace.WriteLine($"Starting PT Burden Measure phase {phaseIndex} on remote host...");
				return StartCtPtBurdenMeasure(isCt: false, phaseIndex: phaseIndex, wireL: wireL, wireD: wireD);
			}
		}

		/// <summary>
		/// Sends one blocking measurement request and maps the reply into a result; a missing wire
		/// length is sent as 0.0 and leaves WireBurden null, so wire burden is reported only when a
		/// length was given.
		/// </summary>
		private TransformerBurdenMeasureResult StartCtPtBurdenMeasure(bool isCt, PhaseIndex phaseIndex, double? wireL, double wireD)
		{
			Dictionary<string, string> args = new Dictionary<string, string>()
			{
				{ "CT_OR_PT", isCt ? "CT" : "PT" }
			};

			args.Add("PHASE_INDEX", (int)phaseIndex);
			args.Add("WIRE_LENGTH", wireL ?? 0.0);
			args.Add("WIRE_DIAMETER", wireD);

			var response = impl.PrepareRequest("CTPT_BURDEN_MEASUREMENT.START_TEST")
				.WithParameters(args)
				.Send();

			TransformerBurdenMeasureResult result = new TransformerBurdenMeasureResult()
			{
				MeasuredBurden = response.Headers.GetDouble("BURDEN"),
				WireBurden = wireL == null ? null : response.Headers.GetDouble("WIRE_BURDEN"),
				TotalBurden = response.Headers.GetDouble("TOTAL_BURDEN"),
				Voltage = response.Headers.GetDouble("VOLTAGE"),
				Current = response.Headers.GetDouble("CURRENT"),
				WireLength = wireL,
				WireDiameter = wireD,
				Passed = response.Headers.GetBoolean("PASSED"),
			};

			return result;
		}

		private void SaveCtPtBurdenMeasureData()
		{
			impl.PrepareRequest("CTPT_BURDEN_MEASUREMENT.SAVE").Send();
		}

		public IProbeChannelList ReconcileCtRatioTestProbes()
		{
			return ReconcileProbes("CT_TEST");
		}

		/// <summary>
		/// Holds an acquisition handle for the whole blocking test; the burden labels in the
		/// results come from CtBurdens, so GetCtBurdens must have run first.
		/// </summary>
		public ICtRatioTestResults StartCtRatioTest(PhaseIndex phaseIndex, int ctWraps, TransformerTestMode testMode, double maxCtBurden)
		{
			EnsureClientOpen();

			using(this.AquireDataAquisitionHandle())
			{
				Trace.WriteLine($"Starting CT Ratio Test ({phaseIndex}) on remote host with max burden add of {maxCtBurden}...");

				return StartTransformerTest(true, testMode, phaseIndex, ctWraps, maxCtBurden);
			}
		}

		public IProbeChannelList ReconcilePtRatioTestProbes()
		{
			return ReconcileProbes("PT_TEST");
		}

		public IPtRatioTestResults StartPtRatioTest(PhaseIndex phaseIndex)
		{
			EnsureClientOpen();

			using (this.AquireDataAquisitionHandle())
			{
				Trace.WriteLine($"Starting PT Ratio Test ({phaseIndex}) on remote host...");

				// PT tests always run in single mode with one wrap and no added burden, and only
				// the first phase result is returned, so the host must report at least one.
				var m = StartTransformerTest(false, TransformerTestMode.RatioOnly, phaseIndex, 1, 0.0);
				return new PtRatioTestResults()
				{
					Flags = m.Flags,
					Result = m[0]
				};
			}
		}

		/// <summary>
		/// Runs a CT or PT ratio test in a single request of up to 90 seconds; a nonzero result
		/// code throws, otherwise each of the NUM_BURDENS list entries becomes one phase result.
		/// </summary>
		private ICtRatioTestResults StartTransformerTest(bool ct, TransformerTestMode testMode, PhaseIndex phaseIndex, int ctWraps, double maxCtBurden)
		{
			Dictionary<string, string> args = new Dictionary<string, string>()
			{
				{ "CT_OR_PT", ct ? "CT" : "PT" }
			};

			args.Add("CT_TEST_MODE", (int)testMode);
			args.Add("MAX_BURDEN", maxCtBurden);
			args.Add("PHASE_INDEX", (int)phaseIndex);
			args.Add("NUM_OF_CT_PROBE_WRAPS", ctWraps);

			var response = impl.PrepareRequest("CTPT_RATIO_TEST.START_TEST")
				.WithParameters(args)
				.WithTimeout(CT_TEST_MAX_TIMEOUT)
				.Send();

			if (response.Code != 0)
			{
				throw new TransformerRatioTestException(response.Code);
			}

			CtRatioTestResults results = new CtRatioTestResults()
			{
				Flags = (I3302TransformerTestProvider.TransformerTestResult)response.Headers.GetInt32("WARNINGS", 0),
			};

			int phaseCount = response.Headers.GetInt32("NUM_BURDENS");
			for (int i = 0; i < phaseCount; i++)
			{
				TransformerRatioTestPhaseResult res = new TransformerRatioTestPhaseResult()
				{
					AddedBurden = ct ? (CtBurdens.Count > i) ? CtBurdens[i] : 0.0 : 0.0,

					MeasuredRatio = response.Headers.GetListDouble("MEASURED_RATIO", i),
					RatioError = response.Headers.GetListDouble("RATIO_ERROR", i),
					PassedRatio = response.Headers.GetListBoolean("RATIO_PASSED", i),

					PhaseError = response.Headers.GetListDouble("PHASE_ERROR_DEGREES", i),
					PassedPhase = response.Headers.GetListBoolean("PHASE_PASSED", i),

					Primary = response.Headers.GetListDouble("PRIMARY_VALUE", i),
					Secondary = response.Headers.GetListDouble("SECONDARY_VALUE", i),

					NameplatePrimary = response.Headers.GetListDouble("NPR", i),
				};

				results.Add(res);
			}

			return results;
		}

		/// <summary>
		/// Builds a fresh array sized by MAX_BURDENS and assigns it in one step, so readers of
		/// CtBurdens see either the old list or the complete new one, never a half-filled array.
		/// </summary>
		protected void GetCtBurdens()
		{
			Trace.WriteLine("Requesting CT burden add capabilities from remote host...");
			ISipcResponse response = impl.PrepareRequest("POWERMASTER.GET_BURDEN")
				.Send();

			var burdenCount = response.Headers.GetInt32("MAX_BURDENS");
			double[] burdens = new double[burdenCount];
			for (int i = 0; i < burdenCount; i++)
			{
				burdens[i] = response.Headers.GetListDouble("BURDEN_LEVEL", i);
			}

			CtBurdens = burdens;
		}

		public async Task GetCtBurdensAsync()
		{
			await Task.Run(GetCtBurdens);
		}

		/// <summary>
		/// Uses a short 5-second timeout; the charge percentages are optional and stay unset when
		/// the host omits them, and load-box charging defaults to false.
		/// </summary>
		public IBatteryStatusBlock GetBatteryStatus()
		{
			EnsureClientOpen();

			var request = impl.PrepareRequest("POWERMASTER.BATTERY_LEVEL")
				.WithTimeout(TimeSpan.FromSeconds(5.0))
				.Send();

			return new BatteryStatusBlock
			{
				IsCharging = request.Headers.GetBoolean("POWERMASTER.BATTERY_LEVEL.CHARGING"),
				BatteryFault = request.Headers.GetBoolean("POWERMASTER.BATTERY_LEVEL.FAULT"),
				BatteryChargePercent = request.Headers.GetOptionalDouble("POWERMASTER.BATTERY_LEVEL.PERCENT"),
				LoadBoxIsCharging = request.Headers.GetBoolean("POWERMASTER.BATTERY_LEVEL.CHARGING_WFG", defaultValue: false),
				LoadBoxBatteryChargePercent = request.Headers.GetOptionalDouble("POWERMASTER.BATTERY_LEVEL.PERCENT_WFG"),
			};
		}

		private static readonly PowerMasterConfigXmlSerializer configReader = Singleton<PowerMasterConfigXmlSerializer>.Instance;

		/// <summary>
		/// Filled by both configuration getters and cleared by Update3302Configuration;
		/// Get3302Configuration returns it without a request when it is set.
		/// </summary>
		private Pm3302Config? cfgCache;

		/// <summary>
		/// Always fetches from the host, replaces the cache and refreshes the capability flags,
		/// unlike Get3302Configuration which returns a cached copy when one exists.
		/// </summary>
		public Pm3302Config Refresh3302Configuration()
		{
			EnsureClientOpen();

			Trace.WriteLine("Requesting configuration file from remote host...");

			Dictionary<string, string> args = new Dictionary<string, string>();
			args.Add(OP_COMPRESS, true);

			var response = impl.PrepareRequest("USER_PREFERENCES.GET")
				.WithParameters(args)
				.WithTimeout(TimeSpan.FromMinutes(1))
				.Send();

			Pm3302Config config = new Pm3302Config();
			using (var data = response.Content)
			{
				// The COMPRESSED flag in the response decides how the body is read; the host may
				// return plain XML even though compression was requested.
				if (response.Headers.GetBoolean(OP_COMPRESS, false))
				{
					using DeflateStream stream = new DeflateStream(data, CompressionMode.Decompress);
					configReader.Deserialize(stream, config);
				}
				else
				{
					configReader.Deserialize(data, config);
				}
			}

			cfgCache = config;

			// The capability flags are updated only when a configuration is actually fetched; a
			// cached return leaves them as they are.
			CanOverallTest = response.Headers.GetBoolean(HAS_OVERALL_TEST, defaultValue: true);
			CanBurdenMeasure = response.Headers.GetBoolean(HAS_BURDEN_MEASUREMENT, defaultValue: true);
			CanCtLoadBoost = response.Headers.GetBoolean(HAS_CT_LOAD_BOOST, defaultValue: false);
			CanCtDemag = response.Headers.GetBoolean(HAS_CT_DEMAG, defaultValue: false);
			// Copies settings into application settings only after deserialization succeeds, so a
			// failed fetch leaves both the cache and the app settings unchanged.
			config.SyncToAppSettings();
			return config;
		}

		public Pm3302Config Get3302Configuration()
		{
			EnsureClientOpen();

			// Returns the same instance each time, so changes a caller makes to it are seen by
			// every later caller until the cache is cleared.
			if (cfgCache is not null)
			{
				Trace.WriteLine("Returning cached configuration settings.");
				return cfgCache;
			}

			Trace.WriteLine("Requesting configuration file from remote host...");

			Dictionary<string, string> args = new Dictionary<string, string>();
			args.Add(OP_COMPRESS, true);

			var response = impl.PrepareRequest("USER_PREFERENCES.GET")
				.WithParameters(args)
				.WithTimeout(TimeSpan.FromMinutes(1))
				.Send();

			Pm3302Config config = new Pm3302Config();
			using (var data = response.Content)
			{
				if (response.Headers.GetBoolean(OP_COMPRESS, false))
				{
					using (DeflateStream stream = new DeflateStream(data, CompressionMode.Decompress))
					{
						configReader.Deserialize(stream, config);
					}
				}
				else
				{
					configReader.Deserialize(data, config);
				}
			}

			cfgCache = config;

			CanOverallTest = response.Headers.GetBoolean(HAS_OVERALL_TEST, defaultValue: true);
			CanBurdenMeasure = response.Headers.GetBoolean(HAS_BURDEN_MEASUREMENT, defaultValue: true);
			CanCtLoadBoost = response.Headers.GetBoolean(HAS_CT_LOAD_BOOST, defaultValue: false);
			CanCtDemag = response.Headers.GetBoolean(HAS_CT_DEMAG, defaultValue: false);
			config.SyncToAppSettings();
			return config;
		}

		/// <summary>
		/// The cache is cleared first, so the next Get3302Configuration fetches from the host even
		/// if this upload fails.
		/// </summary>
		public void Update3302Configuration(Pm3302Config conf)
		{
			EnsureClientOpen();

			cfgCache = null;
			Dictionary<string, string> args = new Dictionary<string, string>();
			Trace.WriteLine("Sending configuration file to remote host...");

			using (MemoryStream data = new MemoryStream())
			{
				if (this.ApiVersion < API_SITE_COMPRESS_VERSION)
				{
					configReader.Serialize(data, conf);
				}
				else
				{
					args.Add(OP_COMPRESS, true);
					using DeflateStream dstr = new DeflateStream(data, CompressionMode.Compress, true);

					configReader.Serialize(dstr, conf);
				}

				data.Seek(0, SeekOrigin.Begin);
				var request = impl.PrepareRequest("USER_PREFERENCES.SET")
					.WithBody(data)
					.WithParameters(args)
					.WithTimeout(TimeSpan.FromMinutes(1))
					.Send();

				if (request.Code != 0)
				{
					throw new Exception($"Analyzer return result code {request.Code}");
				}

				// App settings are synced only after Send returns, so a failed upload leaves them
				// untouched.
				conf.SyncToAppSettings();
			}
		}
	}
}
