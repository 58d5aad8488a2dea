/*
 * Implements the concrete editor for current transformers, adding a rating factor and a burden
 * class on top of the shared component fields. It fills the accuracy and burden class choices from
 * their tables and supplies the loading, builder and entity-set hooks the base editors call.
 * Before saving, it scans every stored transformer and refuses the entry if one matches all
 * compared fields, showing an error message. A parameterless constructor wires dummy services for
 * the designer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Avalonia.Design;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.EfCore;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components
{
    public class CurrentTransformerEditor
        : TransformerEditor<CurrentTransformer, CurrentTransformerVersion,
            CurrentTransformerVersion.Builder, CtAccuracyClass, CtBurdenClass>
    {
        private double ratingFactor;

        public double RatingFactor
        {
            get { return ratingFactor; }
            set { SetProperty(ref ratingFactor, value); }
        }

        public CurrentTransformerEditor()
            : this(Zaldefen.Common.Util.Singleton<Products.Tordenia.PmRemote.Design.Services.
                  DummyDialogService>.Instance,
                  Zaldefen.Common.Util.Singleton<Products.Tordenia.PmRemote.Design.Services.Data.
                      DummyTestDb>.Instance)
        {
            // Marks this instance as design-time only, since it runs on dummy services rather than
            // a real database.
            this.EnsureDesignMode();
        }
        public CurrentTransformerEditor(IDialogService dialogService, TordeniaDbContext dbCtx)
            : base(dialogService, dbCtx)
        {
            AccuracyClass.Init(dbCtx.CurrentTransformerAccuracyClasses);
            BurdenClass.Init(dbCtx.CurrentTransformerBurdenClasses);
        }

        /// <summary>
        /// Returns null when no transformer has that id; LatestVersion is eagerly loaded because
        /// Copy and the base editor read from it.
        /// </summary>
        protected override CurrentTransformer GetEntity(long entityId)
        {
            return dbCtx.CurrentTransformers
                .Include(x => x.LatestVersion)
                .FirstOrDefault(x => x.Id == entityId);
        }
        protected override void CopyTo(CurrentTransformer component,
            CurrentTransformerVersion.Builder builder)
        {
            // The base call must come first so the shared fields are set on the builder before the
            // rating factor is added.
            base.CopyTo(component, builder);
            builder.RatingFactor = RatingFactor;
        }
        protected override void Copy(CurrentTransformerVersion version)
        {
            base.Copy(version);
            RatingFactor = version.RatingFactor;
        }
        protected override Common.Util.Builder<CurrentTransformer> GetEntityBuilder()
        {
            return new CurrentTransformer.Builder { Manufacturer = Manufacturers.Selection };
        }
        protected override CurrentTransformerVersion.Builder GetVersionBuilder(CurrentTransformer entity)
        {
            return entity.NewVersion(true);
        }
        protected override DbSet<CurrentTransformer> GetBaseEntitySet()
        {
            return dbCtx.CurrentTransformers;
        }

        /// <summary>
        /// A match needs the same manufacturer instance and equal values in the latest version for
        /// catalogue number, accuracy class, burden class, rating factor, nameplate ratio, model
        /// and standard. Frequency is not compared. The rating factor uses exact double equality,
        /// so 1.5 and 1.5000001 count as different.
        /// </summary>
        private bool IsSame(CurrentTransformer toCheck)
        {
            bool manufChecked = toCheck.Manufacturer == Manufacturers.Selection;
            bool catNumChecked =
                toCheck.LatestVersion.CatalogNumber == CatalogNumber;
            bool accClassChecked =
                toCheck.LatestVersion.AccuracyClass == AccuracyClass.Selection;
            bool burdClassChecked =
                toCheck.LatestVersion.BurdenClass == BurdenClass.Selection;
            bool ratFactChecked =
                toCheck.LatestVersion.RatingFactor == RatingFactor;
            bool nameplateRatioChecked =
                toCheck.LatestVersion.NameplateRatio == NameplateRatio;
            bool modelChecked =
                toCheck.LatestVersion.Model == Model;
            bool stdChecked =
                toCheck.LatestVersion.Standard == Standard.Selection;
            return manufChecked && catNumChecked && accClassChecked &&
                burdClassChecked && ratFactChecked && nameplateRatioChecked &&
                modelChecked && stdChecked;
        }

        /// <summary>
        /// Loads every transformer into memory, because IsSame is a C# method that the query
        /// provider cannot translate. On a match, the error message is started on a background task
        /// and not awaited, so false is returned at once to stop the save.
        /// </summary>
        protected override bool IsPreConfigmValid()
        {
            bool isNewEntry = !dbCtx.CurrentTransformers.Include(c => c.Versions)
                .ToList().Any(c => IsSame(c));
            if (!isNewEntry)
            {
                System.Threading.Tasks.Task.Run(async () =>
                    await dialogService.ShowMessage(Properties.Strings.
                        IdenticalComponentFound_Msg, Properties.Strings.DlgTitle_Error));
            }
            return isNewEntry;
        }
    }
}
