/*
 * The licence kinds. Each value is a bit number in the mask a licence provider returns; Admin
 * grants all the others.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services.License;

public enum LicenseType
{
    Basic,
    Premium,
    Enterprise,
    Admin,
    Lab,
    Field
}
