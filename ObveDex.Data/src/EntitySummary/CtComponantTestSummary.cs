using System;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites;
using System.Text.Json.Serialization;

namespace ObveDex.Data.EntitySummary
{
	/// <summary>
	/// Summarizes a current transformer component test record.
	/// </summary>
	public class CtComponantTestSummary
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
		/// Gets or sets the name plate ratio.
		/// </summary>
		public double NPR { get; set; }

		/// <summary>
		/// Gets or sets the burden class.
		/// </summary>
		public string BurdenClass { get; set; }

		/// <summary>
		/// Initializes a new instance of a <see cref="CtComponantTestSummary"/> class.
		/// </summary>
		/// <param name="toSmrz"></param>
		public CtComponantTestSummary(PrmComponentMasterTestRecord toSmrz)
        {
			// The record is kept but not serialized, because the property is private and also
			// marked JsonIgnore; only the flattened values go out.
			ToSummarize = toSmrz;

			// When the record has no CT component, Model, CatalogNumber and BurdenClass stay null
			// and NPR stays 0.
			if (ToSummarize.CTComponenet != null)
			{
				// The values come from the component's latest version, not the version that was
				// tested, so they change if the component is edited later.
				Model = ToSummarize.CTComponenet.LatestVersion.Model;
				CatalogNumber = ToSummarize.CTComponenet.LatestVersion.CatalogNumber;
				NPR = ToSummarize.CTComponenet.LatestVersion.NameplateRatio;
				BurdenClass = ToSummarize.CTComponenet.LatestVersion.BurdenClass.Label;
			}

			// The date, serial number and ID are always set, even when there is no component.
			this.TestDate = ToSummarize.TestDate;
			this.SN = ToSummarize.ComponentSN;
			this.ToSummarizeID = ToSummarize.Id;
		}
    }
}
