/*
 * Base for burden measurements that keep one pending database record per run. Each run gets a
 * fresh builder from GetRecordBuilder, and the previous run's builder is built and saved first.
 * Leaving the screen forward, backward or by cancel builds and saves the pending builder and then
 * clears it, so the last run is not lost. Wire lengths and diameters per phase are held for the
 * view.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Diagnostics.Contracts;
using System.Threading.Tasks;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Data.EfCore;
using ObveDex.Model;
using Zaldefen.Mvvm.Services.Dialog;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    /// <summary>
    /// T is the stored burden-measure entity, and B is the builder that produces it.
    /// </summary>
    public abstract class TransformerBurdenMeasureViewModel<T, B> : TransformerTestViewModel<TransformerBurdenMeasureResult>
        where T : TransformerBurdenMeasure
        where B : Builder<T>
    {
        private IReadOnlyPhaseValueSet<double?> wireLengths;
        private IReadOnlyPhaseValueSet<double> wireDiameters;

        protected readonly I3302TransformerBurdenMeasureProvider testProvider;

        /// <summary>
        /// Null before the first run and after SaveTest; otherwise it holds the latest run's
        /// record, not yet built.
        /// </summary>
        protected B RecordBuilder { get; private set; }

        public IReadOnlyPhaseValueSet<double?> WireLengths
        {
            get => this.wireLengths;
            set => this.SetProperty<IReadOnlyPhaseValueSet<double?>>(ref this.wireLengths, value);
        }

        public IReadOnlyPhaseValueSet<double> WireDiameters
        {
            get => this.wireDiameters;
            set => this.SetProperty<IReadOnlyPhaseValueSet<double>>(ref this.wireDiameters, value);
        }

        public TransformerBurdenMeasureViewModel(TordeniaDbContext dbCtx
            , IDialogService dialogProvider
            , I3302TransformerBurdenMeasureProvider provider)
            : base(dbCtx, dialogProvider)
        {
            this.testProvider = provider;
        }

        /// <summary>
        /// Example: on the second run, the first run's builder is built and saved asynchronously,
        /// then replaced before the base runs the test. Results of the new run therefore go into
        /// the new builder.
        /// </summary>
        protected override async Task RunTestAsync()
        {
            if (this.RecordBuilder != null)
            {
                this.RecordBuilder.Build();
                await this.dbCtx.SaveChangesAsync();
            }

            this.RecordBuilder = this.GetRecordBuilder();
            await base.RunTestAsync();
        }

        protected override Task RequestNavigateForward()
        {
            this.SaveTest();
            return base.RequestNavigateForward();
        }

        protected override Task RequestNavigateBackwards()
        {
            this.SaveTest();
            return base.RequestNavigateBackwards();
        }

        protected override Task RequestNavigateCancel()
        {
            this.SaveTest();
            return base.RequestNavigateCancel();
        }

        /// <summary>
        /// Called once per run to start a new record.
        /// </summary>
        protected abstract B GetRecordBuilder();

        /// <summary>
        /// RecordBuilder is cleared after Build, so a later navigation call does not build and save
        /// the same record again.
        /// </summary>
        private void SaveTest()
        {
            // build last test, if exists
            if (this.RecordBuilder != null)
            {
                this.RecordBuilder.Build();
                this.RecordBuilder = null;
                this.dbCtx.SaveChanges();
            }
        }

    }
}
