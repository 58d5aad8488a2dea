/*
 * Shows a customer-load meter test using the shared meter-report base. The constructor sets the
 * voltage and current channel labels for the three phases, and LoadTestData fills the master
 * record, basic and power data before it stores the test. Two DEBUG-only helpers read harmonic or
 * waveform data from a fixed file under the user's Documents folder, when that file exists, and
 * set Harmonics or Waveforms.
 */
using System;
using System.Diagnostics;
using System.IO;
using Zaldefen.Avalonia;
using Zaldefen.Avalonia.Design;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Model;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;
public class CustomerLoadMeterTestViewModel : MeterTestReportViewModel
{
	/// <summary>
	/// Set only at the end of LoadTestData, so if a loader throws it still holds the previously
	/// loaded test.
	/// </summary>
	protected CustomerLoadTest customerLoadTest;

	public CustomerLoadMeterTestViewModel()
	{
		base.MeterVoltageLabels.Phase1 = PhaseDesignator.SVa;
		base.MeterVoltageLabels.Phase2 = PhaseDesignator.SVb;
		base.MeterVoltageLabels.Phase3 = PhaseDesignator.SVc;
		base.MeterCurrentLabels.Phase1 = PhaseDesignator.SIa;
		base.MeterCurrentLabels.Phase2 = PhaseDesignator.SIb;
		base.MeterCurrentLabels.Phase3 = PhaseDesignator.SIc;
		if (this.IsDesignMode())
		{
			LoadDummyHarmonicData();
			LoadDummyWaveformData();
		}
	}

	public void LoadTestData(CustomerLoadTest test)
	{
		LoadMasterTestRecord(test.MasterTestRecord);
		LoadBasicTestData(test);
		LoadPowerData(test);
		customerLoadTest = test;
	}

	/// <summary>
	/// Calls to this method are compiled away unless DEBUG is defined, and it does nothing when the
	/// file is absent.
	/// </summary>
	[Conditional("DEBUG")]
	private void LoadDummyHarmonicData()
	{
		FileInfo fileInfo = new FileInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PRM Testing", "2023-05-24 09-22-54.harmonic"));
		if (fileInfo.Exists)
		{
			HarmonicDataReader harmonicDataReader = new HarmonicDataReader();
			MeterTestHarmoincViewModel meterTestHarmoincViewModel = new MeterTestHarmoincViewModel();
			// Disposing the reader closes the file stream once the data has been parsed.
			using (BinaryReader input = new BinaryReader(fileInfo.OpenRead()))
			{
				IHarmonicDataSource data = harmonicDataReader.ReadHarmonicData(input);
				meterTestHarmoincViewModel.LoadData(data);
				Harmonics = meterTestHarmoincViewModel;
			}
		}
	}

	/// <summary>
	/// Follows the same pattern as LoadDummyHarmonicData, but for waveform data; it too is compiled
	/// away outside DEBUG.
	/// </summary>
	[Conditional("DEBUG")]
	private void LoadDummyWaveformData()
	{
		FileInfo fileInfo = new FileInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PRM Testing", "2023-05-24 09-22-54.waveform"));
		if (fileInfo.Exists)
		{
			WaveformDataReader waveformDataReader = new WaveformDataReader();
			MeterTestWaveformViewModel meterTestWaveformViewModel = new MeterTestWaveformViewModel();
			using (BinaryReader input = new BinaryReader(fileInfo.OpenRead()))
			{
				IWaveformDataSource data = waveformDataReader.ReadWaveformData(input);
				meterTestWaveformViewModel.LoadData(data);
				Waveforms = meterTestWaveformViewModel;
			}
		}
	}
}
