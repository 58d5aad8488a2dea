/*
 * Read-only view of one test interval's readings (MeterTestData): interval, registration, pulses
 * and times, RMS phasors, per-phase and system power, energy, THD and frequency, and the harmonic
 * and waveform files sent with the final reading.
 */
using System;
using ObveDex.Model;
using ObveDex.Mvvm.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302
{
    public interface IMeterTestData
    {
        int IntervalIndex { get; }
        DateTimeOffset? IntervalStart { get; }
        double Registration { get; }
        bool? Passed { get; }
        TimeSpan TimeElapsed { get; }
        TimeSpan TimeRemaining { get; }
        double PulsesExpected { get; }
        double PulsesRecieved { get; }

        IReadOnlyPhasorArray RmsValues { get; }

        IReadOnlyPhaseValueSet<double> PowerFactor { get; }
        double PowerFactorSystem { get; }
        IReadOnlyPhaseValueSet<double> Wh { get; }
        double WhSystem { get; }
        IReadOnlyPhaseValueSet<double> Vah { get; }
        double VahSystem { get; }
        IReadOnlyPhaseValueSet<double> Varh { get; }
        double VarhSystem { get; }
        IReadOnlyPhaseValueSet<double> I2h { get; }
        double I2hSystem { get; }
        IReadOnlyPhaseValueSet<double> V2h { get; }
        double V2hSystem { get; }
        IReadOnlyPhaseValueSet<double> W { get; }
        double WSystem { get; }
        IReadOnlyPhaseValueSet<double> Va { get; }
        double VaSystem { get; }
        IReadOnlyPhaseValueSet<double> Var { get; }
        double VarSystem { get; }
        IReadOnlyPhaseValueSet<double> Vthd { get; }
        IReadOnlyPhaseValueSet<double> Ithd { get; }
        IReadOnlyPhaseValueSet<double> Frequency { get; }

        byte[]? HarmonicFile { get; }
        byte[]? WaveformFile { get; }
    }
}
