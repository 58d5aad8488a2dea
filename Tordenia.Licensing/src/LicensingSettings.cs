/*
 * Stand-in licence secrets. The product's real AES key, IV and licence suffix are not part of this
 * source: each is read from a setting (environment variable TORDENIA_LICENSE_AES_KEY,
 * TORDENIA_LICENSE_AES_IV, TORDENIA_LICENSE_SUFFIX) or falls back to a stand-in value. Licence
 * files made by the original product will not verify with them.
 */
using System;

namespace Tordenia.Licensing
{
    internal static class LicensingSettings
    {
        public static string AesKey => Setting("TORDENIA_LICENSE_AES_KEY", "StandInLicKey-01");

        // Must give at least 16 UTF-8 bytes (only the first 16 are used).
        public static string AesIV => Setting("TORDENIA_LICENSE_AES_IV", "StandInLicIV-001");

        public static string SecretSuffix => Setting("TORDENIA_LICENSE_SUFFIX", "-STANDIN-LICENSE");

        private static string Setting(string name, string standIn) =>
            Environment.GetEnvironmentVariable(name) is { Length: > 0 } value ? value : standIn;
    }
}
