/*
 * Defines a panel control and the row model for its data grid, where each row pairs a label and an
 * optional system reference value with a per-phase set of measured values. Assigning the label or
 * system value goes through SetProperty, so bound grid cells are notified and refresh. The
 * measured-value set is created once per row, and the get-only property never swaps in another
 * instance.
 */
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using ObveDex.Mvvm.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Controls.PowerMaster.Pm3302
{
    /// <summary>
    /// Panel for executing 3302 meter current and voltage tests and registering the result.
    /// </summary>
    public partial class MeterTestRegistrationPanel : UserControl
    {
        /// <summary>
        /// Holds values in <see cref="DataGrid"/>.
        /// </summary>
        private class GridValueHolder : ObservableObject
        {
            private string label;
            /// <summary>
            /// Nullable, so a row can exist without a system reference value.
            /// </summary>
            private double? systemValue;

            /// <summary>
            /// Gets or sets the label.
            /// </summary>
            public string Label
            {
                get => this.label;
                // SetProperty stores the value and raises PropertyChanged only when it differs
                // from the stored label, so assigning the same text again sends no notification.
                set => SetProperty( ref this.label, value );
            }

            /// <summary>
            /// Gets or sets the system value.
            /// </summary>
            public double? SystemValue
            {
                get => this.systemValue;
                // Equality covers nulls too: assigning null when the value is already null raises
                // no change, while null to 0.0 does.
                set => SetProperty( ref this.systemValue, value );
            }

            /// <summary>
            /// Gets the measured value.
            /// </summary>
            public ObveDex.Model.IPhaseValueSet<double?> Values { get; } = new ObservablePhaseValueSet<double?>();
        }
    }
}
