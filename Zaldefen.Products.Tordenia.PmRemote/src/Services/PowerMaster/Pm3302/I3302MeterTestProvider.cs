/*
 * Each synchronous meter test operation is paired with a default async wrapper that runs it on a
 * thread-pool task via Task.Run and awaits it, so an implementer only has to supply the
 * synchronous members. Probe reconciliation calls return channel lists, and the load and demand
 * starts return interval counts. Measurement data and error text reach callers through events
 * rather than through return values.
 */
using System;
using System.Threading.Tasks;
using ObveDex.Data.Entities.Tests.Setups;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

public interface I3302MeterTestProvider
{
	/// <summary>
	/// The wrapper methods are default interface implementations, so implementers inherit them
	/// unless they override them.
	/// </summary>
	async Task StartBlinkyScreenAsync() => await Task.Run(StartBlinkyScreen);
	async Task StopBlinkyScreenAsync() => await Task.Run(StopBlinkyScreen);

	async Task<IProbeChannelList> ReconcileCustomerLoadTestProbesAsync() => await Task.Run(ReconcileCustomerLoadTestProbes);

	async Task ExitMeterTestAsync() => await Task.Run(() => { ExitMeterTest(); });


	async Task<CustomerLoadTestStartParams> StartCustomerLoadTestAsync(double kt, ILoadTestSettings testParams, bool reportHarmonicData, bool reportWaveformData) => await Task.Run(() =>
	 StartCustomerLoadTest(kt, testParams, reportHarmonicData, reportWaveformData));

	async Task<IProbeChannelList> ReconcileCustomerDemandTestProbesAsync() => await Task.Run(ReconcileCustomerDemandTestProbes);


	/// <summary>
	/// The explicit public modifier adds nothing, because interface members are public by default.
	/// </summary>
	public async Task<CustomerDemandTestStartParams> StartCustomerDemandTestAsync(double kt, ILoadTestSettings testParams) => await Task.Run(() => StartCustomerDemandTest(kt, testParams));

	async Task<IProbeChannelList> ReconcileOverallTestProbesAsync() => await Task.Run(ReconcileOverallTestProbes);
	async Task StartOverallTestAsync(double kt, ILoadTestSettings testParams) => await Task.Run(() => StartOverallTest(kt, testParams));

	async Task StartPhantomLoadTestAsync(PhantomLoadSetup setup, int index) => await Task.Run(() => StartPhantomLoadTest(setup, index));
	async Task StartHotScreenAsync(PowerSet p1, PowerSet p2) => await Task.Run(() => StartHotScreen(p1, p2));

	async Task StopHotScreenAsync() => await Task.Run(StopHotScreen);
	async Task StartCalibrationVerificationAsync(double kt, int seconds, int mode) => await Task.Run(() => StartCalibrationVerification(kt, seconds, mode));
	/// <summary>
	/// There is no StopCalibrationVerification member, so this async stop wraps
	/// ExitCalibrationVerification.
	/// </summary>
	async Task StopCalibrationVerificationAsync() => await Task.Run(ExitCalibrationVerification);

	/// <summary>
	/// This probe query has no async wrapper, so callers run it on their own thread.
	/// </summary>
	IProbeChannelList GetHotscreenProbes();



	void StartBlinkyScreen();
	void StopBlinkyScreen();

	IProbeChannelList ReconcileCustomerLoadTestProbes();
	/// <summary>
	/// This nested record carries the interval count that StartCustomerLoadTest reports when it
	/// starts a test.
	/// </summary>
	record CustomerLoadTestStartParams(int TotalIntervals);
	void ExitMeterTest();
	CustomerLoadTestStartParams StartCustomerLoadTest(double kt, ILoadTestSettings testParams, bool reportHarmonicData, bool reportWaveformData);


	IProbeChannelList ReconcileCustomerDemandTestProbes();
	/// <summary>
	/// This record is a separate type from the load test record even though its shape is the same,
	/// so the two are not interchangeable.
	/// </summary>
	record CustomerDemandTestStartParams(int TotalIntervals);
	CustomerDemandTestStartParams StartCustomerDemandTest(double kt, ILoadTestSettings testParams);


	IProbeChannelList ReconcileOverallTestProbes();
	void StartOverallTest(double kt, ILoadTestSettings testParams);

	void StartPhantomLoadTest(PhantomLoadSetup setup, int index);


	void StartHotScreen(PowerSet p1, PowerSet p2);

	/// <summary>
	/// The poll control pair has no async wrappers and is called directly.
	/// </summary>
	void StartDataPoll();
	void StopDataPoll();

	void StopHotScreen();
	void StartCalibrationVerification(double kt, int seconds, int mode);
	void ExitCalibrationVerification();

	/// <summary>
	/// Measurement updates arrive as RegistrationDataUpdateMessage, and failures arrive as a
	/// nullable string.
	/// </summary>
	event EventHandler<RegistrationDataUpdateMessage> MeterDataUpdate;
	event EventHandler<string?> MeterDataUpdateError;
}
