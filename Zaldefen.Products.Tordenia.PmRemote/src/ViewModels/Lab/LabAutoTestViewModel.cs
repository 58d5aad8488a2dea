/*
 * Loads enabled meters and stored phantom load setups from the database, then keeps a chain of
 * selections in step: picking a meter refilters the setups by its voltage and class, reloads its
 * service types and copies its Kt, and picking a setup copies its ordered tests into an editable
 * sub-test list. Saving writes that list back inside a transaction, either over an existing
 * non-factory setup with the same name or as a new setup. Optic adjustment runs on a background
 * task that configures the switch box, opens the serial link to the source once and starts the
 * waveform, with CanNavigate cleared while it works. Starting the run stops optic adjustment and
 * hands a copy of the edited setup and the meter details to the test screen, and the last
 * selection is stored on exit and on dispose.
 */
using Avalonia.Collections;
using Avalonia.Threading;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using CommunityToolkit.Mvvm.Input;
using Tordenia.Barcodes;
using Tordenia.Comm;
using Tordenia.Comm.Serial;
using Tordenia.Zera;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Avalonia.Util;
using Zaldefen.Common;
using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.EfCore;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Lab;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Lab;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Management.Setups;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using Tordenia.Vsw.Service;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab
{
	public class LabAutoTestViewModel : TestRunnerViewModel<LabAutoTestScreenViewModel>
	{
		/// <summary>
		/// Shared by loading, saving and meter generation, some of which run on thread-pool tasks.
		/// </summary>
		public TordeniaDbContext dbCtx;

		/// <summary>
		/// Backs PhantomLoadSetup; CopyTo gives a new copy its Name and IsEnabled.
		/// </summary>
		private PhantomLoadSetup setupKey;

		private string _barcode;
		private Meter _selectedMeter;
		private PhantomLoadTestSettings _selectedSetting;
		private string _selectedServiceType;

		const int READ_WAIT_TIME_MS = 1000;
		/// <summary>
		/// Used with DATA_BITS to open the source link: 9600 baud, 8 data bits, two stop bits, no
		/// parity.
		/// </summary>
		const int MT707_BAUD_RATE = 9600;
		const int DATA_BITS = 8;

		/// <summary>
		/// Replaced by CopyFrom each time a setup is loaded or reset, and read back by CopyTo in
		/// list order.
		/// </summary>
		private ItemSelectViewModel<SubTestParameters> subTests;

		private IRelayCommand addSubtestCommand;
		private IRelayCommand removeSubtestCommand;
		private IRelayCommand saveTestCommand;
		private IRelayCommand resetTestSetupCommand;

		/// <summary>
		/// CanAddSubtest blocks adding once the list holds this many rows.
		/// </summary>
		private const int MAX_TEST_POINTS = 64;

		public IRelayCommand EnableOpticAdjustCommand { get; }
		public IRelayCommand DisableOpticAdjustCommand { get; }
		public IRelayCommand RunNewTestCommand { get; }

		public ICommand AddSubtestCommand => addSubtestCommand;
		public ICommand RemoveSubtestCommand => removeSubtestCommand;
		public ICommand SaveTestCommand => saveTestCommand;
		public ICommand ResetTestSetupCommand => resetTestSetupCommand;

		private SubTestParameters _selectedSubTest;
		private bool canNavigate = true;

		/// <summary>
		/// Design-time constructor that wires in dummy database and dialog services.
		/// </summary>
		public LabAutoTestViewModel() : this(Singleton<Design.Services.Data.DummyTestDb>.Instance, Singleton<ResourceLocator>.Instance, Singleton<Design.Services.DummyDialogService>.Instance)
		{

		}

		public Dictionary<long, List<string>> ValidServiceTypes { get; set; } = new Dictionary<long, List<string>>()
		{
			{1, new List<string>(){"1PH-2W"} },
			{2, new List<string>(){"1PH-3W"} },
			{3, new List<string>(){"1PH-2W"} },
			{4, new List<string>(){"1PH-3W"} },
			{5, new List<string>(){"3W-NETWORK"} },
			{6, new List<string>(){"4W-WYE"} },
			{8, new List<string>(){"4W-DELTA"} },
			{9, new List<string>(){"4W-WYE"} },
			{10, new List<string>(){"4W-WYE"} },
			{11, new List<string>(){"4W-DELTA"} },
			{12, new List<string>(){"3W-NETWORK"} },
			{13, new List<string>(){"3W-NETWORK"} },
			{14, new List<string>(){"4W-WYE"} },
			{15, new List<string>(){"4W-DELTA"} },
			{16, new List<string>(){"4W-WYE"} },
			{17, new List<string>(){"4W-DELTA"} },
			{25, new List<string>(){"3W-NETWORK"} },
			{26, new List<string>(){"1PH-3W"} },
			{29, new List<string>(){"4W-WYE"} },
			{35, new List<string>(){"1PH-3W"} },
			{36, new List<string>(){"4W-WYE"} },
			{39, new List<string>(){"4W-WYE"} },
			{45, new List<string>(){"3W-NETWORK"} },
			{46, new List<string>(){"4W-WYE"} },
			{56, new List<string>(){"3W-NETWORK"} },
			{66, new List<string>(){"3W-NETWORK"} },
			{76, new List<string>(){"4W-WYE"} }
		};

		public AvaloniaList<Meter> Meters { get; set; } = new AvaloniaList<Meter>();
		public AvaloniaList<string> ServiceTypes { get; set; } = new AvaloniaList<string>();
		public AvaloniaList<PhantomLoadSetup> PhantomLoadSetups { get; } = new AvaloniaList<PhantomLoadSetup>();

		/// <summary>
		/// Default until a meter is selected; the SelectedMeter setter then overwrites it with that
		/// meter's latest Kt.
		/// </summary>
		private double _testKt = 1.8;

		private string _meterSerialNumber = "";

		private string _testSetupName = "";
		private bool _canNavigate = true;

		/// <summary>
		/// Meters load before the commands are built, and selecting the first meter cascades into
		/// setups and service types; LoadLastSetup runs last so it can override those defaults.
		/// </summary>
		public LabAutoTestViewModel(TordeniaDbContext _dbCtx, IViewModelLocator vmLocator, IDialogService dialogService) : base(vmLocator, dialogService)
		{
			dbCtx = _dbCtx;
			LoadMeters();
			LoadPhantomLoadSetups();

			// Gated on CanNavigate; RaiseNavigationChange re-queries both of these commands.
			EnableOpticAdjustCommand = new RelayCommand(DoEnableOptic, () => CanNavigate);
			DisableOpticAdjustCommand = new AsyncRelayCommand(DisableOpticAdjustAsync, () => CanNavigate);
			addSubtestCommand = new RelayCommand(AddSubtest, CanAddSubtest);
			removeSubtestCommand = new RelayCommand(RemoveSubtest, CanRemoveSubtest);

			saveTestCommand = new AsyncRelayCommand(SaveTestAsync, () => CanNavigate);
			resetTestSetupCommand = new AsyncRelayCommand(RestTestAsync, () => CanNavigate);
			RunNewTestCommand = new RelayCommand(RunNewTest, CanStartTest);

			// Backward and cancel both store the current selection and stop any optic adjustment.
			NavigateBackward += OnExit;
			NavigateCancel += OnExit;
			LoadLastSetup();
		}

		public ItemSelectViewModel<SubTestParameters> SubTests => subTests;

		public SubTestParameters SelectedSubTest
		{
			get => _selectedSubTest;
			set => SetProperty(ref _selectedSubTest, value);
		}

		private bool IsGenerating { get; set; }

		public string Barcode
		{
			get => _barcode;

			set
			{
				// Stores the raw text in every case; a successful parse with data also copies the
				// serial number and picks a meter whose form label matches.
				if (IXDEVOBarcodeParser.ParseBarcode(value, out var data))
				{
					// A parse that succeeds but yields no data just stores the text.
					if (data is null)
					{
						SetProperty(ref _barcode, value);
						return;
					}
					MeterSerialNumber = data.Serial_Number;
					if (Meters.Any(m => m.LatestVersion.MeterForm.LabelName == data.MeterForm))
					{
						// When several meters share the form label, the first one in list order is
						// picked.
						SelectedMeter = Meters.First(m => m.LatestVersion.MeterForm.LabelName == data.MeterForm);
					}
					else
					{
						// IsGenerating lets only one generate prompt be open at a time; it is
						// cleared on every exit path of the task.
						if (!IsGenerating)
						{
							IsGenerating = true;
							// The dialog result is blocked on with .Result inside this task, so
							// the setter itself returns at once.
							_ = Task.Run(() =>
							{
								if (dialogService.ShowMessage("No matching meter was found. Would you like it to be automatically generated?", "Meter not found", "Yes", "No").Result)
								{
									// GenerateNewMeter returns null when any step failed and was
									// rolled back, and that case is reported as an invalid
									// barcode.
									Meter meter = Dispatcher.UIThread.InvokeAsync(() => GenerateNewMeter(data)).Result;
									if (meter is null)
									{
										dialogService.ShowError("The entered barcode was invalid", "Invalid Barcode").Wait();
										IsGenerating = false;
										return;
									}
									Dispatcher.UIThread.InvokeAsync(() =>
									{
										Meters.Add(meter);
										// Selecting the new meter reloads setups and service types
										// just like a manual pick.
										SelectedMeter = meter;
									}).Wait();
								}
								IsGenerating = false;
							});
						}
					}
				}
				else
				{
					_ = value.Length;
				}
				SetProperty(ref _barcode, value);
			}
		}

		public double TestKt
		{
			get => _testKt;
			set => SetProperty(ref _testKt, value);
		}

		public PhantomLoadSetup PhantomLoadSetup
		{
			get => setupKey;
			set
			{
				// Storing the setup also rebuilds the sub-test editor from it, which discards
				// unsaved edits.
				SetProperty(ref setupKey, value);
				LoadPhantomLoad();
			}
		}

		public Meter SelectedMeter
		{
			get => _selectedMeter;
			// Expects a non-null meter, since value.LatestVersion is read directly and
			// LoadServiceTypes dereferences it as well.
			set
			{
				SetProperty(ref _selectedMeter, value);
				// Order matters: setups are refiltered (selecting the first), then service types
				// reload (selecting the first), then Kt is copied.
				LoadPhantomLoadSetups();
				LoadServiceTypes(_selectedMeter);
				TestKt = value.LatestVersion.Kt;
			}
		}

		public string SelectedServiceType
		{
			get => _selectedServiceType;
			set => SetProperty(ref _selectedServiceType, value);
		}

		public string TestSetupName
		{
			get => _testSetupName;
			set => SetProperty(ref _testSetupName, value);
		}

		public PhantomLoadTestSettings SelectedSetting
		{
			get => _selectedSetting;
			set => SetProperty(ref _selectedSetting, value);
		}


		private SerialServer Ser_Server { get; set; }
		/// <summary>
		/// Ser_Server being non-null means the source link is open and gets reused;
		/// OpticAdjustEnabled tells DisableOpticAdjust whether there is anything to tear down.
		/// </summary>
		private ICommunicationInterface Hardware_Interface { get; set; }
		private IWFGUsageProvider WFG_Provider { get; set; }
		private bool OpticAdjustEnabled { get; set; }

		/// <summary>
		/// Background tasks flip this, so the change notice is marshalled through SafeInvoke; while
		/// false, starting the run, releasing focus and the optic commands are blocked.
		/// </summary>
		private bool CanNavigate
		{
			get => _canNavigate;
			set
			{
				_canNavigate = value;
				ThreadingUtils.SafeInvoke(this, () =>
				{
					RaiseNavigationChange();
				});
			}
		}
		public string MeterSerialNumber
		{
			get => _meterSerialNumber;
			set => SetProperty(ref _meterSerialNumber, value);
		}

		/// <summary>
		/// Meter must be chosen first because it repopulates ServiceTypes and PhantomLoadSetups;
		/// any failure, such as no stored value or a removed meter, is swallowed and keeps whatever
		/// was already selected.
		/// </summary>
		private void LoadLastSetup()
		{
			try
			{
				var setting = LabSetupSetting.Parse(Settings.Default.Last_Lab_Setup);
				SelectedMeter = Meters.First(c => c.Id == setting.Meter);
				SelectedServiceType = ServiceTypes.First(c => c == setting.ServiceType);
				// The stored setup may be filtered out for this meter; if so, the first setup
				// chosen by the refilter stays selected.
				if (PhantomLoadSetups.Any(c => c.Id == setting.TestSetup))
				{
					PhantomLoadSetup = PhantomLoadSetups.FirstOrDefault(c => c.Id == setting.TestSetup);
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Requires a selected meter and setup; their ids and the service type are serialized into
		/// user settings.
		/// </summary>
		private void SaveLastSetup()
		{
			if (SelectedMeter is null || PhantomLoadSetup is null)
			{
				return;
			}
			LabSetupSetting setting = new LabSetupSetting
			{
				Meter = SelectedMeter.Id,
				ServiceType = SelectedServiceType,
				TestSetup = PhantomLoadSetup.Id
			};
			Settings.Default.Last_Lab_Setup = LabSetupSetting.Serilize(setting);
			Settings.Default.Save();
		}


		protected override void RaiseNavigationChange()
		{
			ThreadingUtils.SafeInvoke(this, () =>
			{
				EnableOpticAdjustCommand.NotifyCanExecuteChanged();
				DisableOpticAdjustCommand.NotifyCanExecuteChanged();
				RunNewTestCommand.NotifyCanExecuteChanged();
			});

			base.RaiseNavigationChange();
		}

		public void SaveTest()
		{
			// The name decides the path: keeping a stored setup's name overwrites it, while a name
			// not in the database creates a new setup.
			if (dbCtx.PhantomLoadSetups.Any(c => c.Name == TestSetupName))
			{
				using IDbContextTransaction transaction = dbCtx.Database.BeginTransaction();
				try
				{
					PhantomLoadSetup setupToSaveTo = dbCtx.PhantomLoadSetups.Include(x => x.Tests).First(c => c.Name == TestSetupName);

					if (setupToSaveTo.IsFactory)
					{
						// Factory setups are refused by throwing, which routes into the rollback
						// and the failure message.
						throw new Exception(Strings.Lab_CannotSaveOverDefaultTest);
					}

					// CopyTo saves several times on this tracked entity, and all of it sits inside
					// the transaction, so a rollback undoes every step.
					CopyTo(setupToSaveTo);
					dbCtx.SaveChanges();
					transaction.Commit();
					dialogService.ShowMessage(TestSetupName + " " + Strings.Message_Was_Saved, Strings.Title_Save_Successful);
				}
				catch (Exception e)
				{
					transaction.Rollback();
					dialogService.ShowMessage(Strings.Message_Save_Failed + ": " + e.Message, Strings.Title_Save_Failed);
				}

			}
			else
			{
				using IDbContextTransaction transaction = dbCtx.Database.BeginTransaction();
				try
				{
					PhantomLoadSetup newSetup = new PhantomLoadSetup();
					CopyTo(newSetup, true);
					// Set after CopyTo, because CopyTo copies the name of the currently selected
					// setup.
					newSetup.Name = TestSetupName;

					dbCtx.PhantomLoadSetups.Add(newSetup);
					dbCtx.SaveChanges();

					transaction.Commit();
					// Reloading selects the first setup; the next line then switches the selection
					// and the editor to the new one, in the same call on the UI thread.
					ThreadingUtils.SafeInvoke(this, () =>
					{
						LoadPhantomLoadSetups();
						PhantomLoadSetup = newSetup;
					});
					dialogService.ShowMessage(TestSetupName + " " + Strings.Message_Was_Saved, Strings.Title_Save_Successful);
				}
				catch (Exception e)
				{
					transaction.Rollback();
					dialogService.ShowMessage(Strings.Message_Save_Failed + ": " + e.Message, Strings.Title_Save_Failed);

				}
			}
		}

		public void ResetTest()
		{
			// Rebuilds the editor from the selected setup entity, dropping edits not yet saved.
			LoadPhantomLoad();
		}

		public async Task RestTestAsync()
		{
			// Database work runs off the UI thread.
			await Task.Run(ResetTest);
		}

		public async Task SaveTestAsync()
		{
			await Task.Run(SaveTest);
		}

		private void OnExit(object sender, EventArgs e)
		{
			SaveLastSetup();
			_ = Task.Run(DisableOpticAdjustAsync);
		}


		/// <summary>
		/// Returns at once because all work is on a task: switch box first, then the serial link,
		/// then the waveform. Each failure shows an error, restores CanNavigate and clears
		/// OpticAdjustEnabled.
		/// </summary>
		public void EnableOpticAdjust(PhantomLoadTestSettings setting)
		{
			_ = Task.Run(() =>
			 {
				 // DoEnableOptic sets SelectedSetting before calling, so the check covers callers
				 // that did not.
				 if (SelectedSetting is null || SelectedMeter is null)
				 {
					 return;
				 }

				 CanNavigate = false;
				 OpticAdjustEnabled = true;


				 try
				 {
					 SetupVSW();

				 }
				 catch (Exception)
				 {
					 dialogService.ShowMessage(Strings.Error_Optic_Adjust_VSW, Strings.Title_Optic_Adjust_Error).Wait();
					 CanNavigate = true;
					 OpticAdjustEnabled = false;
					 return;
				 }


				 // Opened only once per enable cycle; DisableOpticAdjust nulls it so the next
				 // enable opens it again.
				 if (Ser_Server is null)
				 {

					 Ser_Server = new SerialServer(Settings.Default.TestBoard_MT_COM, MT707_BAUD_RATE, StopBits.Two, DATA_BITS, System.IO.Ports.Parity.None);
					 try
					 {
						 Ser_Server.StartServer();
					 }
					 catch (Exception)
					 {
						 dialogService.ShowMessage(Strings.Error_Optic_Adjust_Source, Strings.Title_Optic_Adjust_Error).Wait();
						 // Cleared so the next attempt builds a new server.
						 Ser_Server = null;
						 CanNavigate = true;
						 OpticAdjustEnabled = false;
						 return;
					 }

					 Hardware_Interface = new SerialServerCommWrapper(Ser_Server);
					 WFG_Provider = LabProviderFactoryService.GetWFGProvider(Hardware_Interface);
				 }

				 // Voltage and current waveforms are derived from the step settings and the
				 // meter's form label.
				 VoltageCurrentMappingPair pair = LabWFGSetupService.GenerateWavformMappingsFromPLSetting(setting, SelectedMeter.LatestVersion.MeterForm.LabelName);

				 try
				 {
					 WFG_Provider.StartWFG(pair.Voltage, pair.Current, Settings.Default.TestBoard_Freq, Settings.Default.Lab_Stabilization_Time, EnergyMode.Normal);
				 }
				 catch
				 {
					 dialogService.ShowMessage(Strings.Error_Optic_Adjust_Source, Strings.Title_Optic_Adjust_Error).Wait();
					 Ser_Server.StopServer();
					 Ser_Server = null;
					 DisableVSW();
					 CanNavigate = true;
					 OpticAdjustEnabled = false;
					 return;
				 }

				 // OpticAdjustEnabled stays true here so a later disable stops the source.
				 CanNavigate = true;
			 });
		}

		public void DoEnableOptic()
		{
			// Needs a selected row, since its index picks the step to send.
			if (SubTests.Selection is null)
			{
				return;
			}

			PhantomLoadSetup phantom = new PhantomLoadSetup();
			// Builds a throwaway setup from the editor; CopyTo adds rows in list order, so the
			// selected index lines up with the copied test (row index 2 becomes TestIndex 3).
			CopyTo(phantom, true);

			PhantomLoadTestSettings setting = phantom.Tests.ToList()[SubTests.SelectedIndex];
			SelectedSetting = setting;
			EnableOpticAdjust(setting);
		}

		public void DisableOpticAdjust()
		{
			// A no-op unless enable got past all its steps, so exit and run can call it freely.
			if (!OpticAdjustEnabled)
			{
				return;
			}

			CanNavigate = false;

			// Teardown order: stop the waveform, close the link, then set the switch box inactive.
			WFG_Provider.StopWFG();
			Ser_Server.StopServer();
			Ser_Server = null;
			OpticAdjustEnabled = false;
			DisableVSW();
			CanNavigate = true;
		}

		public async Task DisableOpticAdjustAsync()
		{
			await Task.Run(DisableOpticAdjust);
		}

		/// <summary>
		/// Builds and saves a meter from barcode data in one transaction; any throw, such as a
		/// non-numeric Kh or Test_Voltage or a form not present in the defaults table or
		/// MeterForms, rolls everything back and returns null.
		/// </summary>
		private Meter GenerateNewMeter(IXDEVOBarcodeParser.IXDEVOBarcodeData data)
		{
			using IDbContextTransaction transaction = dbCtx.Database.BeginTransaction();
			try
			{
				Meter.Builder bul = new Meter.Builder();
				bul.Id = IDGeneratorService.GenerateID();
				bul.IsEnabled = true;
				// A missing manufacturer is created first so the lookup below always finds one by
				// name.
				if (!dbCtx.ComponentManufacturers.Any(c => c.Name == data.Manufacturer_Name))
				{
					ComponentManufacturer man = new ComponentManufacturer();
					man.Name = data.Manufacturer_Name;
					man.Id = IDGeneratorService.GenerateID();
					_ = dbCtx.ComponentManufacturers.Add(man);
					_ = dbCtx.SaveChanges();
				}

				bul.Manufacturer = dbCtx.ComponentManufacturers.First(c => c.Name == data.Manufacturer_Name);
				bul.Created = DateTime.Now;
				Meter newMeter = bul.Build();
				MeterVersion.Builder meterVersion = newMeter.NewVersion(true);

				// Class is taken from the default test-drive row whose form matches the barcode
				// form string.
				MeterTestDriveData testClassData = LabMeterTestDriveDefaultService.MeterTestDriveData.First(c => c.Meter_Form.ToString() == data.MeterForm);

				meterVersion.Class = testClassData.Class;
				// The barcode's Kh becomes the version's Kt.
				meterVersion.Kt = double.Parse(data.Kh);
				meterVersion.DemandPeriod = TimeSpan.FromSeconds(30);
				meterVersion.Frequency = 60;
				meterVersion.IsTransformerRated = true;
				meterVersion.MeterForm = dbCtx.MeterForms.First(c => c.Id.ToString() == data.MeterForm);
				meterVersion.AccuracyClass = dbCtx.MeterAccuracyClasses.First();
				meterVersion.Standard = StandardsBody.ANSI;
				meterVersion.Voltage = double.Parse(data.Test_Voltage);
				meterVersion.Id = IDGeneratorService.GenerateID();
				meterVersion.CatalogNumber = "";
				meterVersion.Model = "";

				// The meter is saved before its version is built, and the version then gets a
				// second save.
				_ = dbCtx.Meters.Add(newMeter);
				_ = dbCtx.SaveChanges();
				_ = meterVersion.Build();
				_ = dbCtx.SaveChanges();
				transaction.Commit();
				return newMeter;
			}
			catch (Exception)
			{
				transaction.Rollback();
				return null;
			}


		}

		/// <summary>
		/// Throws to EnableOpticAdjust on failure; the port comes from settings and the meter form
		/// and service type are sent after activation.
		/// </summary>
		private void SetupVSW()
		{
			VswControlService.VSWComPort = Settings.Default.TestBoard_VSW_COM;
			VswControlService.SetActive();
			VswControlService.SetMeterform(SelectedMeter.LatestVersion.MeterForm.LabelName, SelectedServiceType);
		}

		private void DisableVSW()
		{
			VswControlService.SetInactive();
		}

		protected override void Passthru_RaiseNavigateBackwards<E>(object obj, E args)
		{
			// Navigation is re-enabled before the event is forwarded to the base class.
			CanNavigate = true;
			base.Passthru_RaiseNavigateBackwards(obj, args);
		}

		protected override bool CanNavigateBackward()
		{
			// Backward and cancel are never offered from this screen.
			return false;
		}

		protected override bool CanNavigateCancel()
		{
			return false;
		}


		public void LoadPhantomLoadSetups()
		{
			// With no meter every setup is listed; otherwise a setup is kept only when its highest
			// test voltage is at most the meter's voltage and its highest current at most the
			// meter's class (for a 240 V, class 20 meter, a setup with a 480 V step is dropped).
			PhantomLoadSetups.Clear();
			IEnumerable<PhantomLoadSetup> setups = dbCtx.PhantomLoadSetups;
			if (!(SelectedMeter is null))
			{
				try
				{
					setups = setups
						.Where(c => c.Tests.Max(i => i.Voltage) <= SelectedMeter.LatestVersion.Voltage)
						.Where(c => c.Tests.Max(d => d.Current) <= SelectedMeter.LatestVersion.Class)
						.ToList();

				}
				catch (Exception)
				{

				}
			}

			PhantomLoadSetups.AddRange(setups);
			if (PhantomLoadSetups.Count > 0)
			{
				// Selecting the first setup also loads its tests into the editor.
				PhantomLoadSetup = PhantomLoadSetups[0];
			}

		}

		public void LoadServiceTypes(Meter toLoadFrom)
		{
			ServiceTypes.Clear();
			// Service types come from default test-drive rows whose form id equals the meter's
			// form id; with none, the earlier selection is left as it was.
			IEnumerable<string> data = LabMeterTestDriveDefaultService.MeterTestDriveData.Where(c => c.Meter_Form == toLoadFrom.LatestVersion.MeterForm.Id).Select(c => c.Service_Type);
			ServiceTypes.AddRange(data);
			if (ServiceTypes.Count > 0)
			{
				SelectedServiceType = ServiceTypes[0];
			}

		}

		public void LoadMeters()
		{
			// Only enabled meters are listed; the list is appended to, never cleared here.
			IQueryable<Meter> meters = dbCtx.Meters.Where(c => c.IsEnabled);

			Meters.AddRange(meters);
			if (Meters.Count > 0)
			{
				SelectedMeter = Meters[0];
			}
		}

		public void StartTest()
		{
		}

		public override async Task RunTestSequence()
		{
			// Optic adjustment is stopped synchronously before the test screen takes focus.
			DisableOpticAdjust();
			LabAutoTestScreenViewModel testVM = GetTestViewModel();
			// Back, Save and Continue and a failed run leave the test screen through its cancel.
			testVM.NavigateCancel += PassthruRaise_RaiseNavigateCancel;
			SetFocus(testVM);
		}

		/// <summary>
		/// Start (state machine): the same inputs go to NewLabAutoTestScreenViewModel, whose
		/// LabMeterTestStateMachine runs the setup and saves the results when it goes idle.
		/// </summary>
		public void RunNewTest()
		{
			DisableOpticAdjust();
			NewLabAutoTestScreenViewModel testVM = vmLocator.ResolveViewModel<NewLabAutoTestScreenViewModel>();
			PhantomLoadSetup onlyValidSettings = new PhantomLoadSetup();
			CopyTo(onlyValidSettings, true);
			(testVM.PhantomLoadSetup, testVM.SelectedMeter, testVM.MeterSerialNumber) = (onlyValidSettings, SelectedMeter, MeterSerialNumber);
			testVM.InitTests();
			testVM.NavigateCancel += PassthruRaise_RaiseNavigateCancel;
			SetFocus(testVM);
		}

		protected override LabAutoTestScreenViewModel GetTestViewModel()
		{
			LabAutoTestScreenViewModel testViewModel = base.GetTestViewModel();
			PhantomLoadSetup onlyValidSettings = new PhantomLoadSetup();
			// With isNew true, CopyTo fills a detached copy without intermediate saves, so the
			// test screen gets the edited steps numbered from 1.
			CopyTo(onlyValidSettings, true);
			testViewModel.PhantomLoadSetup = onlyValidSettings;
			testViewModel.TestKt = TestKt;
			testViewModel.SelectedMeter = SelectedMeter;
			testViewModel.SelectedServiceType = SelectedServiceType;
			testViewModel.MeterSerialNumber = MeterSerialNumber;
			// Called last, after every input on the test screen has been set.
			testViewModel.InitTests();
			return testViewModel;
		}

		protected override bool CanStartTest()
		{
			return CanNavigate;
		}

		protected override bool CanReleaseFocus()
		{
			return CanNavigate;
		}

		protected void CopyFrom(PhantomLoadSetup entity)
		{
			// A null setup leaves the name and editor unchanged.
			if (entity is null)
			{
				return;
			}

			TestSetupName = entity.Name;

			ItemSelectViewModel<SubTestParameters> tests = new ItemSelectViewModel<SubTestParameters>();
			// Rows are built in TestIndex order, which CopyTo later rewrites as 1..n.
			foreach (PhantomLoadTestSettings test in entity.Tests.OrderBy(x => x.TestIndex))
			{
				SubTestParameters subTest = new SubTestParameters(AvalibleEnergyModes);
				subTest.CopyFrom(test);
				tests.Add(subTest);
			}

			// Count and selection changes re-query the add and remove commands.
			((System.ComponentModel.INotifyPropertyChanged)tests).PropertyChanged += (s, e) => RefreshSubtestCommands();
			subTests = tests;
			OnPropertyChanged(nameof(SubTests));
			RefreshSubtestCommands();
		}

		private void RefreshSubtestCommands()
		{
			addSubtestCommand?.NotifyCanExecuteChanged();
			removeSubtestCommand?.NotifyCanExecuteChanged();
		}

		/// <summary>
		/// Replaces the entity's tests with the editor rows, numbered from 1 in list order (three
		/// rows give TestIndex 1, 2, 3).
		/// </summary>
		protected void CopyTo(PhantomLoadSetup entity, bool isNew = false)
		{
			entity.Tests.Clear();
			// For a tracked entity, the removals are saved before new rows are added, and each new
			// row is marked Added explicitly.
			if (!isNew)
			{
				_ = dbCtx.SaveChanges();
			}

			if (isNew)
			{
				entity.Name = PhantomLoadSetup.Name;
				entity.IsEnabled = PhantomLoadSetup.IsEnabled;
			}

			if (!isNew)
			{
				_ = dbCtx.SaveChanges();
			}

			for (int i = 0; i < SubTests.Count; i++)
			{
				PhantomLoadTestSettings test = new PhantomLoadTestSettings();
				test.TestIndex = i + 1;
				SubTests[i].CopyTo(test);
				entity.Tests.Add(test);
				if (!isNew)
				{
					dbCtx.Entry(test).State = EntityState.Added;
				}
			}

			_ = dbCtx.SaveChanges();
		}

		private void LoadPhantomLoad() => CopyFrom(PhantomLoadSetup);

		public bool CanAddSubtest()
		{
			// A new row is allowed while the list holds fewer than 64 rows.
			return SubTests?.Count < MAX_TEST_POINTS;
		}

		private void AddSubtest()
		{
			SubTestParameters parameters = new SubTestParameters(AvalibleEnergyModes);
			// A new row starts as a copy of the last one, or as defaults when the list is empty.
			SubTestParameters last = SubTests.LastOrDefault();
			if (last != null)
				parameters.CopyFrom(last);
			SubTests.Add(parameters);
		}

		private bool CanRemoveSubtest()
		{
			// At least one row always remains, and a row must be selected.
			return SubTests?.Selection != null
				&& SubTests.Count > 1;
		}

		private void RemoveSubtest()
		{
			SubTests.RemoveAt(SubTests.SelectedIndex);
		}

		protected override void Dispose(bool disposing)
		{
			// The last selection is stored before base disposal.
			SaveLastSetup();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Energy modes offered to every sub-test row.
		/// </summary>
		public static EnergyMode[] AvalibleEnergyModes { get; } = new[] { EnergyMode.Normal, EnergyMode.NoLoad, EnergyMode.Creep };
	}
}
