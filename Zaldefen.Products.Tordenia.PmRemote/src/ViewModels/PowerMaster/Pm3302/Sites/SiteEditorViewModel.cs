/*
 * Edits one site's meter form, service type, service description, test setup and manual Kt values,
 * then saves them as a new site version. The constructor loads every meter form with its service
 * types and ANSI service descriptions, plus the enabled or factory test setups. The selectors are
 * chained: picking a meter form refills the service types, and picking a service type refills the
 * service descriptions. SetSite must be called before confirming, because DoConfirm reads Site
 * without a null check, and ReloadSite puts the stored values back into the selectors.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Microsoft.EntityFrameworkCore;
using Zaldefen.Common.Collections;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using CommunityToolkit.Mvvm.Input;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Sites;

public class SiteEditorViewModel : SelectionViewModel
{
    /// <summary>
    /// Registered in disposables, so its lifetime follows this view model.
    /// </summary>
    private readonly TordeniaDbContext dbCtx;
    private SiteDescription site;
    private double? kt = -3.14;

    public ICommand ResetInputCommand { get; }

    public SiteDescription Site
    {
        get => site;
        private set => SetProperty(ref site, value);
    }

    public double? Kt
    {
        get => kt;
        set => SetProperty(ref kt, value);
    }

    private double? overallKt = -6.28;

    public double? OverallKt
    {
        get => overallKt;
        set => SetProperty(ref overallKt, value);
    }

    /// <summary>
    /// Parameterless constructor that falls back to the DummyTestDb singleton as its context.
    /// </summary>
    public SiteEditorViewModel()
        : this(Singleton<DummyTestDb>.Instance)
    {
    }

    public ItemSelectViewModel<MeterForm> MeterForms { get; } = new();
    public ItemSelectViewModel<ServiceType> ServiceTypes { get; } = new();

    public ItemSelectViewModel<ServiceDescription> Services { get; } = new();

    public ItemSelectViewModel<IntegratedSiteTestSetup> TestSetups { get; } = new();

    public SiteEditorViewModel(TordeniaDbContext dbCtx)
    {
        this.dbCtx = disposables.Add(dbCtx);

        ResetInputCommand = new RelayCommand(ReloadSite);

        // Wiring the chain here means every later meter-form or service-type selection repopulates
        // the list below it.
        MeterForms.SelectionChanged += MeterForms_SelectionChanged;
        ServiceTypes.SelectionChanged += ServiceTypes_SelectionChanged;

        // The eager loads let the selection handlers read ServiceTypes and AnsiServiceDescriptions
        // directly; without them those navigation collections may be unloaded, leaving the
        // dependent lists empty.
        var forms = dbCtx.MeterForms
            .Include(x => x.ServiceTypes)
            .ThenInclude(x => x.AnsiServiceDescriptions);

        MeterForms.Init(forms);

        // Ordering by IsFactory puts false before true, so user setups come first and factory
        // setups after, each sorted by Name; a user setup "B" and a factory setup "A" list as B,
        // then A.
        var setups = dbCtx.TestSetups
            .Where(x => x.IsEnabled || x.IsFactory)
            .OrderBy(x => x.IsFactory)
            .ThenBy(x => x.Name);

        TestSetups.Init(setups);
    }

    public void SetSite(SiteDescription site)
    {
        Site = site;
        LoadSiteData(site);
    }

    private void LoadSiteData(SiteDescription? site)
    {
        // A null site leaves all fields and selections as they were.
        if (site is null)
        {
            return;
        }

        Kt = site.ManualKt;
        OverallKt = site.ManualOverallKt;
        // The order matters: setting the meter form refills ServiceTypes, and setting the service
        // type refills Services, so each selection must exist in a list filled by the step before
        // it.
        MeterForms.Selection = site.MeterForm;
        ServiceTypes.Selection = site.ServiceType;
        this.Services.Selection = site.ServiceDescription;
        
        var setup = site.Site.Setup;

        // A setup that is neither enabled nor factory is absent from the list, so it is added to
        // let the selector show the site's current setup.
        if (!TestSetups.Contains(site.Site.Setup))
        {
            TestSetups.Add(setup);
        }

        TestSetups.Selection = setup;
    }

    public void ReloadSite()
    {
        LoadSiteData(Site);
    }

    protected override EventArgs DoConfirm()
    {
        var updatedInfo = Site.Site.GetNewVersion(true);
        // The test setup is set on the site itself, not on the new version.
        Site.Site.Setup = TestSetups.Selection;
        // Copy runs before the edited fields are assigned; reversing the order would overwrite the
        // user's choices with the stored values.
        updatedInfo.Copy(Site);
        updatedInfo.ManualKt = Kt;
        updatedInfo.ManualOverallKt = OverallKt;
        updatedInfo.MeterForm = MeterForms.Selection;
        updatedInfo.ServiceType = ServiceTypes.Selection;
        updatedInfo.ServiceDescription = this.Services.Selection;

        var asset = Site.Meter.Asset;

        var updated = updatedInfo.Build();

        dbCtx.SaveChanges();

        return EventArgs.Empty;
    }

    private void MeterForms_SelectionChanged(object sender, MeterForm e)
    {
        var meterForm = e;
        // A null meter form or a null ServiceTypes gives an empty list, and only ANSI types are
        // kept.
        var types = meterForm?.ServiceTypes?.Where(x => x.Standard == StandardsBody.ANSI) ?? Array.Empty<ServiceType>();
        ServiceTypes.Init(types);
    }

    private void ServiceTypes_SelectionChanged(object sender, ServiceType e)
    {
        var serviceTypes = e;
        // A null service type gives an empty description list.
        var services = serviceTypes?.AnsiServiceDescriptions ?? Array.Empty<ServiceDescription>();

        this.Services.Init(services);
    }

    private void Services_SelectionChanged(object sender, ServiceDescription e)
    {
    }
}
