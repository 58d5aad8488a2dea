/*
 * Issues and checks license keys: a key is the encryption of the input with a fixed suffix
 * appended. Verification decrypts the key file's text and compares it with input plus that same
 * suffix.
 */
using System.IO;

namespace Tordenia.Licensing
{
    public class BasicLicenseSystem : ILicenseSystem
    {
        public static readonly string SecretAddon = LicensingSettings.SecretSuffix;

        private ICryptographySystem CryptographySystem { get; set; } = new BasicCryptographySystem();

        public bool VerifyLicense(FileInfo licenseFileInfo, string input)
        {
            bool isVerified = false;

            string encrypted = File.ReadAllText(licenseFileInfo.FullName);
            string reEncrypted = input + SecretAddon;

            string decrypted = CryptographySystem.Decrypt(encrypted);

            // Ordinal, case-sensitive match; any difference fails.
            if (decrypted == reEncrypted)
                isVerified = true;

            return isVerified;
        }

        public string GenerateLicenseKey(string input)
        {
            string totalLicense = input + SecretAddon;

            return CryptographySystem.Encrypt(totalLicense);
        }
    }
}
