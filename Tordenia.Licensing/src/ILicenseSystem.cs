/*
 * Contract for issuing license keys and checking key files against input.
 */
namespace Tordenia.Licensing
{
    public interface ILicenseSystem
    {
        bool VerifyLicense(System.IO.FileInfo licenseFileInfo, string input);
        string GenerateLicenseKey(string input);
    }
}
