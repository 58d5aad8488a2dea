/*
 * Extends the load box client with admin calls: writing device details, uploading firmware and
 * FPGA images, checking an image bank, and reading, writing or resetting the Wfg calibration
 * table.
 */
using System.IO;

using ObveDex.Products.LoadBox;
using ObveDex.Products.LoadBox.Model;
using ObveDex.Products.LoadBox.Model.Wfg.Calibration;



namespace Tordenia.Products.LoadBox
{
	public interface ILoadBoxAdminClient : ILoadBoxClient
	{
		void SetDeviceInfo(IDeviceDetails nfo);

		bool UploadDeviceFirmware(FileInfo binFile);

		IFpgaImageList GetFpgaImageTables();

		bool ValidateFpgaImageData(int bankIdx);

		void UploadFpgaImage(IFpgaImageHeader metadata, FileInfo imgFile);

		IWfgCalibrationTable GetWfgCalibration();

		void SetWfgCalibration(IWfgCalibrationTable calibration);

		void ResetWFGCalibration();

	}
}
