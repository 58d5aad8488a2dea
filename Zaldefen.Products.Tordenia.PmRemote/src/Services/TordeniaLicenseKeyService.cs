/*
 * Issues and checks license keys tied to the serial number read from SerialNumber.txt. Generating
 * asks the user for a .txt path and writes the key there. Verifying checks PrmLicense.txt against
 * the serial.
 */
using System.IO;

using Tordenia.Licensing;

using Zaldefen.Products.Tordenia.PmRemote.Services.Data;

namespace Zaldefen.Products.Tordenia.PmRemote.Services;

public static class TordeniaLicenseKeyService
{
	public const string SERIAL_NUMBER_PATH = "SerialNumber.txt";
	public static void GenerateLicense()
	{
		var serial = File.ReadAllText(PowerMasterFileSystemService.GetFile(SERIAL_NUMBER_PATH).FullName);
		// Blocks on the file picker's task through .Result until a path is chosen.
		File.WriteAllText(FileSelectionService.GetFilePath("txt", new() { "txt" }, null).Result, LicenseSystem.GenerateLicenseKey(serial));
	}

	public static bool VerifyLicense()
	{
		var path = PowerMasterFileSystemService.GetFile("PrmLicense.txt");
		var serial = File.ReadAllText(PowerMasterFileSystemService.GetFile(SERIAL_NUMBER_PATH).FullName);

		return LicenseSystem.VerifyLicense(path, serial);
	}

	private static ILicenseSystem LicenseSystem { get; set; } = new BasicLicenseSystem();
}
