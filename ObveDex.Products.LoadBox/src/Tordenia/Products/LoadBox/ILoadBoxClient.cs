/*
 * Client contract for a load box device: open state and closing, device and battery readouts,
 * passthrough control, burden selection, and Wfg waveform, drive and limit calls. Each operation
 * has a synchronous method, and most also have an Async default method that hands the synchronous
 * one to Task.Run, so an implementer writes only the blocking version and may override the async
 * one. The contract is IDisposable alongside Close.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Tordenia.Products.LoadBox.Model.Sys;
using Tordenia.Products.LoadBox.Model.Wfg;
using Zaldefen.Common.Math;
using ObveDex.Model;
using ObveDex.Products.LoadBox.Model;
using ObveDex.Products.LoadBox.Model.Wfg.Options;



namespace Tordenia.Products.LoadBox
{
	public interface ILoadBoxClient : IDisposable
	{
		bool IsOpen { get; }
		event EventHandler<bool>? IsOpenChanged;
		void Close();

		IDeviceDetails GetDeviceInfo();

		Tuple<IBatteryInfo, IBatteryStatus, ISysInternalStatus> GetBatteryInfo();
        /// <summary>
        /// Task.Run queues GetBatteryInfo on the thread pool; an exception it throws is stored in
        /// the returned task and surfaces on await, not at this call.
        /// </summary>
        Task<Tuple<IBatteryInfo, IBatteryStatus, ISysInternalStatus>> GetBatteryInfoAsync() => Task.Run<Tuple<IBatteryInfo, IBatteryStatus, ISysInternalStatus>>(GetBatteryInfo); 

		Tuple<IBatteryStatus, ISysInternalStatus> GetBatteryStatus();
		Task<Tuple<IBatteryStatus, ISysInternalStatus>> GetBatteryStatusAsync() => Task.Run<Tuple<IBatteryStatus, ISysInternalStatus>>(GetBatteryStatus);

		void EnablePassthrough();
        Task EnablePassthroughAsync() => Task.Run(EnablePassthrough);

        void DisablePassthrough();
        Task DisablePassthroughAsync() => Task.Run(DisablePassthrough);

        IReadOnlyList<double> GetBurdenOptions();
        Task<IReadOnlyList<double>> GetBurdenOptionsAsync() => Task.Run<IReadOnlyList<double>>(GetBurdenOptions);

        IBurdenState GetBurden();
        Task<IBurdenState> GetBurdenAsync() => Task.Run<IBurdenState>(GetBurden);

        IBurdenState SetBurden(BurdenChannel channel, double burden);
        /// <summary>
        /// The lambda captures channel and burden, so these exact arguments reach SetBurden when
        /// the pool thread runs it.
        /// </summary>
        Task<IBurdenState> SetBurdenAsync(BurdenChannel channel, double burden) => Task.Run<IBurdenState>(() => { return SetBurden(channel, burden); });

        IBurdenState StopBurden();
        Task<IBurdenState> StopBurdenAsync() => Task.Run<IBurdenState>(StopBurden);

        IWaveformSettings GetWaveforms();
        Task<IWaveformSettings> GetWaveformsAsync() => Task.Run<IWaveformSettings>(GetWaveforms);

        /// <summary>
        /// The Async wrapper forwards the six strings in the same order: va, vb, vc, then ia, ib,
        /// ic.
        /// </summary>
        void SetWfgAnsiWaveforms(string va, string vb, string vc, string ia, string ib, string ic);
        Task SetWfgAnsiWaveformsAsync(string va, string vb, string vc, string ia, string ib, string ic) => Task.Run(() => { SetWfgAnsiWaveforms(va, vb, vc, ia, ib, ic); });

        /// <summary>
        /// Every argument is nullable; how a null is handled is left to the implementation.
        /// </summary>
        IWfgDrive WfgStart(double? systemFrequency, bool? externalAsync, int? vmode, PhaseSet? vPhases, int? imode, PhaseSet? iPhases);
        Task<IWfgDrive> WfgStartAsync(double? systemFrequency, bool? externalAsync, int? vmode, PhaseSet? vPhases, int? imode, PhaseSet? iPhases) => Task.Run(() => { return WfgStart(systemFrequency, externalAsync, vmode, vPhases, imode, iPhases); });

        IWfgDrive WfgStop();
        Task<IWfgDrive> WfgStopAsync() => Task.Run(WfgStop);

        IWfgDrive WfgGet();
        Task<IWfgDrive> WfgGetAsync() => Task.Run(WfgGet);

        IWfgDrive WfgSet(IReadOnlyPhaseValueSet<IMagPhase> voltage, IReadOnlyPhaseValueSet<IMagPhase> current);
        Task<IWfgDrive> WfgSetAsync(IReadOnlyPhaseValueSet<IMagPhase> voltage, IReadOnlyPhaseValueSet<IMagPhase> current) => Task.Run(() => { return WfgSet(voltage, current); });

        /// <summary>
        /// Like GetDeviceInfo and Close it has no Async default, so callers needing one wrap it
        /// themselves.
        /// </summary>
        IWfgOptions GetWfgLimits();
	}
}
