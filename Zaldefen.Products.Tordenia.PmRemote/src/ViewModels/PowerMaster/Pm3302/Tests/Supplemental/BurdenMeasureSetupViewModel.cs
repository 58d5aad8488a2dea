/*
 * Holds the choices made before a burden measurement: per-phase wire lengths and diameters,
 * whether each set is kept in sync, and whether to measure all phases together. PtCt and HasPhase
 * are set once at creation and only read. Wire diameters start at 8.0 for every phase. The sync
 * flags are only stored here; this class copies no values between phases.
 */
using Zaldefen.Mvvm.ViewModel;
using CommunityToolkit.Mvvm.Input;
using ObveDex.Model;
using System.ComponentModel.DataAnnotations;
using ObveDex.Mvvm.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental
{
    public class BurdenMeasureSetupViewModel : SelectionViewModel
    {
        /// <summary>
        /// Init-only; set when the setup is created.
        /// </summary>
        public bool PtCt { get; init; }
        /// <summary>
        /// The phases that exist, set at creation.
        /// </summary>
        public IReadOnlyPhaseValueSet<bool> HasPhase { get; init; }

        #region Properties

        private bool syncWireLengths;
        public bool SyncWireLengths
        {
            get
            {
                return syncWireLengths;
            }
            set
            {
                SetProperty(ref syncWireLengths, value);
            }
        }

        /// <summary>
        /// Exposed as a writable phase set, so the view edits entries in place while the property
        /// itself never changes.
        /// </summary>
        private readonly ObservablePhaseValueSet<double> wireLengths = new ObservablePhaseValueSet<double>();
        public IPhaseValueSet<double> WireLengths
        {
            get
            {
                return wireLengths;
            }
        }

        private bool syncWireDiameters;
        public bool SyncWireDiameters
        {
            get
            {
                return syncWireDiameters;
            }
            set
            {
                SetProperty(ref syncWireDiameters, value);
            }
        }

        private readonly ObservablePhaseValueSet<double> wireDiameters = new ObservablePhaseValueSet<double>()
        {
            Phase1 = 8.0,
            Phase2 = 8.0,
            Phase3 = 8.0,
        };
        public IPhaseValueSet<double> WireDiameters
        {
            get
            {
                return wireDiameters;
            }
        }

        /// <summary>
        /// Records only the operator's choice; it does not check probes.
        /// </summary>
        private bool doSimultaneous;
        public bool DoSimultaneous
        {
            get
            {
                return doSimultaneous;
            }
            set
            {
                SetProperty(ref doSimultaneous, value);
            }
        }
        #endregion
    }
}
