/*
 * Stores activated licenses as an encrypted JSON list under the app data folder. The list is
 * loaded at construction and saved after every activation or deactivation. The encryption password
 * joins a constant with the machine GUID, so reading the file depends on the same machine
 * identifier. GetLicenseType folds the stored types into a bitmask, one bit per LicenseType value.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Tordenia.Comm.Http;
using Zaldefen.Common.Crypto;
using Zaldefen.Common.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.License;

public class BasicLicenseProvider : ILicenseProvider
{
    private const string PASSWORD_SALT = "<PASSWORD_SALT>";
    private const string KEY_FILE_PATH = @"KEY\PrmLic.json";
    public string EncryptionPassword => PASSWORD_SALT + MachineIdentifierService.GetMachineGuid();
    public List<LicenseKeyCodePair> ActiveLicenses { get; set; } = [];

    public BasicLicenseProvider()
    {
        LoadFile();
    }

    private string GetFilePath() => Path.Combine(HiddenFileLocationService.GetAppDataFolder(), KEY_FILE_PATH);

    /// <summary>
    /// When no file exists, ActiveLicenses keeps its previous contents, which is the empty list on
    /// first construction.
    /// </summary>
    private void LoadFile()
    {

        string path = GetFilePath();
        if (File.Exists(path))
        {
            string enc = File.ReadAllText(path);
            string raw = EasyFileEncryption.DecryptString(enc, EncryptionPassword);
            ActiveLicenses = JsonSerializer.Deserialize<List<LicenseKeyCodePair>>(raw);
        }
    }
    private void SaveFile()
    {

        FileInfo info = new FileInfo(GetFilePath());
        // Creates the KEY directory on first save.
        if (!info.Directory.Exists) info.Directory.Create();

        string enc = EasyFileEncryption.EncryptString(JsonSerializer.Serialize(ActiveLicenses), EncryptionPassword);
        File.WriteAllText(info.FullName, enc);
    }

    /// <summary>
    /// Does not check for duplicates, so activating the same key twice stores two entries.
    /// </summary>
    public void ActivateLicense(string key, LicenseType toActivate)
    {
        ActiveLicenses.Add(new () {
            LicenseKey = key,
            LicenseType = toActivate});
        SaveFile();
    }

    public ulong GetLicenseType()
    {
        ulong retVal = 0;
        foreach (var item in ActiveLicenses)
        {
            // Sets bit number LicenseType for each entry; for example, entries of types 0 and 2
            // give 0b101. Repeated types set the same bit again.
            retVal |= (ulong)1 << (int)item.LicenseType;
        }
        return retVal;
    }

    public List<LicenseKeyCodePair> GetCodes()
    {
        // Reloads from disk first, so the returned list reflects the saved file.
        LoadFile();
        return ActiveLicenses;
    }

    public void DeactivateLicense(string toDeactivate)
    {
        // First throws InvalidOperationException when the key is not stored. Only the first
        // matching entry is removed.
        var item = ActiveLicenses.First(c => c.LicenseKey == toDeactivate);
        ActiveLicenses.Remove(item);
        SaveFile();
    }
}
