/*
 * Keeps the activated licence keys: adds and removes keys, lists them, and folds their types into
 * a bitmask (bit n set for LicenseType n) that PrmLicenseService checks.
 */
using System.Collections.Generic;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.License;

public interface ILicenseProvider
{
    void ActivateLicense(string key, LicenseType toActivate);

    void DeactivateLicense(string toDeactivate);

    List<LicenseKeyCodePair> GetCodes();

    ulong GetLicenseType();
}
