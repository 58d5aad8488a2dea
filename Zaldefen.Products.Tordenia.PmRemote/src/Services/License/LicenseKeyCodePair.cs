/*
 * Pairs a license key with its type; BasicLicenseProvider stores a list of these as JSON.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services.License;
public class LicenseKeyCodePair
{
    public string LicenseKey { get; set; }

    public LicenseType LicenseType { get; set; }
}
