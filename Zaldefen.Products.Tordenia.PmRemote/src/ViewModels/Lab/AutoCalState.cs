/*
 * Copies the calibration-verification view model's test vectors and chosen settings into a plain
 * object. The constructor that takes the view model fills every property, while the empty
 * constructor leaves them at their defaults.
 */
using System.Collections.Generic;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab
{
    public class AutoCalState
    {
        public List<LabAutoCalibrationVerificationViewModel.CalibrationVerification_TestVector> TestVectors { get; set; }
        public string? PulseDividerSelection { get; set; }
        public double UnitValue { get; set; }
        public LabAutoCalibrationVerificationViewModel.PhaseSetupType PhaseSetupSelection { get; set; }
        public LabAutoCalibrationVerificationViewModel.ImpulseUnit ImpulseUnitSelection { get; set; }
        public AutoCalState()
        {

        }
        public AutoCalState(LabAutoCalibrationVerificationViewModel toState)
        {
            // A new list is built so that adding or removing vectors on the view model afterwards
            // leaves the snapshot unchanged; the vectors themselves are added as they are, not
            // cloned.
            this.TestVectors = new List<LabAutoCalibrationVerificationViewModel.CalibrationVerification_TestVector>();
            this.TestVectors.AddRange(toState.TestVectors);
            // Only each selector's current Selection is stored, not the selector.
            this.PulseDividerSelection = toState.PulseDividerSelection.Selection;
            this.PhaseSetupSelection = toState.PhaseSetupSelection.Selection;
            this.ImpulseUnitSelection = toState.ImpulseUnitSelection.Selection;
            this.UnitValue = toState.MeasurementUnitValue;
        }

    }
}
