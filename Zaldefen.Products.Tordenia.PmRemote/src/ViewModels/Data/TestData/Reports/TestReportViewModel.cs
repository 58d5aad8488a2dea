/*
 * Fills a test report's header fields and its installed-transformer table from a master test
 * record. LoadMasterTestRecord copies the header values. LoadCtInfo or LoadPtInfo then writes one
 * row per phase into TransformerPhases and leaves a slot null when that phase is not to be shown.
 * Each of those loaders ends by rebuilding TransformerInfoTable from the non-null slots in phase
 * order, so after any load the table mirrors the slots. The CT and PT loaders write the same
 * slots, so whichever runs last decides the table.
 */
using System;

using CommunityToolkit.Mvvm.ComponentModel;

using System.Collections.ObjectModel;

using Zaldefen.Mvvm;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Componants;
using ObveDex.Model;
using ObveDex.Mvvm.Model;
using Zaldefen.Avalonia.Util;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports
{
	/// <summary>
	/// Header values are set through SetProperty, so a bound view is notified of each change as the
	/// loaders run.
	/// </summary>
	public abstract class TestReportViewModel : ViewModelBase
    {

		#region - Fields -
		private MasterTestRecord masterTest;
		private string customerName;
		private DateTimeOffset testDate;
		private string service;
		private string comments;
		private string acctNumber;
		private string tech1;
		private string tech2;
		private string sysId;
		private string siteId;
		private string title;
		#endregion

		/// <summary>
		/// Per-phase slots indexed by PhaseIndex; a null slot means that phase gets no row in
		/// TransformerInfoTable.
		/// </summary>
		public ObservablePhaseValueSet<TransformerInfoRow> TransformerPhases { get; } = new ObservablePhaseValueSet<TransformerInfoRow>();
		/// <summary>
		/// Flat list for display, rebuilt only by LoadTransformerInfoTable from the
		/// TransformerPhases slots.
		/// </summary>
		public ObservableCollection<TransformerInfoRow> TransformerInfoTable { get; } = new ObservableCollection<TransformerInfoRow>();
		public String SiteId { get => siteId; set => SetProperty(ref siteId, value); }
		public virtual String TestName { get; set; }
		public String CustomerName { get => customerName; set => SetProperty(ref customerName, value); }
		public DateTimeOffset TestDate { get => testDate; set => SetProperty(ref testDate, value); }
		public String Service { get => service; set => SetProperty(ref service, value); }
		public String Comments { get => comments; set => SetProperty(ref comments, value); }
		public String AcctNumber { get => acctNumber; set => SetProperty(ref acctNumber, value); }
		public String Tech1 { get => tech1; set => SetProperty(ref tech1, value); }
		public String Tech2 { get => tech2; set => SetProperty(ref tech2, value); }
		public String SysId { get => sysId; set => SetProperty(ref sysId, value); }
		public String Title { get => title; set => SetProperty(ref title, value); }
		/// <summary>
		/// Set only by LoadMasterTestRecord, so it stays null until a non-null record has been
		/// loaded.
		/// </summary>
		public MasterTestRecord MasterTest { get => masterTest; private set => SetProperty(ref masterTest, value); }
		

		public TestReportViewModel() {
				
		}

		/// <summary>
		/// A null record returns at once and leaves every header value unchanged. Otherwise the
		/// record must carry a Site, a SiteVersion and a ServiceDescription, since each is
		/// dereferenced without a check.
		/// </summary>
		protected virtual void LoadMasterTestRecord(MasterTestRecord mtr) {
			if (mtr == null) { return; }
			SiteId = mtr.Site.Name;
			MasterTest = mtr;
			Tech1 = mtr.Technician1;
			Tech2 = mtr.Technician2;
			Comments = mtr.Comment;
			CustomerName = mtr.SiteVersion.Customer;
			AcctNumber = mtr.SiteVersion.AccountNumber;
			Service = mtr.SiteVersion.ServiceDescription.Name;
			// LocalDateTime converts the stored timestamp to this machine's time zone, so the
			// report shows the local date and time of the test.
			TestDate = mtr.Created.LocalDateTime;
			SysId = mtr.AnalyzerSerial;
		}

		/// <summary>
		/// Does nothing in this class.
		/// </summary>
		protected virtual void LoadTransformerInfo(MasterTestRecord mtr) { 		
			
		}

		/// <summary>
		/// Loads one component test into the Phase1 slot, labeled A, and leaves the other slots as
		/// they were. When the test has no CT component the new row is discarded and the slot set
		/// to null, so no row appears for it.
		/// </summary>
		protected void LoadCtInfo(PrmComponentMasterTestRecord ctTest) { 
			PhaseIndex idx = PhaseIndex.A;
			TransformerPhases[idx] = new TransformerInfoRow();
			TransformerPhases[idx].PhaseTitle = MeteredPhase.A;
			TransformerPhases[idx].SerialNo = ctTest.ComponentSN;
			if (ctTest.CTComponenet != null) {
				TransformerPhases[idx].Manufacturer = ctTest.CTComponenet.LatestVersion.Component.Manufacturer.Name;
				TransformerPhases[idx].CatalogNo = ctTest.CTComponenet.LatestVersion.CatalogNumber;
				TransformerPhases[idx].Npr = ctTest.CTComponenet.LatestVersion.NameplateRatio;
				TransformerPhases[idx].BurClass = ctTest.CTComponenet.LatestVersion.BurdenClass.Label;
				TransformerPhases[idx].AccClass = ctTest.CTComponenet.LatestVersion.AccuracyClass;
			} else {
				TransformerPhases[idx] = null;
			}
			LoadTransformerInfoTable();
		}

		/// <summary>
		/// Walks every PhaseIndex value: a phase whose CT primary label is None is cleared, and the
		/// others get a row titled with that label. For example, labels A, None, C give a table of
		/// two rows, A then C.
		/// </summary>
		protected void LoadCtInfo(MasterTestRecord mtr) {
			foreach(PhaseIndex idx in Enum.GetValues<PhaseIndex>()) {
				if (mtr.SiteVersion.ServiceDescription.CtPrimaryLabels[idx] != MeteredPhase.None) {
					TransformerPhases[idx] = new TransformerInfoRow();
					TransformerPhases[idx].PhaseTitle = mtr.SiteVersion.ServiceDescription.CtPrimaryLabels[idx];
					TransformerPhases[idx].SerialNo = mtr.SiteVersion.CurrentTransformers[idx].Serial;

					// A labeled phase with no asset record still gets a row, holding only its
					// title and serial number.
					if (mtr.SiteVersion.CurrentTransformers[idx].Asset != null) {
						TransformerPhases[idx].Manufacturer = mtr.SiteVersion.CurrentTransformers[idx].Asset.Component.Manufacturer.Name;
						TransformerPhases[idx].CatalogNo = mtr.SiteVersion.CurrentTransformers[idx].Asset.CatalogNumber;
						TransformerPhases[idx].Npr = mtr.SiteVersion.CurrentTransformers[idx].Asset.NameplateRatio;
						TransformerPhases[idx].BurClass = mtr.SiteVersion.CurrentTransformers[idx].Asset.BurdenClass.Label;
						TransformerPhases[idx].AccClass = mtr.SiteVersion.CurrentTransformers[idx].Asset.AccuracyClass;
					}
				} else {
					TransformerPhases[idx] = null;
				}
			}
			LoadTransformerInfoTable();
		}

		/// <summary>
		/// Same per-phase walk as the CT loader, except that a phase with no PT asset is cleared
		/// even when labeled, so every PT row shown carries nameplate data.
		/// </summary>
		protected void LoadPtInfo(MasterTestRecord mtr) {
            foreach (PhaseIndex idx in Enum.GetValues<PhaseIndex>()) {
				if (mtr.SiteVersion.PotentialTransformers[idx].Asset == null) { 
					TransformerPhases[idx] = null;
				} else if (mtr.SiteVersion.ServiceDescription.PtPrimaryLabels[idx] != MeteredPhase.None) {
					TransformerPhases[idx] = new TransformerInfoRow();
					TransformerPhases[idx].PhaseTitle = mtr.SiteVersion.ServiceDescription.PtPrimaryLabels[idx];
					TransformerPhases[idx].SerialNo = mtr.SiteVersion.PotentialTransformers[idx].Serial;

					if (mtr.SiteVersion.PotentialTransformers[idx].Asset != null) {
						TransformerPhases[idx].Manufacturer = mtr.SiteVersion.PotentialTransformers[idx].Asset.Component.Manufacturer.Name;
						TransformerPhases[idx].CatalogNo = mtr.SiteVersion.PotentialTransformers[idx].Asset.CatalogNumber;
						TransformerPhases[idx].Npr = mtr.SiteVersion.PotentialTransformers[idx].Asset.NameplateRatio;
						TransformerPhases[idx].BurClass = mtr.SiteVersion.PotentialTransformers[idx].Asset.BurdenClass.ToString();
						TransformerPhases[idx].AccClass = mtr.SiteVersion.PotentialTransformers[idx].Asset.AccuracyClass;
					}
				} else {
					TransformerPhases[idx] = null;
				}
			}
			LoadTransformerInfoTable();
		}

		/// <summary>
		/// Rebuilds the table from empty in Phase1, Phase2, Phase3 order and skips null slots, so
		/// rows from an earlier load are not kept.
		/// </summary>
		private void LoadTransformerInfoTable() {
			ThreadingUtils.SafeInvoke(this, TransformerInfoTable.Clear);
			if (TransformerPhases.Phase1 != null) { TransformerInfoTable.Add(TransformerPhases.Phase1); }
			if (TransformerPhases.Phase2 != null) { TransformerInfoTable.Add(TransformerPhases.Phase2); }
			if (TransformerPhases.Phase3 != null) { TransformerInfoTable.Add(TransformerPhases.Phase3); }
		}

		/// <summary>
		/// One display row of nameplate details for the transformer on one phase. Npr is nullable
		/// and stays null when a row is built without asset data.
		/// </summary>
		public class TransformerInfoRow : ObservableObject {
			private String manufacturer;
			private MeteredPhase phaseTitle;
			private String catalogNo;
			private String serialNo;
			private double? npr;
			private String burClass;
			private ComponentAccuracyClass accClass;

			public String Manufacturer { get => manufacturer; set => SetProperty(ref manufacturer, value); }
			public MeteredPhase PhaseTitle { get => phaseTitle; set => SetProperty(ref phaseTitle, value); }
			public String CatalogNo { get => catalogNo; set => SetProperty(ref catalogNo, value); }
			public String SerialNo { get => serialNo; set => SetProperty(ref serialNo, value); }
			public double? Npr { get => npr; set => SetProperty(ref npr, value); }
			public String BurClass { get => burClass; set => SetProperty(ref burClass, value); }
			public ComponentAccuracyClass AccClass { get => accClass; set => SetProperty(ref accClass, value); }
		}
	}
}
