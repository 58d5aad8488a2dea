/*
 * Holds one editable voltage and current entry for each of phases a, b and c, built from a
 * MeterTestDriveData record: the defaults at construction, or a caller's saved settings.
 * SaveDriveSetting copies edits back into such a record, while SetDrive and StartDrive turn the
 * entries into phasors for an ILoadBox. Later methods assume PhaseControls holds exactly three
 * entries in a, b, c order.
 */
using System.Collections.ObjectModel;
using Zaldefen.Common.Math;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Services.Lab;
using ObveDex.Hardware;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.LoadBox {
    /// <summary>
    /// A view model that manages the state of the three-phase AC meter control panel.
    /// </summary>
    public class ThreePhaseControlViewModel : ViewModelBase {
        public ObservableCollection<PhaseControlViewModel> PhaseControls { get; set; } = new ObservableCollection<PhaseControlViewModel>();

        /// <summary>
        /// Phase a voltage is the angle reference and always gets this angle, whatever the drive
        /// data holds.
        /// </summary>
        const double VA_PHASE = 0;
        /// <summary>
        /// Indices into PhaseControls, matching the order in which SetDriveSettings adds phases a,
        /// b and c.
        /// </summary>
        const int PHASE_A = 0;
        const int PHASE_B = 1;
        const int PHASE_C = 2;

        /// <summary>
        /// Builds a new object on every read, so a caller that changes it never alters the
        /// defaults.
        /// </summary>
        static MeterTestDriveData DefaultDriveSetting {
            get => new MeterTestDriveData {
                Va = 120,
                Vb = 120,
                Vb_Phase = 120,
                Vc = 120,
                Vc_Phase = 240,
                Ia = 5,
                Ia_Phase = 0,
                Ib = 5,
                Ib_Phase = 120,
                Ic = 5,
                Ic_Phase = 240,
                Meter_Form = 9,
                Class = 20,
                Service_Type = "4W-Wye"
            };
        }

        public ThreePhaseControlViewModel() {
            // Generate the PhaseControls
            this.SetDriveSettings(DefaultDriveSetting);
        }

        /// <summary>
        /// Clears the list and refills it with three entries. A voltage or current is marked
        /// enabled only when its amplitude is above zero, so Vb = 0 gives a phase b entry with its
        /// voltage off.
        /// </summary>
        public void SetDriveSettings(MeterTestDriveData driveSetting) {
            PhaseControls.Clear();

            PhaseControls.Add(
                new PhaseControlViewModel("a", driveSetting.Va, VA_PHASE, driveSetting.Ia, driveSetting.Ia_Phase, driveSetting.Va > 0, driveSetting.Ia > 0)
                );

            PhaseControls.Add(
                new PhaseControlViewModel("b", driveSetting.Vb, driveSetting.Vb_Phase, driveSetting.Ib, driveSetting.Ib_Phase, driveSetting.Vb > 0, driveSetting.Ib > 0)
                );

            PhaseControls.Add(
                new PhaseControlViewModel("c", driveSetting.Vc, driveSetting.Vc_Phase, driveSetting.Ic, driveSetting.Ic_Phase, driveSetting.Vc > 0, driveSetting.Ic > 0)
                );
        }

        /// <summary>
        /// Overwrites amplitudes and angles in the given object in place. Meter form, class and
        /// service type are left unchanged.
        /// </summary>
        public void SaveDriveSetting(MeterTestDriveData driveSetting) {
            driveSetting.Va = PhaseControls[PHASE_A].VoltageAmplitude;
            driveSetting.Ia = PhaseControls[PHASE_A].CurrentAmplitude;
            driveSetting.Ia_Phase = PhaseControls[PHASE_A].CurrentPhase;

            driveSetting.Vb = PhaseControls[PHASE_B].VoltageAmplitude;
            driveSetting.Ib = PhaseControls[PHASE_B].CurrentAmplitude;
            driveSetting.Vb_Phase = PhaseControls[PHASE_B].VoltagePhase;
            driveSetting.Ib_Phase = PhaseControls[PHASE_B].CurrentPhase;

            driveSetting.Vc = PhaseControls[PHASE_C].VoltageAmplitude;
            driveSetting.Ic = PhaseControls[PHASE_C].CurrentAmplitude;
            driveSetting.Vc_Phase = PhaseControls[PHASE_C].VoltagePhase;
            driveSetting.Ic_Phase = PhaseControls[PHASE_C].CurrentPhase;
        }

        /// <summary>
        /// Sends the phasors at the load box's present frequency.
        /// </summary>
        public void SetDrive(ILoadBox loadBox) {
            var phasors = GeneratePhasorarray();
            loadBox.SetWFG(phasors, loadBox.Frequency);
        }

        /// <summary>
        /// Unlike SetDrive, this also passes the box's stabilization time, the meter form and the
        /// service type, with the energy mode fixed to Auto.
        /// </summary>
        public void StartDrive(ILoadBox loadBox, string meterForm, string serviceType) {
            var phasors = GeneratePhasorarray();
            loadBox.StartWFG(phasors, loadBox.Frequency, loadBox.StabilizationTime, meterForm, serviceType, EnergyMode.Auto);
        }

        /// <summary>
        /// Maps phases a, b and c to V1/I1, V2/I2 and V3/I3, using each entry's amplitude and angle
        /// as currently edited.
        /// </summary>
        private PhasorArray GeneratePhasorarray() {
            var phasors = new PhasorArray();
            phasors.V1 = new Phasor(PhaseControls[PHASE_A].VoltageAmplitude, PhaseControls[PHASE_A].VoltagePhase);
            phasors.V2 = new Phasor(PhaseControls[PHASE_B].VoltageAmplitude, PhaseControls[PHASE_B].VoltagePhase);
            phasors.V3 = new Phasor(PhaseControls[PHASE_C].VoltageAmplitude, PhaseControls[PHASE_C].VoltagePhase);

            phasors.I1 = new Phasor(PhaseControls[PHASE_A].CurrentAmplitude, PhaseControls[PHASE_A].CurrentPhase);
            phasors.I2 = new Phasor(PhaseControls[PHASE_B].CurrentAmplitude, PhaseControls[PHASE_B].CurrentPhase);
            phasors.I3 = new Phasor(PhaseControls[PHASE_C].CurrentAmplitude, PhaseControls[PHASE_C].CurrentPhase);

            return phasors;
        }
    }
}
