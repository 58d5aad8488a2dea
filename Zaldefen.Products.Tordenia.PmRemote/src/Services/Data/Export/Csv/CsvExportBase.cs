/*
 * Holds the shared state for CSV-based exports: for each test type, a CanExport flag, a
 * user-chosen Export flag, an exporter instance and a command that opens that exporter's options.
 * Subclasses such as ArchiveCsvExportService implement ExportTestDataAsync and read the Export
 * flags and exporters. The configuration panel named by the attribute presents the flags and
 * commands. Exporters are fixed at construction, so options edited through a command land on the
 * same object the export later writes with.
 */
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Common.Services;
using Zaldefen.Common.Util;
using ObveDex.Data.Entities.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv;
using Zaldefen.Products.Tordenia.PmRemote.Views.Data.Export.Csv;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Csv;

/// <summary>
/// Names CsvExportConfigurationPanel as the configuration view for this service.
/// </summary>
[ConfigurationPanelLocator(typeof(CsvExportConfigurationPanel))]
internal abstract class CsvExportBase : ExportServiceBase
{
    /// <summary>
    /// Each Edit command passes one exporter to RaiseShowConfigurable, with one command per test
    /// type matching the Export flags below.
    /// </summary>
    public ICommand EditCustomerLoadExportOptionsCommand { get; }
    public ICommand EditCustomerDemandExportOptionsCommand { get;  }
    public ICommand EditOverallExportOptionsCommand { get;  }
    public ICommand EditPhantomLoadExportOptionsCommand { get; }
    public ICommand EditCtRatioExportOptionsCommand { get;  }
    public ICommand EditCtBurdenExportOptionsCommand { get;  }
    public ICommand EditPtRatioExportOptionsCommand { get;  }
    public ICommand EditPtBurdenExportOptionsCommand { get;  }

    private bool canExportCustomerLoadTests = true;
    /// <summary>
    /// CanExport properties start true, are virtual and can only be set from derived types, so a
    /// subclass can switch off a test type it does not offer.
    /// </summary>
    public virtual bool CanExportCustomerLoadTests
    {
        get => canExportCustomerLoadTests;
        protected set => SetProperty(ref canExportCustomerLoadTests, value);
    }

    private bool canExportCustomerDemandTests = true;
    public virtual bool CanExportCustomerDemandTests
    {
        get => canExportCustomerDemandTests;
        protected set => SetProperty(ref canExportCustomerDemandTests, value);
    }

    private bool canExportOverallTests = true;
    public virtual bool CanExportOverallTests
    {
        get => canExportOverallTests;
        protected set => SetProperty(ref canExportOverallTests, value);
    }

    private bool canExportCtRatioTests = true;
    public virtual bool CanExportCtRatioTests
    {
        get => canExportCtRatioTests;
        protected set => SetProperty(ref canExportCtRatioTests, value);
    }

    private bool canExportCtBurdenTests = true;
    public virtual bool CanExportCtBurdenTests
    {
        get => canExportCtBurdenTests;
        protected set => SetProperty(ref canExportCtBurdenTests, value);
    }

    private bool canExportPtRatioTests = true;
    public virtual bool CanExportPtRatioTests
    {
        get => canExportPtRatioTests;
        protected set => SetProperty(ref canExportPtRatioTests, value);
    }

    private bool canExportPtBurdenTests = true;
    public virtual bool CanExportPtBurdenTests
    {
        get => canExportPtBurdenTests;
        protected set => SetProperty(ref canExportPtBurdenTests, value);
    }

    private bool canExportPhantomLoadTests = true;
    public virtual bool CanExportPhantomLoadTests
    {
        get => canExportPhantomLoadTests;
        protected set =>  SetProperty(ref canExportPhantomLoadTests, value);
    }


    /// <summary>
    /// Export flags hold the user's choices and all default to true, so a fresh service exports
    /// every type. Their setters go through SetProperty like the CanExport ones.
    /// </summary>
    private bool exportCustomerLoadTests = true;
    public bool ExportCustomerLoadTests
    {
        get => exportCustomerLoadTests;
        set => SetProperty(ref exportCustomerLoadTests, value);
    }

    private bool exportCustomerDemandTests = true;
    public bool ExportCustomerDemandTests
    {
        get => exportCustomerDemandTests;
        set => SetProperty(ref exportCustomerDemandTests, value);
    }

    private bool exportOverallTests = true;
    public bool ExportOverallTests
    {
        get => exportOverallTests;
        set => SetProperty(ref exportOverallTests, value);
    }

    private bool exportCtRatioTests = true;
    public bool ExportCtRatioTests
    {
        get => exportCtRatioTests;
        set => SetProperty(ref exportCtRatioTests, value);
    }

    private bool exportCtBurdenTests = true;
    public bool ExportCtBurdenTests
    {
        get => exportCtBurdenTests;
        set => SetProperty(ref exportCtBurdenTests, value);
    }

    private bool exportPtRatioTests = true;
    public bool ExportPtRatioTests
    {
        get => exportPtRatioTests;
        set => SetProperty(ref exportPtRatioTests, value);
    }

    private bool exportPtBurdenTests = true;
    public bool ExportPtBurdenTests
    {
        get => exportPtBurdenTests;
        set => SetProperty(ref exportPtBurdenTests, value);
    }

    /// <summary>
    /// Each Export flag gates one entry in ArchiveCsvExportService. For example,
    /// ExportPhantomLoadTests controls PhantomLoad.csv and ExportCtRatioTests controls CtRatio.csv.
    /// </summary>
    private bool exportPhantomLoadTests = true;
    public bool ExportPhantomLoadTests
    {
        get => exportPhantomLoadTests;
        set => SetProperty(ref exportPhantomLoadTests, value);
    }

    /// <summary>
    /// Each exporter is read once from Singleton&lt;T&gt;.Instance when the object is built and is
    /// never replaced, since these properties have no setter.
    /// </summary>
    public CustomerLoadTestExporter CustomerLoadExporter { get; } =
        Singleton<CustomerLoadTestExporter>.Instance;

    public CustomerDemandTestExporter CustomerDemandExporter { get; }=
        Singleton<CustomerDemandTestExporter>.Instance;

    public OverallTestExporter OverallExporter { get; } =
        Singleton<OverallTestExporter>.Instance;

    public PhantomLoadTestExporter PhantomLoadExporter { get; } =
        Singleton<PhantomLoadTestExporter>.Instance;

    public CtRatioTestExporter CtRatioExporter { get; } =
        Singleton<CtRatioTestExporter>.Instance;

    public PtRatioTestExporter PtRatioExporter { get; } =
        Singleton<PtRatioTestExporter>.Instance;

    public CtBurdenTestExporter CtBurdenExporter { get; } =
        Singleton<CtBurdenTestExporter>.Instance;

    public PtBurdenTestExporter PtBurdenExporter { get; }=
        Singleton<PtBurdenTestExporter>.Instance;


    /// <summary>
    /// Property initializers run before this body, so the exporter properties are already set. Each
    /// lambda still reads its property only when the command executes.
    /// </summary>
    public CsvExportBase()
    {
        // RelayCommand is built here without a CanExecute delegate, so these commands can always
        // execute, whatever the CanExport or Export flags say.
        EditCustomerLoadExportOptionsCommand = new RelayCommand(() =>
            RaiseShowConfigurable(CustomerLoadExporter));

        EditCustomerDemandExportOptionsCommand = new RelayCommand(() =>
            RaiseShowConfigurable(CustomerDemandExporter));
        EditOverallExportOptionsCommand = new RelayCommand(() =>
            RaiseShowConfigurable(OverallExporter));
        EditPhantomLoadExportOptionsCommand = new RelayCommand(() =>
            RaiseShowConfigurable(PhantomLoadExporter));
        EditCtRatioExportOptionsCommand = new RelayCommand(() =>
            RaiseShowConfigurable(CtRatioExporter));
        EditCtBurdenExportOptionsCommand = new RelayCommand(() =>
            RaiseShowConfigurable(CtBurdenExporter));
        EditPtRatioExportOptionsCommand = new RelayCommand(() =>
            RaiseShowConfigurable(PtRatioExporter));
        EditPtBurdenExportOptionsCommand = new RelayCommand(() =>
            RaiseShowConfigurable(PtBurdenExporter));
    }
}
