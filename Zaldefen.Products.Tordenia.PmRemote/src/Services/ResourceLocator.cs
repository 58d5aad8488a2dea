/*
 * Builds the Unity container for the application and exposes view models and services resolved
 * from it. Init first registers defaults. It then parses the command line and lets debug options
 * replace some registrations, picks the database provider, and last wires the PM3302 client
 * interfaces. Unity keeps the last registration for a type, so the order of these calls decides
 * which implementation wins. Static code reaches the container through StaticResolve.
 */
using System;
using System.Collections.Generic;

using Avalonia;
using Avalonia.Threading;

using CommandLine;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

using Zaldefen.Avalonia.Util;
using Zaldefen.Common;
using Zaldefen.Common.Services;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Import;
using Zaldefen.Products.Tordenia.PmRemote.Services.Data.Sources;
using Zaldefen.Products.Tordenia.PmRemote.Services.License;
using Zaldefen.Products.Tordenia.PmRemote.Services.Lab;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Connection;
using ObveDex.Data.EfCore;
using ObveDex.Data.EfCore.Merge;
using ObveDex.Data.Services;

using Unity;
using Unity.Lifetime;

namespace Zaldefen.Products.Tordenia.PmRemote.Services;
public class ResourceLocator : UnityResourceLocatorBase
{
	#region Application/Dialog ViewModels

	public MainViewModel MainViewModel => ioc.Resolve<MainViewModel>();
	public MasterTestRecordSelectionViewModel MasterTestRecordSelection => ioc.Resolve<MasterTestRecordSelectionViewModel>();
	public TestRecordSelectionViewModel TestRecordSelection => ioc.Resolve<TestRecordSelectionViewModel>();
	#endregion

	#region Services
	public static ISoundManager SoundManager => StaticResolve<ISoundManager>();
	public IDialogService DialogService => ioc.Resolve<IDialogService>();
	public IOptions CommandLineOptionsOptions => ioc.Resolve<IOptions>();

	#endregion
	#region ctor
	public ResourceLocator()
	{
		Init();
	}

	public ResourceLocator(IUnityContainer ioc) : base(ioc)
	{
		Init();
	}
	/// <summary>
	/// Routes DependencyUtils thread-safe calls to the Avalonia UI thread and then registers
	/// everything; each constructor calls it once.
	/// </summary>
	private void Init()
	{
		//Services
		DependencyUtils.ExecuteThreadsafe = x => ThreadingUtils.SafeInvoke(Dispatcher.UIThread, x);

		// The first element is the executable path, and it is passed to the parser unchanged.
		IReadOnlyList<string> allArgs = Environment.GetCommandLineArgs();

		var parser = new Parser(cfg =>
		{
			// Unknown arguments are ignored only in the designer; at runtime they make parsing
			// fail.
			if (global::Avalonia.Controls.Design.IsDesignMode)
				cfg.IgnoreUnknownArguments = true;
		});

		var dbOptsBldr = new DbContextOptionsBuilder<TordeniaDbContext>();
		dbOptsBldr.UseLazyLoadingProxies();

		var parserResult = parser.ParseArguments<Properties.Options>(allArgs);

		_ = ioc.RegisterSingleton<AnalyzerStatusViewModel>();
		_ = ioc.RegisterSingleton<ISoundManager, SoundManager>();
		_ = ioc.RegisterType<IDatabaseMerger, TordeniaBulkCopy>();
		_ = ioc.RegisterType<ILicenseProvider, DummyLicenseProvider>();
		_ = ioc.RegisterType<ConnectorViewModel, SerialConnectorViewModel>();
		_ = ioc.RegisterType<LegacyDataImporterService, MsmOleDbImporter>();

		_ = ioc.RegisterFactory<IPluginLoader<ITestDataExportService>>(x => new TestDataExportServiceLocator());

		_ = ioc.RegisterType<global::Tordenia.Drawing.VectorDiagram.IVectorDiagramGenerator, OxyplotVectorDiagramGenerator>();

		_ = ioc.RegisterType<IUniqueIDGenerator, SnowflakeIDGenerator>();

		// Resolves the generator immediately, so its registration must come before this call.
		IDGeneratorService.Initilize(ioc.Resolve<IUniqueIDGenerator>());

		// On a successful parse, the options are registered as IOptions and EF Core log messages
		// at or above the DebugSQL level go to the trace. On failure, only the error tags are
		// traced and IOptions stays unregistered, so resolving CommandLineOptionsOptions fails.
		_ = parserResult
			.WithParsed((x) =>
			{
				//Register specific types
				_ = ioc.RegisterInstance<IOptions>(x);
				//Default EF Options
				_ = dbOptsBldr.LogTo(d => System.Diagnostics.Trace.WriteLine(d), x.DebugSQL);
				if (x is IDebugOptions dbg)
				{
					if (dbg.DebugSensitiveSQL)
					{
						_ = dbOptsBldr
							.LogTo(message => System.Diagnostics.Trace.WriteLine(message), LogLevel.Debug);
						_ = dbOptsBldr.EnableSensitiveDataLogging();
					}
					if (dbg.UseXmlMsmImport)
					{
						// Replaces the OLE DB importer registered above.
						_ = ioc.RegisterType<LegacyDataImporterService, XmlFileImporter>();
					}
					// A TCP address takes precedence over emulation. The connector's address and
					// port are static, so they apply to every instance.
					if (!string.IsNullOrWhiteSpace(dbg.Connect3302IpAddress))
					{
						TcpIpConnector.Address = dbg.Connect3302IpAddress;
						TcpIpConnector.Port = dbg.Connect3302IpPort;
						_ = ioc.RegisterType<ConnectorViewModel, TcpIpConnector>();
					}
					else if (dbg.EmulateAnalyzerComms)
					{
						// Emulation also switches the lab provider and VSW control services to
						// emulated data for the whole process.
						_ = ioc.RegisterType<ConnectorViewModel, Design.ViewModels.PowerMaster.Connection.DeviceEmulationConnector>();
						if (dbg.EnableVirtualCtBurdenAdd)
						{
							Design.Services.PowerMaster.DummyPm3302Client.CtBurdenOptions = Design.Services.PowerMaster.DummyPm3302Client.CtBurdenDefaults;
						}
						LabProviderFactoryService.EmulateData = true;
						global::Tordenia.Vsw.Service.VswControlService.EmulateData = true;
					}
				}
			}).WithNotParsed(errs =>
			{
				foreach (var err in errs)
				{
					System.Diagnostics.Trace.WriteLine(err.Tag);
				}
			});

		_ = dbOptsBldr.EnableSensitiveDataLogging();
		// The options are captured here, so builder changes after this point do not reach the
		// context.
		var dbOpts = dbOptsBldr.Options;
		if (global::Avalonia.Controls.Design.IsDesignMode)
		{
			_ = ioc.RegisterSingleton<IDbProivderFactory, MemoryDbProviderFactory>();
		}
		else //Runtime
		{
			// DbProvider holds a type name, and Type.GetType needs it assembly-qualified unless
			// the type is in the calling assembly or the core library. A missing or incompatible
			// type falls back to the preconfigured SQL Server factory.
			var t = Type.GetType(DbSettings.Default.DbProvider);
			if (t != null && typeof(IDbProivderFactory).IsAssignableFrom(t))
			{
				_ = ioc.RegisterSingleton(typeof(IDbProivderFactory), t);
			}
			else
			{
				System.Diagnostics.Trace.WriteLine("Unable to load db rpovider type:  " + DbSettings.Default.DbProvider);
				_ = ioc.RegisterSingleton<IDbProivderFactory, PreConfiguredMsSqlDbProviderFactory>();
			}
		}

		// Singleton factory: every resolve returns the same context, created from dbOpts on first
		// use.
		_ = ioc.RegisterFactory<TordeniaDbContext>(x =>
		{
			var db = ioc.Resolve<IDbProivderFactory>().GetConnection(dbOpts);
			db.DisableDispose = true;
			return db;
		}, FactoryLifetime.Singleton);

		_ = ioc.RegisterInstance(this);
		// MainWindowDialogService reaches MainViewModel through this IViewModelLocator
		// registration.
		_ = ioc.RegisterInstance<IViewModelLocator>(this);

		//ViewModels
		_ = ioc.RegisterSingleton<MainViewModel>();

		//Dialogs
		_ = ioc.RegisterSingleton<IDialogService, MainWindowDialogService>();
		if (global::Avalonia.Controls.Design.IsDesignMode)
		{
			// In the designer, the emulated connector replaces the serial or TCP one.
			_ = ioc.RegisterType<ConnectorViewModel, Design.ViewModels.PowerMaster.Connection.DeviceEmulationConnector>();
		}

		Init3302();
	}

	private void Init3302()
	{
		_ = ioc.RegisterInstance<IViewModelLocator>(this);
		// All provider interfaces map to IPm3302Client, which maps to a singleton, so they share
		// one client instance. They also follow the design-mode remap below.
		_ = ioc.RegisterType<I3302MeterTestProvider, IPm3302Client>();
		_ = ioc.RegisterType<I3302SiteInformationProvider, IPm3302Client>();
		_ = ioc.RegisterType<I3302TransformerTestProvider, IPm3302Client>();
		_ = ioc.RegisterType<I3302TransformerBurdenMeasureProvider, IPm3302Client>();
		_ = ioc.RegisterType<I3302PhantomLoadProvider, IPm3302Client>();
		_ = ioc.RegisterSingleton<IPm3302Client, Pm3302ClientWrapper>();
		_ = ioc.RegisterSingleton<Pm3302ClientWrapper>();
		if (global::Avalonia.Controls.Design.IsDesignMode)
		{
			_ = ioc.RegisterSingleton<Design.Services.PowerMaster.DummyPm3302Client>();
			_ = ioc.RegisterSingleton<IPm3302Client, Design.Services.PowerMaster.DummyPm3302Client>();
		}
	}

	/// <summary>
	/// Finds the locator stored under the ResourceLocator key in the application resources. It
	/// throws if Application.Current is null or if the entry is missing or of another type.
	/// </summary>
	public static T StaticResolve<T>() => ((Application.Current.Resources["ResourceLocator"] as ResourceLocator)!).Resolve<T>();
	#endregion
}
