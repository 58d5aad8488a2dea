/*
 * Holds one test interval's measured and derived results as bindable properties and converts
 * between power and energy over the elapsed time. Every scalar setter goes through SetProperty,
 * and each per-phase set is created once at construction and then changed in place.
 * CalculateEnergy turns the power values and RMS magnitudes into energies, and CalculatePower
 * turns energies back into power. Copy fills this object from another IMeterTestData, and Reset
 * zeroes the measurement values.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Zaldefen.Common.Math;
using ObveDex.Model;
using ObveDex.Mvvm.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302
{
    public partial class MeterTestData : ObservableObject, IMeterTestData
    {
        #region Test

        int intervalIndex;
        public int IntervalIndex
        {
            get => intervalIndex;
            // SetProperty stores the value and raises PropertyChanged only when it differs from
            // the current one, so assigning the same value again does not notify; every scalar
            // property here follows this pattern.
            set => SetProperty(ref intervalIndex, value);
        }

        DateTimeOffset? intervalStart;
        public DateTimeOffset? IntervalStart
        {
            get => intervalStart;
            set => SetProperty(ref intervalStart, value);
        }

        double registration;
        public double Registration
        {
            get => registration;
            set => SetProperty(ref registration, value);
        }

        bool? passed;
        public bool? Passed
        {
            get => passed;
            set => SetProperty(ref passed, value);
        }

        TimeSpan timeElapsed = TimeSpan.Zero;
        public TimeSpan TimeElapsed
        {
            get => timeElapsed;
            set => SetProperty(ref timeElapsed, value);
        }

        TimeSpan timeRemaining = TimeSpan.Zero;
        public TimeSpan TimeRemaining
        {
            get => timeRemaining;
            set => SetProperty(ref timeRemaining, value);
        }

        double pulsesExpected;
        public double PulsesExpected
        {
            get => pulsesExpected;
            set => SetProperty(ref pulsesExpected, value);
        }

        double pulsesRecieved;
        public double PulsesRecieved
        {
            get => pulsesRecieved;
            set => SetProperty(ref pulsesRecieved, value);
        }


        /// <summary>
        /// Init-only, so the instance set at construction stays for the object's lifetime; Copy and
        /// Reset change its contents rather than replacing it.
        /// </summary>
        public IPhasorArray RmsValues { get; init; } = new ObservablePhasorArray();

        /// <summary>
        /// The interface view falls back to the shared Default when an object initializer set the
        /// property to null, so readers going through IMeterTestData never see null; every
        /// per-phase set below repeats this.
        /// </summary>
        IReadOnlyPhasorArray IMeterTestData.RmsValues => RmsValues ?? IReadOnlyPhasorArray.Default;

        double powerFactorSystem;
        public double PowerFactorSystem
        {
            get => powerFactorSystem;
            set => SetProperty(ref powerFactorSystem, value);
        }
        /// <summary>
        /// Per-phase values live in the set, while the whole-system figure is a separate scalar;
        /// the power and energy pairs below follow the same split.
        /// </summary>
        public IPhaseValueSet<double> PowerFactor { get; init; } = new ObservablePhaseValueSet<double>();

        IReadOnlyPhaseValueSet<double> IMeterTestData.PowerFactor => PowerFactor ?? IReadOnlyPhaseValueSet<double>.Default;

        double whSystem;
        public double WhSystem
        {
            get => whSystem;
            set => SetProperty(ref whSystem, value);
        }
        public IPhaseValueSet<double> Wh { get; init; } = new ObservablePhaseValueSet<double>();
        IReadOnlyPhaseValueSet<double> IMeterTestData.Wh => Wh ?? IReadOnlyPhaseValueSet<double>.Default;

        double vahSystem;
        public double VahSystem
        {
            get => vahSystem;
            set => SetProperty(ref vahSystem, value);
        }
        public IPhaseValueSet<double> Vah { get; init; } = new ObservablePhaseValueSet<double>();
        IReadOnlyPhaseValueSet<double> IMeterTestData.Vah => Vah ?? IReadOnlyPhaseValueSet<double>.Default;

        double varhSystem;
        public double VarhSystem
        {
            get => varhSystem;
            set => SetProperty(ref varhSystem, value);
        }
        public IPhaseValueSet<double> Varh { get; init; } = new ObservablePhaseValueSet<double>();

        IReadOnlyPhaseValueSet<double> IMeterTestData.Varh => Varh ?? IReadOnlyPhaseValueSet<double>.Default;


        double i2hSystem;
        public double I2hSystem
        {
            get => i2hSystem;
            set => SetProperty(ref i2hSystem, value);
        }
        double v2hSystem;
        public double V2hSystem
        {
            get => v2hSystem;
            set => SetProperty(ref v2hSystem, value);
        }
        public IPhaseValueSet<double> I2h { get; init; } = new ObservablePhaseValueSet<double>();
        public IPhaseValueSet<double> V2h { get; init; } = new ObservablePhaseValueSet<double>();

        IReadOnlyPhaseValueSet<double> IMeterTestData.I2h => I2h ?? IReadOnlyPhaseValueSet<double>.Default;

        IReadOnlyPhaseValueSet<double> IMeterTestData.V2h => V2h ?? IReadOnlyPhaseValueSet<double>.Default;

        double wSystem;
        public double WSystem
        {
            get => wSystem;
            set => SetProperty(ref wSystem, value);
        }
        public IPhaseValueSet<double> W { get; init; } = new ObservablePhaseValueSet<double>();
        IReadOnlyPhaseValueSet<double> IMeterTestData.W => W ?? IReadOnlyPhaseValueSet<double>.Default;

        double vaSystem;
        public double VaSystem
        {
            get => vaSystem;
            set => SetProperty(ref vaSystem, value);
        }
        public IPhaseValueSet<double> Va { get; init; } = new ObservablePhaseValueSet<double>();
        IReadOnlyPhaseValueSet<double> IMeterTestData.Va => Va ?? IReadOnlyPhaseValueSet<double>.Default;

        double varSystem;
        public double VarSystem
        {
            get => varSystem;
            set => SetProperty(ref varSystem, value);
        }
        public IPhaseValueSet<double> Var { get; init; } = new ObservablePhaseValueSet<double>();
        IReadOnlyPhaseValueSet<double> IMeterTestData.Var => Var ?? IReadOnlyPhaseValueSet<double>.Default;

        public IPhaseValueSet<double> Vthd { get; init; } = new ObservablePhaseValueSet<double>();

        IReadOnlyPhaseValueSet<double> IMeterTestData.Vthd => Vthd ?? IReadOnlyPhaseValueSet<double>.Default;



        public IPhaseValueSet<double> Ithd { get; init; } = new ObservablePhaseValueSet<double>();
        IReadOnlyPhaseValueSet<double> IMeterTestData.Ithd => Ithd ?? IReadOnlyPhaseValueSet<double>.Default;

        public IPhaseValueSet<double> Frequency { get; init; } = new ObservablePhaseValueSet<double>();
        IReadOnlyPhaseValueSet<double> IMeterTestData.Frequency => Frequency ?? IReadOnlyPhaseValueSet<double>.Default;


        #region Waveform and Harmonic files

        /// <summary>
        /// The MVVM Toolkit generator creates a notifying HarmonicFile property from this field,
        /// which is why the class is partial; WaveformFile works the same way.
        /// </summary>
        [ObservableProperty]
        byte[]? harmonicFile;

        [ObservableProperty]
        byte[]? waveformFile;
        #endregion
        #endregion

        /// <summary>
        /// Derives every energy value by multiplying the matching power or squared RMS magnitude by
        /// the elapsed time, overwriting whatever energies were stored before.
        /// </summary>
        public void CalculateEnergy()
        {
            // TotalHours is fractional: 30 minutes gives 0.5, and a zero TimeElapsed makes every
            // energy below zero.
            var hours = TimeElapsed.TotalHours;

            // Example: W.Phase1 of 1200 with 0.5 hours gives Wh.Phase1 = 600; the system value
            // uses WSystem, not the sum of the phases.
            Wh.Phase1 = W.Phase1 * hours;
            Wh.Phase2 = W.Phase2 * hours;
            Wh.Phase3 = W.Phase3 * hours;
            WhSystem = WSystem * hours;

            Vah.Phase1 = Va.Phase1 * hours;
            Vah.Phase2 = Va.Phase2 * hours;
            Vah.Phase3 = Va.Phase3 * hours;
            VahSystem = VaSystem * hours;

            Varh.Phase1 = Var.Phase1 * hours;
            Varh.Phase2 = Var.Phase2 * hours;
            Varh.Phase3 = Var.Phase3 * hours;
            VarhSystem = VarSystem * hours;

            // Squared current magnitude times hours: a magnitude of 5 over 0.5 hours gives 25 ×
            // 0.5 = 12.5.
            I2h.Phase1 = RmsValues.I1.Magnitude * RmsValues.I1.Magnitude * hours;
            I2h.Phase2 = RmsValues.I2.Magnitude * RmsValues.I2.Magnitude * hours;
            I2h.Phase3 = RmsValues.I3.Magnitude * RmsValues.I3.Magnitude * hours;


            V2h.Phase1 = RmsValues.V1.Magnitude * RmsValues.V1.Magnitude * hours;
            V2h.Phase2 = RmsValues.V2.Magnitude * RmsValues.V2.Magnitude * hours;
            V2h.Phase3 = RmsValues.V3.Magnitude * RmsValues.V3.Magnitude * hours;


            // Unlike Wh, Vah and Varh, these system totals are the sum of the three phases, so
            // they must come after the per-phase assignments above.
            V2hSystem = V2h.Sum();
            I2hSystem = I2h.Sum();
        }

        /// <summary>
        /// Reverses CalculateEnergy by dividing each stored energy by the elapsed hours, so 600 Wh
        /// over 0.5 hours gives back 1200 W.
        /// </summary>
        public void CalculatePower()
        {
            var hours = TimeElapsed.TotalHours;
            // With no elapsed time the division would give infinity or NaN, so the power values
            // are left as they are.
            if (hours == 0)
            {
                return;
            }

            W.Phase1 = Wh.Phase1 / hours;
            W.Phase2 = Wh.Phase2 / hours;
            W.Phase3 = Wh.Phase3 / hours;
            WSystem = WhSystem / hours;

            Va.Phase1 = Vah.Phase1 / hours;
            Va.Phase2 = Vah.Phase2 / hours;
            Va.Phase3 = Vah.Phase3 / hours;
            VaSystem = VahSystem / hours;

            Var.Phase1 = Varh.Phase1 / hours;
            Var.Phase2 = Varh.Phase2 / hours;
            Var.Phase3 = Varh.Phase3 / hours;
            VarSystem = VarhSystem / hours;
        }

        /// <summary>
        /// Scalars are assigned through their setters, so each changed value raises its own
        /// notification.
        /// </summary>
        public void Copy(IMeterTestData other)
        { 
            IntervalIndex = other.IntervalIndex;
            IntervalStart = other.IntervalStart;
            Registration = other.Registration;
            Passed = other.Passed;
            TimeElapsed = other.TimeElapsed;
            TimeRemaining = other.TimeRemaining;
            PulsesExpected = other.PulsesExpected;
            PulsesRecieved = other.PulsesRecieved;
            // The init-only sets cannot be swapped for the other object's instances, so their
            // contents are copied into the existing ones instead.
            RmsValues.Copy(other.RmsValues);
            PowerFactor.Copy(other.PowerFactor);
            PowerFactorSystem = other.PowerFactorSystem;
            Wh.Copy(other.Wh);
            WhSystem = other.WhSystem;
            Vah.Copy(other.Vah);
            VahSystem = other.VahSystem;
            Varh.Copy(other.Varh);
            VarhSystem = other.VarhSystem;
            W.Copy(other.W);
            WSystem = other.WSystem;
            Va.Copy(other.Va);
            VaSystem = other.VaSystem;
            Var.Copy(other.Var);
            VarSystem = other.VarSystem;
            I2h.Copy(other.I2h);
            V2h.Copy(other.V2h);
            I2hSystem = other.I2hSystem;
            V2hSystem = other.V2hSystem;
            Vthd.Copy(other.Vthd);
            Ithd.Copy(other.Ithd);
            Frequency.Copy(other.Frequency);
        }

        /// <summary>
        /// Resets all the test data back to the initial values
        /// </summary>
        public virtual void Reset()
        {
            // Every assignment goes through a notifying setter or a set's Phase property, so bound
            // views update as each value returns to zero.
            Registration = 0;
            Passed = false;
            TimeElapsed = TimeSpan.Zero;
            TimeRemaining = TimeSpan.Zero;
            PulsesExpected = 0;
            PulsesRecieved = 0;

            // Each voltage and current phasor is replaced by a new one built from 0, while VSys
            // and ISys are plain numbers set directly.
            RmsValues.V1 = new(0, 0);
            RmsValues.V2 = new(0, 0);
            RmsValues.V3 = new(0, 0);
            RmsValues.VSys = 0;
            RmsValues.I1 = new(0, 0);
            RmsValues.I2 = new(0, 0);
            RmsValues.I3 = new(0, 0);
            RmsValues.ISys = 0;



            PowerFactor.Phase1 = 0;
            PowerFactor.Phase2 = 0;
            PowerFactor.Phase3 = 0;
            PowerFactorSystem = 0;

            Wh.Phase1 = 0;
            Wh.Phase2 = 0;
            Wh.Phase3 = 0;
            WhSystem = 0;

            Vah.Phase1 = 0;
            Vah.Phase2 = 0;
            Vah.Phase3 = 0;
            VahSystem = 0;

            Varh.Phase1 = 0;
            Varh.Phase2 = 0;
            Varh.Phase3 = 0;
            VarhSystem = 0;

            W.Phase1 = 0;
            W.Phase2 = 0;
            W.Phase3 = 0;
            WSystem = 0;

            Va.Phase1 = 0;
            Va.Phase2 = 0;
            Va.Phase3 = 0;
            VaSystem = 0;

            Var.Phase1 = 0;
            Var.Phase2 = 0;
            Var.Phase3 = 0;
            VarSystem = 0;

        }
    }
}
