/*
 * Edits one meter catalogue entry. The constructor fills the meter form and accuracy class choice
 * lists from the database context. Copy moves a stored version's values into the editable
 * properties, and CopyTo writes them back into a version builder. Before an entry is confirmed,
 * IsPreConfigmValid loads every meter and rejects the entry when an existing meter's latest
 * version equals the edited values in every compared field. In that case it also shows an error
 * message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Avalonia.Design;
using Zaldefen.Common.Util;
using Zaldefen.Common.Util.Validation;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Sites.Components
{
    public class MeterEditor
        : ComponentEditor<Meter, MeterVersion, MeterVersion.Builder, MeterAccuracyClass>
    {
        #region Properties
        /// <summary>
        /// Options come from dbCtx.MeterForms in the constructor; the selection maps to the
        /// version's MeterForm in Copy and CopyTo.
        /// </summary>
        public ItemSelectViewModel<MeterForm> MeterForms { get; } = new ItemSelectViewModel<MeterForm>();

        /// <summary>
        /// A fixed list of three choices, not read from the database; the selection maps to the
        /// version's Base.
        /// </summary>
        public ItemSelectViewModel<string> MeterBases { get; } = new ItemSelectViewModel<string>("S", "A", "K");

        private double kt;
        private bool? isTransformerRated;
        private double voltage;
        private int @class;
        private int demandPeriod;

        /// <summary>
        /// Only a lower bound of 0 is declared here; unlike the other numeric fields, Kt is not
        /// marked Required.
        /// </summary>
        [Minimum(0)]
        public double Kt
        {
            get => kt;
            set => SetProperty(ref kt, value, true);
        }

        /// <summary>
        /// Nullable so the field can start unanswered and be flagged by Required; CopyTo writes
        /// true when it is still null.
        /// </summary>
        [Required]
        public bool? IsTransformerRated
        {
            get => isTransformerRated;
            set => SetProperty(ref isTransformerRated, value, true);
        }

        [Required, Minimum(0)]
        public double Voltage
        {
            get => voltage;
            set => SetProperty(ref voltage, value, true);
        }
        [Required, Minimum(0)]
        public int Class
        {
            get => @class;
            set => SetProperty(ref @class, value, true);
        }

        /// <summary>
        /// Held as whole minutes and stored as a TimeSpan, so entering 15 saves
        /// TimeSpan.FromMinutes(15).
        /// </summary>
        [Required, Minimum(0)]
        public int DemandPeriod
        {
            get => demandPeriod;
            set => SetProperty(ref demandPeriod, value, true);
        }

        #endregion //Properties

        #region Constructors

        /// <summary>
        /// Parameterless constructor for the designer, wired to the dummy dialog service and test
        /// database singletons.
        /// </summary>
        public MeterEditor()
            : this(Singleton<DummyDialogService>.Instance, Singleton<DummyTestDb>.Instance)
        {
            this.EnsureDesignMode();

        }

        /// <summary>
        /// ValidateAllProperties runs last so the Required and Minimum errors show as soon as the
        /// form opens.
        /// </summary>
        public MeterEditor(IDialogService dialogService, TordeniaDbContext dbCtx)
            : base(dialogService, dbCtx)
        {
            MeterForms.Init(dbCtx.MeterForms);
            AccuracyClass.Init(dbCtx.MeterAccuracyClasses);
            ValidateAllProperties();
        }

        #endregion //Constructors

        #region Methods


        /// <summary>
        /// Loads LatestVersion with the meter so its values can be copied into the form; returns
        /// null when no meter has the id.
        /// </summary>
        protected override Meter GetEntity(long entityId)
        {
            return dbCtx.Meters
                .Include(x => x.LatestVersion)
                .FirstOrDefault(x => x.Id == entityId);
        }

        /// <summary>
        /// The base call copies the shared fields first, then the meter-specific fields are added.
        /// </summary>
        protected override void CopyTo(Meter component, MeterVersion.Builder builder)
        {
            base.CopyTo(component, builder);

            builder.MeterForm = MeterForms.Selection;
            builder.Base = MeterBases.Selection;
            builder.Kt = Kt;
            builder.IsTransformerRated = IsTransformerRated ?? true;
            builder.Voltage = Voltage;
            builder.Class = Class;
            builder.DemandPeriod = TimeSpan.FromMinutes(DemandPeriod);
        }

        /// <summary>
        /// Reverse of CopyTo; the cast truncates, so a demand period of 90 seconds shows as 1
        /// minute.
        /// </summary>
        protected override void Copy(MeterVersion version)
        {
            base.Copy(version);

            MeterForms.Selection = version.MeterForm;
            MeterBases.Selection = version.Base;
            Kt = version.Kt;
            IsTransformerRated = version.IsTransformerRated;
            Voltage = version.Voltage;
            Class = version.Class;
            DemandPeriod = (int)version.DemandPeriod.TotalMinutes;
        }


        protected override Builder<Meter> GetEntityBuilder()
        {
            return new Meter.Builder { Manufacturer = Manufacturers.Selection };
        }

        protected override MeterVersion.Builder GetVersionBuilder(Meter entity)
        {
            return entity.NewVersion();
        }

        protected override Microsoft.EntityFrameworkCore.DbSet<Meter> GetBaseEntitySet()
        {
            return dbCtx.Meters;
        }


        /// <summary>
        /// Compares only against toCheck.LatestVersion, plus Manufacturer, which sits on the meter
        /// itself. All ten checks must be true. The doubles are compared exactly, so a Voltage of
        /// 120 and one of 120.0001 count as different.
        /// </summary>
        private bool IsSame(Meter toCheck)
        {
            bool baseOk = toCheck.LatestVersion.Base == MeterBases!.Selection;
            bool manufacturerOk = toCheck.Manufacturer == Manufacturers.Selection;
            bool catalogNumberOk = toCheck.LatestVersion.CatalogNumber == CatalogNumber;
            bool accClassOk = toCheck.LatestVersion.AccuracyClass == AccuracyClass.Selection;
            bool classOk = toCheck.LatestVersion.Class == Class;
            bool voltageOk = toCheck.LatestVersion.Voltage == Voltage;
            bool ktOk = toCheck.LatestVersion.Kt == Kt;
            bool modelOk = toCheck.LatestVersion.Model == Model;
            bool transformerRatedOk = toCheck.LatestVersion.IsTransformerRated == IsTransformerRated;
            bool demandPeriodOk = toCheck.LatestVersion.DemandPeriod == TimeSpan.FromMinutes(DemandPeriod);

            return
            manufacturerOk &&
            catalogNumberOk &&
            accClassOk &&
            classOk &&
            voltageOk &&
            ktOk &&
            modelOk &&
            transformerRatedOk &&
            demandPeriodOk &&
            baseOk;
        }

        /// <summary>
        /// Every meter is loaded into memory and checked with IsSame. On a match, the message is
        /// started on a background task that is not awaited, so false returns at once while the
        /// dialog is still pending.
        /// </summary>
        protected override bool IsPreConfigmValid()
        {
            bool ok = !dbCtx.Meters.Include(c => c.Versions).ToList().Any(c => IsSame(c));
            if (!ok)
            {
                Task.Run(async () =>
                {
                    await dialogService.ShowMessage(Properties.Strings.IdenticalComponentFound_Msg, Properties.Strings.DlgTitle_Error);
                    return;
                });
            }

            return ok;
        }
        #endregion //Methods
    }
}
