using System;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites;
using System.Text.Json.Serialization;

namespace ObveDex.Data.EntitySummary
{
	/// <summary>
	/// Summarizes a meter component test record.
	/// </summary>
	public class MeterComponantTestSummary
	{
		/// <summary>
		/// Gets or sets the <see cref="PrmComponentMasterTestRecord"/> to summarize.
		/// </summary>
		[JsonIgnore]
		private PrmComponentMasterTestRecord ToSummarize { get; set; }

		/// <summary>
		/// Gets or sets the ID of the test record to summarize
		/// </summary>
		public long ToSummarizeID { get; set; }

		/// <summary>
		/// Gets or sets the SN associated with this test record.
		/// </summary>
		public string SN { get; set; }

		/// <summary>
		/// Gets or sets the test date.
		/// </summary>
		public DateTime TestDate { get; set; }

		/// <summary>
		/// Gets or sets the model of the component.
		/// </summary>
		public string Model { get; set; }

		/// <summary>
		/// Gets or sets the catalog number.
		/// </summary>
		public string CatalogNumber { get; set; }

		/// <summary>
		/// Gets or sets the meter forum.
		/// </summary>
		public string MeterForm { get; set; }

		/// <summary>
		/// Gets or sets the KT.
		/// </summary>
		public string Kt { get; set; }

		/// <summary>
		/// Gets or sets the accuract class.
		/// </summary>
		public string AccuracyClass { get; set; }

		/// <summary>
		/// Initializes a new instance of a <see cref="MeterComponantTestSummary"/> class.
		/// </summary>
		/// <param name="toSmrz">Master test record to summarize.</param>
		public MeterComponantTestSummary(PrmComponentMasterTestRecord toSmrz)
        {
			// The record is kept but not serialized, because the property is private and also
			// marked JsonIgnore.
			ToSummarize = toSmrz;

            // When the record has no meter component, all the text fields stay null and only the
            // date, serial number and ID are filled in.
            if (ToSummarize.MeterComponent != null)
            {
                // The meter form is shown as its numeric ID in text, for example 9 gives "9".
                MeterForm = ToSummarize.MeterComponent.LatestVersion.MeterForm.Id.ToString();
                CatalogNumber = ToSummarize.MeterComponent.LatestVersion.CatalogNumber;
                Model = ToSummarize.MeterComponent.LatestVersion.Model;
                // Kt is turned into text with the current culture, so 1.8 may come out as "1,8".
                Kt = ToSummarize.MeterComponent.LatestVersion.Kt.ToString();
                AccuracyClass = ToSummarize.MeterComponent.LatestVersion.AccuracyClass.Label.ToString();
            }

            // The date, serial number and ID are always set, whether or not there is a meter
            // component.
            this.TestDate = ToSummarize.TestDate;
			this.SN = ToSummarize.ComponentSN;
			this.ToSummarizeID = ToSummarize.Id;
		}
    }
}
