/*
 * Simulated waveform generator. Start and set calls store the mappings and frequency and mark the
 * status Ramping; stop clears them to new empty mappings with status Off. GetDriveData derives
 * power figures from whatever mappings are stored, and the energy mode argument is ignored
 * throughout.
 */
using System;
using System.Threading;

using Tordenia.Zera;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Lab.Dummy
{
    public class Dummy_MT707_WFGProvider : IWFGUsageProvider
    {
        public const int SIMULATED_WAIT_TIME_MS = 5000;

#pragma warning disable 1591
        public WFG_Status Status { get; set; }

        private WaveformPhaseMapping Voltage { get; set; } = new WaveformPhaseMapping();
        private WaveformPhaseMapping Current { get; set; } = new WaveformPhaseMapping();

        private double Frequency { get; set; }
#pragma warning restore 1591
        public DriveData GetDriveData()
        {
            DriveData ret = new DriveData();

            ret.Current = Current;
            ret.Voltage = Voltage;
            ret.Pf = new PhaseMapping<double> { A_Phase = 1, B_Phase = 1, C_Phase = 1 };
            ret.SysPf = 1;
            // Power factor is fixed at 1, so volt-amps and watts are both average voltage times
            // average current, and vars are 0 because sin 0 is 0. Example: averages of 120 and 2
            // give 240 for each.
            ret.SysVa = Voltage.AverageAmplitude() * Current.AverageAmplitude() * ret.SysPf;
            ret.SysVars = Voltage.AverageAmplitude() * Current.AverageAmplitude() * Math.Sin(0);
            ret.SysWatts = Voltage.AverageAmplitude() * Current.AverageAmplitude();
            // System totals are split evenly into thirds regardless of how many phases are active,
            // so 240 becomes 80 per phase.
            ret.Va = new PhaseMapping<double> { A_Phase = ret.SysVa / 3, B_Phase = ret.SysVa / 3, C_Phase = ret.SysVa / 3 };
            ret.Watts = new PhaseMapping<double> { A_Phase = ret.SysWatts / 3, B_Phase = ret.SysWatts / 3, C_Phase = ret.SysWatts / 3 };
            ret.Vars = new PhaseMapping<double> { A_Phase = ret.SysVars / 3, B_Phase = ret.SysVars / 3, C_Phase = ret.SysVars / 3 };
            ret.Frequency = this.Frequency;

            return ret;
        }

        public void StartWFG(WaveformPhaseMapping voltageMapping, WaveformPhaseMapping currentMapping, double freq, double stabilization_time, EnergyMode energyMode = EnergyMode.FourQuad)
        {
            this.Voltage = voltageMapping;
            this.Current = currentMapping;
            this.Frequency = freq;
            // Blocks the calling thread for the stabilization time, given in seconds, before
            // setting the status; 2.5 becomes 2500 ms.
            Thread.Sleep((int)Math.Round(stabilization_time * 1000));
            this.Status = WFG_Status.Active;
        }

        public void StopWFG()
        {
            this.Voltage = new WaveformPhaseMapping();
            this.Current = new WaveformPhaseMapping();
            this.Frequency = 0;
            this.Status = WFG_Status.Inactive;
        }

        /// <summary>
        /// Same as StartWFG but without the wait.
        /// </summary>
        public void SetWFG(WaveformPhaseMapping voltageMapping, WaveformPhaseMapping currentMapping, double freq, EnergyMode energyMode = EnergyMode.FourQuad)
        {
            this.Voltage = voltageMapping;
            this.Current = currentMapping;
            this.Frequency = freq;
            this.Status = WFG_Status.Active;
        }

        public ErrorData GetErrorData()
        {
            return new ErrorData();
        }
    }
}
