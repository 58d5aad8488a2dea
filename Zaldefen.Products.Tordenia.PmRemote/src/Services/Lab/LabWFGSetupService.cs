/*
 * Builds the voltage and current waveform settings for a phantom-load test from the default drive
 * row of the chosen meter form. The per-phase scale values from that row are multiplied by the
 * test's voltage and current. Every current angle is then shifted by the power-factor angle in the
 * lead or lag direction. The result pairs a voltage mapping and a current mapping, each with a
 * count of the phases that have a positive scale.
 */
using Tordenia.Zera;

using System;
using System.Linq;

using ObveDex.Data.Entities.Tests.Setups;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Lab
{
    public static class LabWFGSetupService
    {
        public static VoltageCurrentMappingPair GenerateWavformMappingsFromPLSetting(PhantomLoadTestSettings setting, string selectedMeterForm)
        {
            return GenerateWaveformPhaseMapping(setting, selectedMeterForm);
        }

        private static VoltageCurrentMappingPair GenerateWaveformPhaseMapping(PhantomLoadTestSettings setting, string selectedMeterForm)
        {
            // Matches the form by its decimal text, so "9" matches Meter_Form 9. First throws
            // InvalidOperationException when no default row has that form.
            MeterTestDriveData selected = LabMeterTestDriveDefaultService.MeterTestDriveData.First(c => c.Meter_Form.ToString() == selectedMeterForm);
            PhantomLoadTestSettings toUse = setting;

            double usedVCount = 0;

            if (selected.Va > 0)
                ++usedVCount;
            if (selected.Vb > 0)
                ++usedVCount;
            if (selected.Vc > 0)
                ++usedVCount;

            double usedECount = 0;
            if (selected.Ia > 0)
                ++usedECount;
            if (selected.Ib > 0)
                ++usedECount;
            if (selected.Ic > 0)
                ++usedECount;

            // Phase A voltage is the reference and always sits at 0 degrees. Amplitudes scale the
            // row's values: with Vb 1 and a test voltage of 120, vbPair gets amplitude 120. A
            // phase with a zero value stays in the mapping but is marked inactive.
            AmplitudePhasePair vaPair = new AmplitudePhasePair() { Amplitude = selected.Va * toUse.Voltage.Value, Phase = 0, Active = selected.Va > 0 };
            AmplitudePhasePair vbPair = new AmplitudePhasePair() { Amplitude = selected.Vb * toUse.Voltage.Value, Phase = selected.Vb_Phase, Active = selected.Vb > 0 };
            AmplitudePhasePair vcPair = new AmplitudePhasePair() { Amplitude = selected.Vc * toUse.Voltage.Value, Phase = selected.Vc_Phase, Active = selected.Vc > 0 };

            AmplitudePhasePair iaPair = new AmplitudePhasePair() { Amplitude = selected.Ia * toUse.Current, Phase = selected.Ia_Phase, Active = selected.Ia > 0 };
            AmplitudePhasePair ibPair = new AmplitudePhasePair() { Amplitude = selected.Ib * toUse.Current, Phase = selected.Ib_Phase, Active = selected.Ib > 0 };
            AmplitudePhasePair icPair = new AmplitudePhasePair() { Amplitude = selected.Ic * toUse.Current, Phase = selected.Ic_Phase, Active = selected.Ic > 0 };

            // All three current pairs are shifted, including inactive ones, and the returned pair
            // replaces the local.
            iaPair = AdjustForPowerFactor(iaPair, toUse);
            ibPair = AdjustForPowerFactor(ibPair, toUse);
            icPair = AdjustForPowerFactor(icPair, toUse);


            return new VoltageCurrentMappingPair()
            {
                Voltage = new WaveformPhaseMapping()
                {
                    A_Phase = vaPair,
                    B_Phase = vbPair,
                    C_Phase = vcPair,
                    ActivePhaseCount = usedVCount
                },
                Current = new WaveformPhaseMapping()
                {
                    A_Phase = iaPair,
                    B_Phase = ibPair,
                    C_Phase = icPair,
                    ActivePhaseCount = usedECount
                }
            };
        }

        private static AmplitudePhasePair AdjustForPowerFactor(AmplitudePhasePair pair, PhantomLoadTestSettings setting)
        {
            // Example: power factor 0.5 gives acos 60 degrees. Lagging, a current at 0 becomes
            // -60, which the loop below turns into 300; leading, a current at 120 becomes 180.
            double phase = RadianToDegrees(Math.Acos(setting.PowerFactor));

            if (setting.PfLead)
                pair.Phase = pair.Phase + phase;
            else
                pair.Phase = pair.Phase - phase;

            // Only negative angles are wrapped into range; sums at or above 360 are left as they
            // are.
            while (pair.Phase < 0)
                pair.Phase += 360;

            return pair;
        }

        private static double RadianToDegrees(double rad)
        {
            return rad * (180 / Math.PI);
        }
    }

    public class VoltageCurrentMappingPair
    {
        public WaveformPhaseMapping Voltage { get; set; }
        public WaveformPhaseMapping Current { get; set; }
    }
}
