/*
 * Backs a form that edits a site and its versioned description. The base class loads a Site and
 * calls the two Copy overloads to fill the observable properties. On confirm it calls CopyTo,
 * which writes them into the Site and a new SiteDescription.Builder. Meter form, service type and
 * service description selectors cascade through SelectionChanged handlers: a form narrows the
 * service types, a type narrows the descriptions, and a description reloads the meter list. Seven
 * ComponentSelector instances hold the meter and the per-phase current and potential transformers.
 * Site names are checked for uniqueness against a static set shared by every editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using CommunityToolkit.Mvvm.ComponentModel;
using Zaldefen.Avalonia.Design;
using Zaldefen.Common.Model;
using Zaldefen.Common.Util;
using Zaldefen.Common.Util.Validation;
using Zaldefen.Mvvm.Model;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites
{
	public partial class SiteEditor : VersionedEntityEditViewModel<Site, SiteDescription, SiteDescription.Builder>
	{
		/// <summary>
		/// Shared by all instances and compared ignoring case, so "Site A" and "site a" collide.
		/// Names enter through each constructor and leave only in IsSiteNameFree.
		/// </summary>
		private static readonly HashSet<string> extantNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Holds the Site given to Copy(Site); in edit mode IsSiteNameFree reads its Name to
		/// exclude the site's own original name.
		/// </summary>
		public Site copied;

		/// <summary>
		/// Pairs a serial number and an enabled flag with a choice among components, and converts
		/// to and from a SerializedAsset through SetBuilderValue and ReadValue.
		/// </summary>
		public class ComponentSelector<C, V> : ObservableObject
			where C : SiteComponent<V>
			where V : SiteComponentVersion<C>
		{
			private string serialNumber;

			private bool isEnabled;

			/// <summary>
			/// Gets or sets a valuen indicating whether or not this asset is being monitored.
			/// </summary>
			public bool IsEnabled
			{
				get => isEnabled;
				// IsLatestVersion is computed from isEnabled, so its change notification must be
				// raised whenever IsEnabled changes.
				set { if (SetProperty(ref isEnabled, value)) { OnPropertyChanged(nameof(IsLatestVersion)); } }
			}

			/// <summary>
			/// Gets or sets the serial number of the monitored asset.
			/// </summary>
			public string SerialNumber
			{
				get => serialNumber;
				set => SetProperty(ref serialNumber, value);
			}

			/// <summary>
			/// Stored flag that is combined with isEnabled in the getter below.
			/// </summary>
			private bool isLatestVersion = true;

			/// <summary>
			/// Gets a value indicating whether or not the current version is the latest version.
			/// </summary>
			public bool IsLatestVersion
			{
				// A disabled selector always reports false, whatever isLatestVersion holds; for
				// example, isEnabled false and isLatestVersion true gives false.
				get => isEnabled && isLatestVersion;
				set => SetProperty(ref isLatestVersion, value);
			}

			/// <summary>
			/// Gets the items selector.
			/// </summary>
			public ItemSelectViewModel<C> Items { get; } = new();

			/// <summary>
			/// Refreses the selectable items list.
			/// </summary>
			/// <param name="newItems">The new set of items.</param>
			/// <param name="initialSelection">A value specifying the initial selection.</param>
			public void RefreshItems(IEnumerable<C> newItems, C initialSelection)
			{
				// Clears the selection first, so that when neither lookup below succeeds the
				// result depends only on the new list.
				Items.Selection = default;
				Items.Init(newItems);
				if (initialSelection != null)
				{
					// Matches on Id rather than reference, so a component obtained from another
					// query still selects its entry in the new list.
					Items.Selection = Items.FirstOrDefault(x => x.Id == initialSelection.Id);
				}

				// Falls back to the first item when there was no initial selection or it was not
				// found; on an empty list the selection stays null.
				if (Items.Selection == null)
				{
					Items.Selection = Items.FirstOrDefault();
				}
			}

			/// <summary>
			/// Updates the asset property of this builder.
			/// </summary>
			/// <param name="asset">The asset serialization to update.</param>
			public void SetBuilderValue(SerializedAsset<V> asset)
			{
				// The serial number is written even when the selector is disabled; only the asset
				// is cleared.
				asset.Serial = serialNumber;
				if (IsEnabled)
				{
					// Stores the chosen component's latest version rather than a specific earlier
					// one, or null when nothing is selected.
					asset.Asset = Items.Selection?.LatestVersion;
				}
				else
				{
					asset.Asset = default;
				}
			}

			/// <summary>
			/// Reads the asset at this serialization into this UI component.
			/// </summary>
			/// <param name="asset">The asset serialization to read.</param>
			public void ReadValue(SerializedAsset<V> asset)
			{
				// Inverse of SetBuilderValue: a present asset enables the selector and selects its
				// component, while an absent one disables it.
				SerialNumber = asset.Serial;
				Items.Selection = asset.Asset?.Component;
				IsEnabled = asset.Asset != null;
			}
		}

		#region Properties
		/// <summary>
		/// Gets the intermediate made for entering site addresses.
		/// </summary>
		public ObservableAddress Address { get; } = new();

		/// <summary>
		/// Gets a <see cref="ItemSelectViewModel{ObveDex.Data.Entities.Sites.Services.ServiceType}"/> for the current site.
		/// </summary>
		public ItemSelectViewModel<ServiceType> ServiceTypes { get; } = new();

		/// <summary>
		/// Gets a <see cref="ItemSelectViewModel{ObveDex.Data.Entities.Sites.Services.ServiceDescription}"/> for the current site.
		/// </summary>
		public ItemSelectViewModel<ServiceDescription> ServiceDescriptions { get; } = new();

		/// <summary>
		/// Gets a <see cref="ItemSelectViewModel{ObveDex.Data.Entities.Sites.Components.Meter}"/> for the current site.
		/// </summary>
		public ComponentSelector<Meter, MeterVersion> Meters { get; } = new();

		/// <summary>
		/// Gets a <see cref="ItemSelectViewModel{ObveDex.Data.Entities.Sites.Components.CurrentTransformer}"/> for the current site.
		/// </summary>
		public ComponentSelector<CurrentTransformer, CurrentTransformerVersion> Ct1 { get; } = new();
		/// <summary>
		/// Gets a <see cref="ItemSelectViewModel{ObveDex.Data.Entities.Sites.Components.CurrentTransformer}"/> for the current site.
		/// </summary>
		public ComponentSelector<CurrentTransformer, CurrentTransformerVersion> Ct2 { get; } = new();

		/// <summary>
		/// Gets a <see cref="ItemSelectViewModel{ObveDex.Data.Entities.Sites.Components.CurrentTransformer}"/> for the current site.
		/// </summary>
		public ComponentSelector<CurrentTransformer, CurrentTransformerVersion> Ct3 { get; } = new();

		/// <summary>
		/// Gets a <see cref="ItemSelectViewModel{ObveDex.Data.Entities.Sites.Components.PotentialTransformer}"/> for the current site.
		/// </summary>
		public ComponentSelector<PotentialTransformer, PotentialTransformerVersion> Pt1 { get; } = new();

		/// <summary>
		/// Gets a <see cref="ItemSelectViewModel{ObveDex.Data.Entities.Sites.Components.PotentialTransformer}"/> for the current site.
		/// </summary>
		public ComponentSelector<PotentialTransformer, PotentialTransformerVersion> Pt2 { get; } = new();

		/// <summary>
		/// Gets a <see cref="ItemSelectViewModel{ObveDex.Data.Entities.Sites.Components.PotentialTransformer}"/> for the current site.
		/// </summary>
		public ComponentSelector<PotentialTransformer, PotentialTransformerVersion> Pt3 { get; } = new();

		/// <summary>
		/// Gets or sets a value indicating whether or not the current site is enabled.
		/// </summary>
		[ObservableProperty] private bool isEnabled = true;

		/// <summary>
		/// Gets or sets the unique name of the site.
		/// </summary>
		[Required]
		[Display(Name = nameof(Strings.Label_SiteId), ResourceType = typeof(Strings))]
		[CustomValidation(typeof(SiteEditor), nameof(IsSiteNameFree))]
		public string Name
		{
			// Setting with validation on runs Required and IsSiteNameFree on every assignment,
			// including the one made in Copy.
			get => name;
			set => SetProperty(ref name, value, true);
		}

		private string name;
		/// <summary>
		/// Gets or sets the name of the customer at the site location.
		/// </summary>
		[ObservableProperty] private string customer;

		/// <summary>
		/// Gets or sets the telephone number for contact with the
		/// customer at the site location.
		/// </summary>
		[ObservableProperty] private string telephone;

		/// <summary>
		/// Gets or sets the account number associated with the site location.
		/// </summary>
		[ObservableProperty] private string accountNumber;

		/// <summary>
		/// Gets or sets the billing multiplier associated with the site location.
		/// </summary>
		[ObservableProperty]
		[Minimum(0)]
		private double billingMultiplier = 1;

		/// <summary>
		/// Gets or sets the id of the route that this site resides on.
		/// </summary>
		[ObservableProperty] private string routeID;

		/// <summary>
		/// Gets the date at which this calibration was last tested.
		/// </summary>
		public DateTimeOffset? LastTestDate { get => lastTestDate; private set => SetProperty(ref lastTestDate, value); }
		/// <summary>
		/// Set only from outside through the private setter; nothing in this class assigns it.
		/// </summary>
		private DateTimeOffset? lastTestDate;

		/// <summary>
		/// Gets a value indicating whether or not this <see cref="SiteEditor"/> has a value for <see cref="NextTestDate"/>.
		/// </summary>
		public bool HasNextTestDate { get => hasNextTestDate; private set => SetProperty(ref hasNextTestDate, value); }
		/// <summary>
		/// Decides whether CopyTo saves NextTestDate or null.
		/// </summary>
		private bool hasNextTestDate = false;

		/// <summary>
		/// Gets the date at which this calibration is scheduled to be tested.
		/// </summary>
		public DateTimeOffset NextTestDate { get => nextTestDate; private set => SetProperty(ref nextTestDate, value); }
		/// <summary>
		/// Defaults to now so that a date picker always has a value, even when the site has no
		/// scheduled test.
		/// </summary>
		private DateTimeOffset nextTestDate = DateTimeOffset.UtcNow;

		/// <summary>
		/// Gets the ITS to use to test the meter during calibration
		/// </summary>
		public ItemSelectViewModel<IntegratedSiteTestSetup> TestSetups { get; }

		/// <summary>
		/// Gets the meter form for tests using this site.
		/// </summary>
		public ItemSelectViewModel<MeterForm> MeterForms { get; }

		/// <summary>
		/// Gets or sets the constant with which to multiply readings by before comparisons can be made.
		/// </summary>
		[ObservableProperty] [Minimum(1e-6)] private double? kt;

		/// <summary>
		/// Gets or sets the constant with which to multiply readings by before they are stored
		/// in the database.
		/// </summary>
		[ObservableProperty] [Minimum(1e-6)] private double? overallKt;

		/// <summary>
		/// Gets or sets the serial number of the meter that this site has on it.
		/// </summary>
		[ObservableProperty] private string meterNumber;
		#endregion

		/// <summary>
		/// Design-time constructor that runs against dummy dialog and database services.
		/// </summary>
		public SiteEditor() : this(Singleton<DummyDialogService>.Instance, Singleton<DummyTestDb>.Instance)
		{
			// This block is only relevant to the IDE.
			this.EnsureDesignMode();
		}

		/// <summary>
		/// Handlers are attached before the selectors are filled, and validation runs last, once
		/// every list exists.
		/// </summary>
		public SiteEditor(IDialogService dialogService, TordeniaDbContext dbCtx) : base(dialogService, dbCtx)
		{
			// enter into the extant hashset all of the available names.
			extantNames.UnionWith(dbCtx.Sites.Select(x => x.Name));

			// Inits the setup selector.
			TestSetups = new(dbCtx.TestSetups.Where(x => x.IsEnabled || x.IsFactory).OrderByDescending(x => x.IsFactory).ThenBy(x => x.Name));
			// Init the meter form selector.
			MeterForms = new();
			// Attached before MeterForms.Init below, so any selection change raised while filling
			// already cascades to the service types.
			MeterForms.SelectionChanged += MeterForms_SelectionChanged;
			// Inits the service type selector.
			ServiceTypes.SelectionChanged += ServiceTypes_SelectionChanged;
			// inits the ServiceDescription selector.
			ServiceDescriptions.SelectionChanged += ServiceDescriptions_SelectionChanged;

			// Eager-loads service types and their ANSI descriptions, because the handlers read
			// e.ServiceTypes and e.AnsiServiceDescriptions straight from this graph.
			MeterForms.Init(dbCtx.MeterForms.Include(x => x.ServiceTypes).ThenInclude(x => x.AnsiServiceDescriptions));
			// Transformers load now, but meters do not, because meters depend on the service
			// description and load through its handler or through OnEntityChanged.
			ReloadCts();
			ReloadPts();

			// Validating at construction surfaces an empty required Name at once, so CanConfirm is
			// false from the start.
			ValidateAllProperties();
		}

		/// <summary>
		/// A null selection is ignored, leaving the previous service types in place; only types
		/// whose Standard is None are offered.
		/// </summary>
		private void MeterForms_SelectionChanged(object? sender, MeterForm e)
		{
			if (e == null) { return; }
			ServiceTypes.Init(e.ServiceTypes.Where(x => x.Standard is ObveDex.Model.StandardsBody.ANSI));
		}

		/// <summary>
		/// As above, a null type leaves the current descriptions unchanged.
		/// </summary>
		private void ServiceTypes_SelectionChanged(object? sender, ServiceType e)
		{
			if (e == null) { return; }
			ServiceDescriptions.Init(e.AnsiServiceDescriptions);
		}

		/// <summary>
		/// Runs on every change, including null, because the description's transformer rating
		/// filters the meter list.
		/// </summary>
		private void ServiceDescriptions_SelectionChanged(object? sender, ServiceDescription e)
		{
			ReloadMeters();
		}

		/// <summary>
		/// Includes LatestVersion so GetLatestVersion can return it without a further load.
		/// </summary>
		protected override Site GetEntity(long entityId) => dbCtx.Sites
			.Include(x => x.LatestVersion)
			.FirstOrDefault(x => x.Id == entityId);

		/// <summary>
		/// Confirmation stays blocked while any property has a validation error.
		/// </summary>
		protected override bool CanConfirm() => base.CanConfirm() && !HasErrors;

		protected override void Copy(Site entity)
		{
			// Must be set before Name, because assigning Name runs IsSiteNameFree, which reads
			// copied.Name in edit mode.
			copied = entity;
			try
			{
				Name = entity.Name;
			}
			catch { }
			IsEnabled = entity.IsEnabled;
			Address.Copy(entity.Address);
			// A missing date shows as now, but HasNextTestDate is false, so CopyTo writes null
			// back unless the user enables it.
			NextTestDate = entity.NextTestDate ?? DateTimeOffset.UtcNow;
			HasNextTestDate = entity.NextTestDate.HasValue;
		}

		protected override void Copy(SiteDescription entity)
		{
			Customer = entity.Customer;
			Telephone = entity.Telephone;
			AccountNumber = entity.AccountNumber;
			BillingMultiplier = entity.BillingMultiplier;
			// Assigned in cascade order, so if the handlers refill the next list, the following
			// selection is applied after that refill.
			MeterForms.Selection = entity.MeterForm;
			ServiceTypes.Selection = entity.ServiceType;
			ServiceDescriptions.Selection = entity.ServiceDescription;
			// Setup and route belong to the Site, reached through the description, not to the
			// description itself.
			TestSetups.Selection = entity.Site.Setup;
			RouteID = entity.Site.RouteID;
			MeterNumber = entity.MeterNumber;

			// Sets the meter selector's enabled flag from whether the description holds a meter
			// asset.
			Meters.ReadValue(entity.Meter);

			Kt = entity.ManualKt;
			OverallKt = entity.ManualOverallKt;

			Ct1.ReadValue(entity.CurrentTransformers.Phase1);
			Ct2.ReadValue(entity.CurrentTransformers.Phase2);
			Ct3.ReadValue(entity.CurrentTransformers.Phase3);
			Pt1.ReadValue(entity.PotentialTransformers.Phase1);
			Pt2.ReadValue(entity.PotentialTransformers.Phase2);
			Pt3.ReadValue(entity.PotentialTransformers.Phase3);

			// On the assumption that we are copying off a previous iteration,
			// we want to clear the property regarding the latest selection
			// for which serial numbers were entered and made.
			if (IsCreationMode)
			{
				// Component choices and enabled flags are kept; only the serial numbers are
				// blanked in creation mode.
				Meters.SerialNumber = string.Empty;
				Ct1.SerialNumber = string.Empty;
				Ct2.SerialNumber = string.Empty;
				Ct3.SerialNumber = string.Empty;
				Pt1.SerialNumber = string.Empty;
				Pt2.SerialNumber = string.Empty;
				Pt3.SerialNumber = string.Empty;
			}
		}

		/// <summary>
		/// The component lists include components referenced by OgVersion even when those are
		/// disabled, so they are rebuilt whenever the entity changes.
		/// </summary>
		protected override void OnEntityChanged()
		{
			ReloadMeters();
			ReloadCts();
			ReloadPts();
		}

		/// <summary>
		/// Identity, address, test date, route and setup go onto the Site, and everything else goes
		/// into the new version builder.
		/// </summary>
		protected override void CopyTo(Site entity, SiteDescription.Builder vBuilder)
		{
			entity.Name = Name;
			entity.IsEnabled = isEnabled;
			entity.Address.Copy(Address);
			// For example, HasNextTestDate false stores null even though NextTestDate still holds
			// a date.
			entity.NextTestDate = HasNextTestDate
				? NextTestDate
				: null;

			vBuilder.Customer = Customer;
			vBuilder.Telephone = Telephone;
			vBuilder.AccountNumber = AccountNumber;
			vBuilder.BillingMultiplier = BillingMultiplier;
			vBuilder.MeterForm = MeterForms.Selection;
			vBuilder.ServiceType = ServiceTypes.Selection;
			vBuilder.ServiceDescription = ServiceDescriptions.Selection;
			entity.RouteID = RouteID;
			entity.Setup = TestSetups.Selection;

			vBuilder.MeterNumber = MeterNumber;

			// Writes the serial number and either the latest version of the chosen meter or null
			// when disabled.
			Meters.SetBuilderValue(vBuilder.Meter);

			vBuilder.ManualKt = Kt;
			vBuilder.ManualOverallKt = OverallKt;

			Ct1.SetBuilderValue(vBuilder.CurrentTransformers.Phase1);
			Ct2.SetBuilderValue(vBuilder.CurrentTransformers.Phase2);
			Ct3.SetBuilderValue(vBuilder.CurrentTransformers.Phase3);

			Pt1.SetBuilderValue(vBuilder.PotentialTransformers.Phase1);
			Pt2.SetBuilderValue(vBuilder.PotentialTransformers.Phase2);
			Pt3.SetBuilderValue(vBuilder.PotentialTransformers.Phase3);
		}

		private void ReloadMeters()
		{
			// Null when no description is selected; the rating filter is then skipped.
			var transformerRated = ServiceDescriptions.Selection?.IsTransformerRated;
			IQueryable<Meter> meters;
			// Keeps the original meter selectable even if it has been disabled. For example, a
			// disabled meter with Id 7 on the edited version still appears alongside every enabled
			// meter.
			if (OgVersion?.Meter.Asset != null)
			{
				meters = dbCtx.Meters.Where(m => m.IsEnabled || m.Id == OgVersion.Meter.Asset.Component.Id);
			}
			else
			{
				meters = dbCtx.Meters.Where(m => m.IsEnabled);
			}
			// Restricts the list to meters whose latest version has the selected meter form.
			meters = meters.Where(m => m.LatestVersion.MeterForm.Id == MeterForms.Selection.Id);
			if (transformerRated != null)
			{
				meters = meters.Where(m => m.LatestVersion.IsTransformerRated == transformerRated.Value);
			}
			// Preselects the original meter; otherwise the first matching meter is chosen.
			Meters.RefreshItems(meters, OgVersion?.Meter.Asset?.Component);
		}

		private void ReloadPts()
		{
			// Collects the Ids of the transformers used by the original version, so disabled but
			// assigned ones remain selectable.
			var ids = new HashSet<long>();
			var pts = OgVersion?.PotentialTransformers;
			if (pts != null)
			{
				if (pts.Phase1.Asset != null) { ids.Add(pts.Phase1.Asset.Component.Id); }
				if (pts.Phase2.Asset != null) { ids.Add(pts.Phase2.Asset.Component.Id); }
				if (pts.Phase3.Asset != null) { ids.Add(pts.Phase3.Asset.Component.Id); }
			}
			// Materialized once and shared by all three phase selectors, so there is one query
			// instead of three.
			var set = dbCtx.PotentialTransformers.Where(pt => pt.IsEnabled || ids.Contains(pt.Id)).ToArray();
			Pt1.RefreshItems(set, pts?.Phase1.Asset?.Component);
			Pt2.RefreshItems(set, pts?.Phase2.Asset?.Component);
			Pt3.RefreshItems(set, pts?.Phase3.Asset?.Component);
		}

		private void ReloadCts()
		{
			var ids = new HashSet<long>();
			var cts = OgVersion?.CurrentTransformers;
			if (cts != null)
			{
				if (cts.Phase1.Asset != null) { ids.Add(cts.Phase1.Asset.Component.Id); }
				if (cts.Phase2.Asset != null) { ids.Add(cts.Phase2.Asset.Component.Id); }
				if (cts.Phase3.Asset != null) { ids.Add(cts.Phase3.Asset.Component.Id); }
			}
			// Same approach as ReloadPts: enabled transformers plus those already assigned, loaded
			// in a single query.
			var set = dbCtx.CurrentTransformers.Where(ct => ct.IsEnabled || ids.Contains(ct.Id)).ToArray();
			Ct1.RefreshItems(set, cts?.Phase1.Asset?.Component);
			Ct2.RefreshItems(set, cts?.Phase2.Asset?.Component);
			Ct3.RefreshItems(set, cts?.Phase3.Asset?.Component);
		}

		protected override SiteDescription? GetLatestVersion(Site entity) => entity?.LatestVersion;

		protected override Site? GetBaseEntity(SiteDescription version) => version?.Site;

		/// <summary>
		/// Seeds the new Site with the name and enabled flag currently entered.
		/// </summary>
		protected override Builder<Site> GetEntityBuilder() => new Site.Builder { Name = Name, IsEnabled = IsEnabled };

		/// <summary>
		/// CopyTo then fills the builder returned here.
		/// </summary>
		protected override SiteDescription.Builder GetVersionBuilder(Site entity) => entity.GetNewVersion(true);

		protected override DbSet<Site> GetBaseEntitySet() => dbCtx.Sites;

		/// <summary>
		/// Runs on every Name assignment, as well as from ValidateAllProperties in the constructor.
		/// </summary>
		public static ValidationResult IsSiteNameFree(string name, ValidationContext context)
		{
			var vm = context.ObjectInstance as SiteEditor;

			// If we are editting we need to remove this building's original
			// name from the extant set.
			if (!vm.IsCreationMode)
			{
				// Drops the edited site's original name so that keeping the same name passes. The
				// removal applies to the shared set, so the name stays absent for every editor
				// until a later constructor adds it back from the database.
				extantNames.Remove(vm.copied.Name);
			}

			// if the name is unqiue we return a "success" result
			if (!extantNames.Contains(name))
			{
				return ValidationResult.Success;
			}

			// otherwise we return a "failure" result.
			return new ValidationResult(string.Format(FormatStrings.Err_MustBeUnique, context.DisplayName));
		}
	}
}
