using Microsoft.EntityFrameworkCore.Metadata.Internal;
using ObveDex.Data.Entities.Sites.Components;

namespace ObveDex.Data.EntitySummary
{
    /// <summary>
    /// First level summary information for the meter component.
    /// </summary>
    public class MeterSummary
    {
        /// <summary>
        /// Stores a connection to the meter.
        /// </summary>
        Meter myMeter;

        /// <summary>
        /// Gets the meter model
        /// </summary>
        public string Model => myMeter.LatestVersion.Model;

        /// <summary>
        /// Gets the meter version
        /// </summary>
        public string Form => myMeter.LatestVersion.MeterForm.Id.ToString();

        /// <summary>
        /// Gets the Kt
        /// </summary>
        public double Kt => myMeter.LatestVersion.Kt;

        /// <summary>
        /// Gets whether this meter is transformer rated.
        /// </summary>
        public bool IsTransformerRated => myMeter.LatestVersion.IsTransformerRated;

        /// <summary>
        /// Gets the meter voltage
        /// </summary>
        public double Voltage => myMeter.LatestVersion.Voltage;

        /// <summary>
        /// Gets the meter class
        /// </summary>
        public int Class => myMeter.LatestVersion.Class;

        /// <summary>
        /// Gets how long the meter counts for demand.
        /// </summary>
        public TimeSpan DemandPeriod => myMeter.LatestVersion.DemandPeriod;

        /// <summary>
        /// Initializes a new <see cref="MeterSummary"/> object.
        /// </summary>
        /// <param name="mtr">Meter backing object.</param>
        public MeterSummary(Meter mtr)
        {
            // Every property reads the meter's latest version each time it is accessed, so a
            // summary shows later changes, and a null meter fails only when a property is read.
            myMeter = mtr;
        }
    }
}
