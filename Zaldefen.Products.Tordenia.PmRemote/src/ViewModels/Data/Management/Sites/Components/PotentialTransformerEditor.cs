/*
 * Edits one potential transformer catalogue entry on top of the shared transformer editor. It adds
 * a rated voltage field, and its constructor fills the accuracy class and burden class lists from
 * their tables. Copy and CopyTo move values between a stored version and the form, each calling
 * the base first for the shared fields. IsPreConfigmValid rejects the entry when any existing
 * transformer's latest version matches on manufacturer, catalog number, accuracy class, burden
 * class, rated voltage, nameplate ratio, model and standard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Avalonia.Design;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components
{
    public class PotentialTransformerEditor
        : TransformerEditor<PotentialTransformer, PotentialTransformerVersion, PotentialTransformerVersion.Builder, PtAccuracyClass, PtBurdenClass>
    {
        #region Properties

        private double ratedVoltage;
        /// <summary>
        /// Copied to and from the version's RatedVoltage and compared exactly in IsSame.
        /// </summary>
        public double RatedVoltage { get => ratedVoltage; set => SetProperty(ref ratedVoltage, value); }
        #endregion //Properties

        #region Constructors

        public PotentialTransformerEditor()
            : this(Singleton<DummyDialogService>.Instance, Singleton<DummyTestDb>.Instance)
        {
            this.EnsureDesignMode();

        }

        /// <summary>
        /// The base constructor runs first; these lines add the choice lists specific to potential
        /// transformers.
        /// </summary>
        public PotentialTransformerEditor(IDialogService dialogService, TordeniaDbContext dbCtx)
          : base(dialogService, dbCtx)
        {
            AccuracyClass.Init(dbCtx.PotentialTransformerAccuracyClasses);
            BurdenClass.Init(dbCtx.PotentialTransformerBurdenClasses);
        }
        #endregion //Constructors

        #region Methods


        /// <summary>
        /// Includes LatestVersion so Copy can read it; returns null when no transformer has the id.
        /// </summary>
        protected override PotentialTransformer GetEntity(long entityId)
        {
            return dbCtx.PotentialTransformers
                .Include(x => x.LatestVersion)
                .FirstOrDefault(x => x.Id == entityId);
        }

        protected override void CopyTo(PotentialTransformer component, PotentialTransformerVersion.Builder builder)
        {
            base.CopyTo(component, builder);
            builder.RatedVoltage = RatedVoltage;
        }

        /// <summary>
        /// AccuracyClass and RatedVoltage are set after base.Copy, so these values are the ones
        /// left in place.
        /// </summary>
        protected override void Copy(PotentialTransformerVersion version)
        {
            base.Copy(version);
            AccuracyClass.Selection = version.AccuracyClass;
            RatedVoltage = version.RatedVoltage;
        }

        protected override Builder<PotentialTransformer> GetEntityBuilder()
        {
            return new PotentialTransformer.Builder { Manufacturer = Manufacturers.Selection };
        }

        protected override PotentialTransformerVersion.Builder GetVersionBuilder(PotentialTransformer entity)
        {
            return entity.NewVersion();
        }

        protected override Microsoft.EntityFrameworkCore.DbSet<PotentialTransformer> GetBaseEntitySet()
        {
            return dbCtx.PotentialTransformers;
        }



        /// <summary>
        /// All eight checks must be true. They compare against LatestVersion only, except
        /// Manufacturer, which is on the entity. RatedVoltage is a double compared exactly.
        /// </summary>
        private bool IsSame(PotentialTransformer toCheck)
        {
            bool manufacturerOk = toCheck.Manufacturer == Manufacturers.Selection;
            bool catalogNumberOk = toCheck.LatestVersion.CatalogNumber == CatalogNumber;
            bool accClassOk = toCheck.LatestVersion.AccuracyClass == AccuracyClass.Selection;
            bool burdenClassOk = toCheck.LatestVersion.BurdenClass == BurdenClass.Selection;
            bool ratedVoltageOk = toCheck.LatestVersion.RatedVoltage == RatedVoltage;
            bool ratioOk = toCheck.LatestVersion.NameplateRatio == NameplateRatio;
            bool modelOk = toCheck.LatestVersion.Model == this.Model;
            bool stdOk = toCheck.LatestVersion.Standard == this.Standard!.Selection;

            return
            manufacturerOk &&
            catalogNumberOk &&
            accClassOk &&
            burdenClassOk &&
            ratedVoltageOk &&
            ratioOk &&
            modelOk &&
            stdOk;
        }

        /// <summary>
        /// Loads all potential transformers and checks each with IsSame. On a match, the error
        /// message is started on a background task that is not awaited, and false is returned
        /// immediately.
        /// </summary>
        protected override bool IsPreConfigmValid()
        {
            bool ok = !dbCtx.PotentialTransformers.Include(c => c.Versions).ToList().Any(c => IsSame(c));
            if (!ok)
            {
                Task.Run(async () =>
                {
                    await dialogService.ShowMessage(Strings.IdenticalComponentFound_Msg, Strings.DlgTitle_Error);
                    return;
                });
            }

            return ok;
        }
        #endregion //Methods
    }

}
