/*
 * Provider with a fixed set of four license types that never touches disk or the network.
 * PrmLicenseService treats it specially by skipping the web activation call.
 */
using System.Collections.Generic;
using System.Linq;
using Zaldefen.Common.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.License;
public class DummyLicenseProvider : ILicenseProvider
{
    /// <summary>
    /// The getter builds a new list on every access.
    /// </summary>
    public List<LicenseType> DummyLicenses => new(){
        LicenseType.Basic,
        LicenseType.Premium,
        LicenseType.Enterprise,
        LicenseType.Lab
    };
    public void ActivateLicense(string key, LicenseType toActivate)
    {
        DummyLicenses.Add((LicenseType)long.Parse(key));
    }

    public void DeactivateLicense(string toDeactivate)
    {
    }

    public List<LicenseKeyCodePair> GetCodes()
    {
        // Each code is "DUMMY-" followed by the enum name, for example "DUMMY-Basic".
        return DummyLicenses.Select(c => new LicenseKeyCodePair() {LicenseKey = "DUMMY-"+c.ToString(),LicenseType = c }).ToList();
    }

    public ulong GetLicenseType()
    {
        // The same one-bit-per-type mask as BasicLicenseProvider, built over the four fixed types.
        ulong retVal = 0;
        foreach (var item in DummyLicenses)
        {
            retVal |= (ulong)1 << (int)item;
        }
        return retVal;
    }
}
