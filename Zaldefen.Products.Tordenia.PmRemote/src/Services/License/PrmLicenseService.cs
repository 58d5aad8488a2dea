/*
 * Static front end for license checks and activation. It keeps a cached bitmask, LicenseByteCode,
 * read from the lazily resolved ILicenseProvider by InitLicenseType. All Is* properties and
 * CheckForLicense test bits in that cached mask, so changes made through ActivateLicense appear in
 * them only after InitLicenseType runs again. Activation and deactivation go through
 * HttpTordeniaLicenseHandler before the local provider is updated.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Tordenia.Comm.Http;
using Zaldefen.Common.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.License;

public static class PrmLicenseService
{
    /// <summary>
    /// Bit 0 is set until InitLicenseType replaces the mask.
    /// </summary>
    private static ulong LicenseByteCode { get; set; } = 0b1;

    public const int NUMBER_OF_LICENSE = 4;

    private static ILicenseProvider _licProvider;

    public static IEnumerable<LicenseType> MyAvalibleLicenses
    {
        get
        {
            List<LicenseType> retVal = new List<LicenseType>();
            // Lists every LicenseType that CheckForLicense accepts, so with Admin set this is
            // every value.
            foreach (LicenseType item in Enum.GetValues(typeof(LicenseType)))
            {
                if (CheckForLicense(item)) retVal.Add(item);
            }
            return retVal;
        }
    }

    public static ILicenseProvider LicenseProvider {
        get
        {
            if (_licProvider == null)
            {
                // Resolved once from ResourceLocator and then reused.
                _licProvider = ResourceLocator.StaticResolve<ILicenseProvider>();
            }
            return _licProvider;
        }
    }

    #region Helper Methods



    public static bool IsBasic => CheckForLicense(LicenseType.Basic);

    public static bool IsPremium => CheckForLicense(LicenseType.Premium);

    public static bool IsEnterprise => CheckForLicense(LicenseType.Enterprise);

    public static bool IsAdmin => CheckForLicense(LicenseType.Admin);

    public static bool IsLab => CheckForLicense(LicenseType.Lab);

    public static bool IsField => CheckForLicense(LicenseType.Field);


    #endregion

    #region Methods

    public static void InitLicenseType()
    {
        LicenseByteCode = LicenseProvider.GetLicenseType();
    }

    private static HttpTordeniaLicenseHandler KeyHandler { get; } = new HttpTordeniaLicenseHandler();

    private static void ImportLicense(string licFilePath)
    {
        return;
    }

    private static void ImportLicense()
    {

    }

    private static bool CheckLicenseBit(int index)
    {
        // ORing in the bit leaves the mask unchanged only if the bit was already set. With mask
        // 0b101: index 2 gives 0b101, equal, so true; index 1 gives 0b111, not equal, so false.
        var temp = LicenseByteCode | ((ulong)1 << index);
        return temp != 0 && temp == LicenseByteCode;
    }
    public static bool CheckForLicense(LicenseType index)
    {
        // Admin grants every other type. The check skips Admin itself, which avoids IsAdmin
        // calling back into this method without end.
        if (index != LicenseType.Admin)
        {
            if (IsAdmin) return true;
        }
        return CheckLicenseBit((int)index);
    }

    public static async Task<TordeniaLicenseResponse> ActivateLicense(string key)
    {
        TordeniaLicenseResponse response = new TordeniaLicenseResponse();
        // For a real provider the key goes to the web service, and on success the returned
        // ByteCode text is parsed as an Int64 and used as the LicenseType.
        if (LicenseProvider is not DummyLicenseProvider)
        {
            response = await KeyHandler.RequestActivation(new()
            {
                Key = key
            });

            if (response.RequestSuccess)
            {
                LicenseProvider.ActivateLicense(key, (LicenseType)(Int64.Parse(response.ByteCode)));
            }
        }
        else
        {
            // The dummy provider skips the web call, reports success, and records the key as
            // Basic.
            response.RequestSuccess = true;
            LicenseProvider.ActivateLicense(key, LicenseType.Basic);
        }
        return response;
    }

    public static async Task<TordeniaLicenseResponse> DeactivateLicense(string key)
    {
        try
        {
            var resp = await KeyHandler.RequestDeactivation(new()
            {
                Key = key
            });
            // Local removal runs on the thread pool after the remote request returns. Any
            // exception from either step is wrapped in one with a fixed message.
            await Task.Run(() => {
                _licProvider.DeactivateLicense(key);
            });

            return resp;
        }
        catch (Exception ex)
        {
            throw new Exception("Issues while attempting to deactivate license", ex);
        }


    }

    #endregion

}
