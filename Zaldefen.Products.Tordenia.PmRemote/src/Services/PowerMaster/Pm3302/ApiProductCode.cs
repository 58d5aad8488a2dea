/*
 * The product code an analyzer announces with its API version; None when no analyzer is attached.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

public enum ApiProductCode
{
    None,
    AnalyzerGen1
}
