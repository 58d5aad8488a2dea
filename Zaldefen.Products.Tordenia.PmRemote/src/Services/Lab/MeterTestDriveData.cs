/*
 * Holds one row of per-meter-form drive levels: the meter form, service type, class, and per-phase
 * voltage and current scale values with their phase angles, mapped to CSV columns by CsvHelper.
 * Every stored value is written through SetProperty from ViewModelBase, and CopyTo pushes all of
 * them onto another instance. SysV and SysI average only the phases with a positive value and are
 * left out of JSON. ApplyPowerFactor shifts the three current angles in place, so every later
 * reader of this object sees the changed values.
 */
using System;

using Zaldefen.Mvvm.ViewModel;

using CsvHelper.Configuration.Attributes;


namespace Zaldefen.Products.Tordenia.PmRemote.Services.Lab
{
    public class MeterTestDriveData : ViewModelBase
    {
        private int meterForm;
        /// <summary>
        /// Meter Form For Test
        /// </summary>
        public int Meter_Form
        {
            get => meterForm;
            set => SetProperty(ref meterForm, value);
        }

        /// <summary>
        /// CsvHelper's Ignore keeps this inherited property out of CSV reading and writing, so it
        /// is not a column of the drive table.
        /// </summary>
        [Ignore]
        public override bool CanBeClosedExternally { get => base.CanBeClosedExternally; set => base.CanBeClosedExternally = value; }

        private string serviceType;
        /// <summary>
        /// Service Type
        /// </summary>
        public string Service_Type
        {
            get => serviceType;
            set => SetProperty(ref serviceType, value);
        }

        /// <summary>
        /// Adds the power-factor angle, acos(pf) in degrees, to all three current phases and leaves
        /// the voltage phases alone. For pf 0.5, acos gives 60 degrees, so a current at 0 becomes
        /// 60. The shift is always added, with no lead or lag choice and no wrap at 360, and each
        /// call adds again. A pf outside -1..1 makes Math.Acos return NaN, which then spreads into
        /// all three phases.
        /// </summary>
        public void ApplyPowerFactor(double pf)
        {
            double angle = Math.Acos(pf);
            Ia_Phase += (angle * (180 / Math.PI));
            Ib_Phase += (angle * (180 / Math.PI));
            Ic_Phase += (angle * (180 / Math.PI));
        }

        


        /// <summary>
        /// Refrence Voltage
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public double SysV
        {
            get
            {
                // Counts the phases whose voltage is above zero. Values at or below zero don't add
                // to the count but still enter the sum. Example: Va 1, Vb 0, Vc 1 gives count 2
                // and (1+0+1)/2 = 1.
                int count = 0;
                if (this.Va > 0)
                    ++count;

                if (this.Vb > 0)
                    ++count;

                if (this.Vc > 0)
                    ++count;

                // With no positive phase this returns 0 instead of dividing by zero.
                if (count == 0)
                    return 0;

                return (this.va + this.vb + this.vc) / count;
            }
        }

        /// <summary>
        /// Refrence Current
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public double SysI
        {
            get
            {
                // Same rule as SysV, applied to currents: Ia 2, Ib 2, Ic 0 gives count 2 and a
                // reference of (2+2+0)/2 = 2.
                int count = 0;
                if (this.Ia > 0)
                    ++count;

                if (this.Ib > 0)
                    ++count;

                if (this.Ic > 0)
                    ++count;

                if (count == 0)
                    return 0;

                return (this.ia + this.ib + this.ic) / count;
            }
        }

        /// <summary>
        /// There is no phase-angle property for the phase A voltage; LabWFGSetupService always
        /// drives it at 0 degrees.
        /// </summary>
        private double va;


        /// <summary>
        /// Phase A Voltage
        /// </summary>
        public double Va
        {
            get => va;
            set => SetProperty(ref va, value);
        }

        private double ia;
        /// <summary>
        /// Phase A Current
        /// </summary>
        public double Ia
        {
            get => ia;
            set => SetProperty(ref ia, value);
        }



        private double iaPhase;
        /// <summary>
        /// Phase A Current Phase
        /// </summary>
        public double Ia_Phase
        {
            get => iaPhase;
            set => SetProperty(ref iaPhase, value);
        }

        private double vb;
        /// <summary>
        /// Phase B Voltage
        /// </summary>
        public double Vb
        {
            get => vb;
            set => SetProperty(ref vb, value);
        }


        private double vbPhase;
        /// <summary>
        /// Phase B Voltage Phase
        /// </summary>
        public double Vb_Phase
        {
            get => vbPhase;
            set => SetProperty(ref vbPhase, value);
        }

        private double ib;
        /// <summary>
        /// Phase B Current
        /// </summary>
        public double Ib
        {
            get => ib;
            set => SetProperty(ref ib, value);
        }



        private double ibPhase;
        /// <summary>
        /// Phase B Current Phase
        /// </summary>
        public double Ib_Phase
        {
            get => ibPhase;
            set => SetProperty(ref ibPhase, value);
        }

        private double vc;
        /// <summary>
        /// Phase C Voltage
        /// </summary>
        public double Vc
        {
            get => vc;
            set => SetProperty(ref vc, value);
        }

        private double vcPhase;
        /// <summary>
        /// Phase C Voltage Phase
        /// </summary>
        public double Vc_Phase
        {
            get => vcPhase;
            set => SetProperty(ref vcPhase, value);
        }

        private double ic;
        /// <summary>
        /// Phase C Current
        /// </summary>
        public double Ic
        {
            get => ic;
            set => SetProperty(ref ic, value);
        }

        private double icPhase;
        /// <summary>
        /// Phase C Current Phase
        /// </summary>
        public double Ic_Phase
        {
            get => icPhase;
            set => SetProperty(ref icPhase, value);
        }

        /// <summary>
        /// Named classProperty because class is a C# keyword; the public name Class is what
        /// CsvHelper maps by default.
        /// </summary>
        private int classProperty;
        /// <summary>
        /// MeterClass
        /// </summary>
        public int Class
        {
            get => classProperty;
            set => SetProperty(ref classProperty, value);
        }

        /// <summary>
        /// Copys to the parameters meter test drive data
        /// </summary>
        /// <param name="toCopyTo"></param>
        public void CopyTo(MeterTestDriveData toCopyTo)
        {
            // A null target is ignored rather than thrown on.
            if (toCopyTo == null)
                return;

            // Copies every stored value through the target's setters. The derived SysV and SysI
            // follow from the copied values, and CanBeClosedExternally is not copied.
            toCopyTo.Meter_Form = this.Meter_Form;
            toCopyTo.Service_Type = this.Service_Type;
            toCopyTo.Va = this.Va;
            toCopyTo.Ia = this.Ia;
            toCopyTo.Ia_Phase = this.Ia_Phase;
            toCopyTo.Vb = this.Vb;
            toCopyTo.Vb_Phase = this.Vb_Phase;
            toCopyTo.Ib = this.Ib;
            toCopyTo.Ib_Phase = this.Ib_Phase;
            toCopyTo.Vc = this.Vc;
            toCopyTo.Vc_Phase = this.Vc_Phase;
            toCopyTo.Ic = this.Ic;
            toCopyTo.Ic_Phase = this.Ic_Phase;
            toCopyTo.Class = this.Class;
        }
    }
}
