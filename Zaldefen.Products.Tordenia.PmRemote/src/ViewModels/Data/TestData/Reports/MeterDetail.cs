/*
 * Holds a meter's descriptive fields for a report header as observable properties. They are filled
 * from either a site master test record or a component master test record. The site loader reads
 * through the site version's meter and asset, while the component loader reads through the
 * component's latest version and the record's serial number.
 */
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.ComponentModel;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

public partial class MeterDetail : ObservableObject
{
    [ObservableProperty] private string manufacturer;
    [ObservableProperty] private string model;
    [ObservableProperty] private string catalogNo;
    [ObservableProperty] private string serialNo;
    [ObservableProperty] private string accuracyClass;
    [ObservableProperty] private string meterForm;
    [ObservableProperty] private string meterNumber;
    [ObservableProperty] private double kt;


    public void LoadMasterTestRecord(MasterTestRecord mtr)
    {
        MeterForm = mtr.SiteVersion.MeterForm.LabelName;
        // Kt priority: a manual Kt on the site version wins, then the asset's Kt, and 1.8 when
        // neither is present.
        if (mtr.SiteVersion.ManualKt.HasValue)
        {
            Kt = mtr.SiteVersion.ManualKt.Value;
        }
        else if(mtr.SiteVersion.Meter.Asset?.Kt != null)
        {
            Kt = mtr.SiteVersion.Meter.Asset.Kt;
        }
        else
        {
            Kt = 1.8;
        }
        
        // With no asset, these null-conditional reads leave Model, CatalogNo, AccuracyClass and
        // Manufacturer null.
        Model = mtr.SiteVersion.Meter.Asset?.Model;
        CatalogNo = mtr.SiteVersion.Meter.Asset?.CatalogNumber;
        AccuracyClass = mtr.SiteVersion.Meter.Asset?.AccuracyClass.Label;
        Manufacturer=mtr.SiteVersion.Meter.Asset?.Component?.Manufacturer.Name;
        MeterNumber = mtr.SiteVersion.MeterNumber;
        SerialNo = mtr.SiteVersion.Meter.Serial;
    }

    public void LoadMasterTestRecord(PrmComponentMasterTestRecord mtr)
    {
        MeterForm = mtr.MeterComponent.LatestVersion.MeterForm
            .LabelName;
        // Without a Kt on the latest version, Kt falls back to 1.8, the same as in the site
        // loader.
        if (mtr.MeterComponent.LatestVersion?.Kt != null)
        {
            Kt = mtr.MeterComponent.LatestVersion.Kt;
        }
        else
        {
            Kt = 1.8;
        }

        Model = mtr.MeterComponent.LatestVersion?.Model;
        CatalogNo = mtr.MeterComponent.LatestVersion?.CatalogNumber;
        AccuracyClass = mtr.MeterComponent.LatestVersion?.AccuracyClass.Label;
        Manufacturer = mtr.MeterComponent.LatestVersion?.Component?.Manufacturer.Name;
        // MeterNumber is cleared rather than kept from an earlier load. The serial comes from the
        // record's ComponentSN instead of a meter entity.
        MeterNumber = string.Empty;
        SerialNo = mtr.ComponentSN;
        
    }
}
