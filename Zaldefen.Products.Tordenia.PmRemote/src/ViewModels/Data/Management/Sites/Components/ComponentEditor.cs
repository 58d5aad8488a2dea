/*
 * Provides the shared base editor for versioned site components such as transformers, moving
 * values between the form and a component entity plus its latest version. Component-level values
 * (enabled flag, manufacturer) are read from and written to the entity directly, while
 * version-level values go through the builder in CopyTo. The manufacturer list is rebuilt as a
 * whole new selector at construction, whenever the edited entity changes, and after a manufacturer
 * is created. All database work goes through the shared dbCtx, so the reloaded lists and the
 * entity being edited come from one tracking context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Common.Collections;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.EfCore;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components
{
    public abstract class ComponentEditor<TComponent, TVersion, TBuilder, AClass>
        : VersionedEntityEditViewModel<TComponent, TVersion, TBuilder> where TComponent
        : SiteComponent<TVersion> where TVersion
        : SiteComponentVersion<TComponent, AClass> where TBuilder : SiteComponentVersion<TComponent, AClass>.Builder<TVersion>
    {
        private bool isEnabled = true;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set { SetProperty(ref isEnabled, value); }
        }
        private string model = string.Empty;

        public string Model
        {
            get { return model; }
            set { SetProperty(ref model, value); }
        }
        private string catalogNumber = string.Empty;

        public string CatalogNumber
        {
            get { return catalogNumber; }
            set { SetProperty(ref catalogNumber, value); }
        }
        /// <summary>
        /// Never changed item by item; ReloadManufacturers swaps in a whole new selector through
        /// the property setter, so bindings are notified of a new object.
        /// </summary>
        private ItemSelectViewModel<ComponentManufacturer> manufacturers;

        public ItemSelectViewModel<ComponentManufacturer> Manufacturers
        {
            get { return manufacturers; }
            private set
            {
                var oldManufacturers = manufacturers;
                if (SetProperty(ref manufacturers, value)) { }
            }
        }

        /// <summary>
        /// Empty until a derived editor calls Init on it, as CurrentTransformerEditor does in its
        /// constructor.
        /// </summary>
        public ItemSelectViewModel<AClass> AccuracyClass { get; } =
            new ItemSelectViewModel<AClass>();
        public EnumSelectViewModel<StandardsBody> Standard { get; } =
            new EnumSelectViewModel<StandardsBody>();
        /// <summary>
        /// Only 50 Hz and 60 Hz can be chosen; the constructor selects 60 by default.
        /// </summary>
        public ItemSelectViewModel<double> Frequency { get; } =
            new ItemSelectViewModel<double>(new double[] { 50.0, 60.0 });
        public System.Windows.Input.ICommand CreateManufacturerCommand { get; }

        public ComponentEditor(IDialogService dialogService, TordeniaDbContext dbCtx)
            : base(dialogService, dbCtx)
        {
            CreateManufacturerCommand = new RelayCommand(CreateManufacturer);
            // Runs before the defaults below so the manufacturer selector exists before anything
            // tries to set its selection.
            ReloadManufacturers();
            Standard.Selection = StandardsBody.ANSI;
            Frequency.Selection = 60.0;
        }

        /// <summary>
        /// Writes straight to the manufacturers field, so it assumes ReloadManufacturers has
        /// already built the selector; a null Manufacturer clears the current selection.
        /// </summary>
        protected override void Copy(TComponent component)
        {
            IsEnabled = component.IsEnabled;
            if (component.Manufacturer != null)
            {
                manufacturers.Selection = component.Manufacturer;
            }
            else
            {
                manufacturers.Selection = null;
            }
        }
        protected override void Copy(TVersion version)
        {
            Model = version.Model;
            CatalogNumber = version.CatalogNumber;
            AccuracyClass.Selection = version.AccuracyClass;
            Standard.Selection = version.Standard;
            Frequency.Selection = version.Frequency;
        }
        /// <summary>
        /// The manufacturer falls back to null when there is no selector, and Standard and
        /// Frequency are always taken from the form, which Copy(TVersion) loads from the version.
        /// </summary>
        protected override void CopyTo(TComponent component, TBuilder builder)
        {
            component.IsEnabled = isEnabled;
            component.Manufacturer = Manufacturers?.Selection;
            builder.Model = Model;
            builder.CatalogNumber = CatalogNumber;
            builder.AccuracyClass = AccuracyClass.Selection;
            builder.Standard = Standard.Selection;
            builder.Frequency = Frequency.Selection;
        }
        protected override TVersion GetLatestVersion(TComponent entity)
        {
            return entity?.LatestVersion;
        }
        protected override TComponent GetBaseEntity(TVersion version)
        {
            return version?.Component;
        }
        /// <summary>
        /// Reloading after the base update lets ReloadManufacturers see the new OgEntity, so a
        /// hidden manufacturer already attached to that entity stays in the list.
        /// </summary>
        protected override void OnEntityChanged()
        {
            base.OnEntityChanged();
            ReloadManufacturers();
        }

        /// <summary>
        /// Runs from CreateManufacturerCommand and reuses a manufacturer with the same trimmed name
        /// instead of inserting a duplicate. For example, "  Foo " becomes "Foo"; if a hidden "Foo"
        /// exists, it is re-enabled and selected. A new row is inserted inside a transaction that
        /// is rolled back, and the new manufacturer detached and not selected, if saving fails.
        /// </summary>
        private async void CreateManufacturer()
        {
            ManufacturerCreateViewModel dlg = new ManufacturerCreateViewModel();
            await dialogService.ShowDialog(dlg);
            // Nothing is written unless the dialog reports a positive Selection.
            if (!dlg.Selection) return;
            var name = dlg.Name.Trim();
            ComponentManufacturer manufacturer = dbCtx.ComponentManufacturers
                .FirstOrDefault(x => x.Name == name);
            if (manufacturer is null)
            {
                manufacturer = new ComponentManufacturer() { Name = name };
                using IDbContextTransaction tr = dbCtx.Database.BeginTransaction();
                try
                {
                    dbCtx.ComponentManufacturers.Add(manufacturer);
                    dbCtx.SaveChanges();
                    tr.Commit();
                }
                catch (Exception)
                {
                    tr.Rollback();
                    dbCtx.Entry(manufacturer).State = EntityState.Detached;
                    return;
                }
            }
            else if (!manufacturer.IsEnabled)
            {
                manufacturer.IsEnabled = true;
                dbCtx.SaveChanges();
            }
            // Passing the manufacturer forces its id into the filter, so it is listed even before
            // the enabled flag is seen by the query.
            ReloadManufacturers(manufacturer);
            Manufacturers.Selection = manufacturer;
        }

        /// <summary>
        /// Builds a new name-ordered selector with every enabled manufacturer, plus the ids in
        /// additional and the original entity's manufacturer even if they are hidden. For example,
        /// an entity whose manufacturer 7 is hidden still shows manufacturer 7, and other hidden
        /// ones stay out. The previous selection is then reapplied.
        /// </summary>
        private void ReloadManufacturers(params ComponentManufacturer[] additional)
        {
            ComponentManufacturer oldVal = manufacturers?.Selection;
            var viewModel = new ItemSelectViewModel<ComponentManufacturer>();
            var csLinq = dbCtx.ComponentManufacturers.OrderBy(x => x.Name);
            var addIds = new HashSet<long>();
            addIds.AddAll(additional.Select(x => x.Id));
            if (OgEntity?.Manufacturer != null) addIds.Add(OgEntity.Manufacturer.Id);
            IQueryable<ComponentManufacturer> filtered =
                csLinq.Where(x => x.IsEnabled || addIds.Contains(x.Id));
            viewModel.Init(filtered);
            // The query runs on the same tracking context, so a row already loaded comes back as
            // the same instance and the old selection can be restored.
            if (oldVal != null) viewModel.Selection = oldVal;
            Manufacturers = viewModel;
        }
    }
}
