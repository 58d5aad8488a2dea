/*
 * Builds one report row of voltage, current, phase-angle, power-factor and distortion readings,
 * either for one phase of a test or for system totals. Every constructor first calls
 * LoadPowerPairs with a service description, so the label sets are filled before PhaseVName and
 * PhaseIName are read from them by phase index. Each number is then rounded with MeasurementRound
 * to DecimalPlaces. The voltage-current angle is derived from the power factor rather than read
 * from the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zaldefen.Common.Math;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Extensions;
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData.DataContainers
{
    public class TestDataRow
    {
        public double Voltage { get; set; }
        public double Current { get; set; }
        public string PhaseVName { get; set; }
        public double VPhase { get; set; }
        public string PhaseIName { get; set; }
        public double IPhase { get; set; }
        public double VIPhase { get; set; }
        public double PF { get; set; }
        public double VTHD { get; set; }
        public double ITHD { get; set; }

        /// <summary>
        /// The initializer runs before any constructor body, so every row is rounded to 3 places.
        /// Changing this after construction does not re-round stored values.
        /// </summary>
        public int DecimalPlaces { get; set; } = 3;

        /// <summary>
        /// Holds PhaseDesignator.None for every phase until LoadPowerPairs copies the service's
        /// meter voltage labels in.
        /// </summary>
        IPhaseValueSet<PhaseDesignator>
            _meterVoltageLabels = new PhaseValueSet<PhaseDesignator>(PhaseDesignator.None);

        IPhaseValueSet<PhaseDesignator>
            _meterCurrentLabels = new PhaseValueSet<PhaseDesignator>(PhaseDesignator.None);

        public TestDataRow(MeterTest mTest, PhaseIndex index)
        {
            LoadPowerPairs(mTest.MasterTestRecord.SiteVersion.ServiceDescription);
            PhaseVName = _meterVoltageLabels[index].ToString();
            PhaseIName = _meterCurrentLabels[index].ToString();
            Voltage = mTest.Voltage[index].Magnitude.MeasurementRound(DecimalPlaces);
            VPhase = mTest.Voltage[index].Phase.MeasurementRound(DecimalPlaces);
            Current = mTest.Current[index].Magnitude.MeasurementRound(DecimalPlaces);
            IPhase = mTest.Current[index].Phase.MeasurementRound(DecimalPlaces);
            // The angle is the arc cosine of the power factor in degrees. For example, PF 0.5
            // gives 1.0472 rad, which is 60.000. Math.Acos only yields 0 to 180 degrees, so
            // leading and lagging loads give the same value, and a factor outside -1..1 gives NaN.
            VIPhase = Conversions.RadianToDegrees(Math.Acos(mTest.PowerFactor[index])).MeasurementRound(DecimalPlaces);
            PF = mTest.PowerFactor[index].MeasurementRound(DecimalPlaces);
            VTHD = mTest.Vthd[index].MeasurementRound(DecimalPlaces);
            ITHD = mTest.Ithd[index].MeasurementRound(DecimalPlaces);
        }

        public TestDataRow(CustomerDemandIntervalTest mTest)
        {
            LoadPowerPairs(mTest.MasterTestRecord.SiteVersion.ServiceDescription);
            // A demand interval carries only system-wide values, so the phase names are blank and
            // the per-phase angles and distortion are fixed at zero.
            PhaseVName = "";
            PhaseIName = "";
            VIPhase = Conversions.RadianToDegrees(Math.Acos(mTest.PfSys)).MeasurementRound(DecimalPlaces);
            Voltage = mTest.VSys.MeasurementRound(DecimalPlaces);
            VPhase = 0.0;
            Current = mTest.ISys.MeasurementRound(DecimalPlaces);
            IPhase = 0.0;
            PF = mTest.PfSys.MeasurementRound(DecimalPlaces);
            VTHD = 0.0;
            ITHD = 0.0;
        }

        /// <summary>
        /// Averages each reading over all the tests for one phase. Labels come from the first
        /// test's service description only, and an empty sequence makes First throw
        /// InvalidOperationException.
        /// </summary>
        public TestDataRow(IEnumerable<MeterTest> tests, PhaseIndex index)
        {
            LoadPowerPairs(tests.First().MasterTestRecord.SiteVersion.ServiceDescription);
            PhaseVName = _meterVoltageLabels[index].ToString();
            PhaseIName = _meterCurrentLabels[index].ToString();
            // Taken from the averaged power factor, so it can differ from the mean of the per-test
            // angles.
            VIPhase = Conversions.RadianToDegrees(Math.Acos(tests.Average(c => c.PowerFactor[index]))).MeasurementRound(DecimalPlaces);
            Voltage = tests.Average(c => c.Voltage[index].Magnitude).MeasurementRound(DecimalPlaces);
            VPhase = tests.Average(c => c.Voltage[index].Phase).MeasurementRound(DecimalPlaces);
            Current = tests.Average(c => c.Current[index].Magnitude).MeasurementRound(DecimalPlaces);
            IPhase = tests.Average(c => c.Current[index].Phase).MeasurementRound(DecimalPlaces);
            PF = tests.Average(c => c.PowerFactor[index]).MeasurementRound(DecimalPlaces);
            VTHD = tests.Average(c => c.Vthd[index]).MeasurementRound(DecimalPlaces);
            ITHD = tests.Average(c => c.Ithd[index]).MeasurementRound(DecimalPlaces);
        }

        public TestDataRow(PrmMeterComponentTest mTest, PrmComponentMasterTestRecord mtr, PhaseIndex index)
        {
            // The label source falls back from the test's own service type to the meter form's
            // first service type. When both are null, LoadPowerPairs is skipped and the labels
            // keep their None defaults.
            if (mTest.ServiceType != null)
            {
                LoadPowerPairs(mTest.ServiceType.AnsiServiceDescriptions.First());
            }
            else if (mtr.MeterComponent != null)
            {
                LoadPowerPairs(mtr.MeterComponent.LatestVersion.MeterForm.ServiceTypes.First().AnsiServiceDescriptions.First());
            }


            PhaseVName = _meterVoltageLabels[index].ToString();
            PhaseIName = _meterCurrentLabels[index].ToString();
            Voltage = mTest.Voltage[index].Magnitude.MeasurementRound(DecimalPlaces);
            VPhase = mTest.Voltage[index].Phase.MeasurementRound(DecimalPlaces);
            VIPhase = Conversions.RadianToDegrees(Math.Acos(mTest.PowerFactor[index])).MeasurementRound(DecimalPlaces);
            Current = mTest.Current[index].Magnitude.MeasurementRound(DecimalPlaces);
            IPhase = mTest.Current[index].Phase.MeasurementRound(DecimalPlaces);
            PF = mTest.PowerFactor[index].MeasurementRound(DecimalPlaces);
            VTHD = mTest.Vthd[index].MeasurementRound(DecimalPlaces);
            ITHD = mTest.Ithd[index].MeasurementRound(DecimalPlaces);
        }

        /// <summary>
        /// Because this is virtual and called from the constructors, an override runs before a
        /// derived class's constructor body, so it must not rely on fields that body sets.
        /// </summary>
        protected virtual void LoadPowerPairs(ServiceDescription svc)
        {
            _meterVoltageLabels.Copy(svc.MeterVoltageLabels, PhaseDesignator.GetSecondaryVoltage);
            _meterCurrentLabels.Copy(svc.MeterCurrentLabels, PhaseDesignator.GetSecondaryCurrent);
        }
    }

}
