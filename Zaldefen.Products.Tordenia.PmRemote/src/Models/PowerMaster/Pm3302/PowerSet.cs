/*
 * Which probe pair a hot-screen power pair reads: none, secondary voltage or current, primary
 * voltage or current. The name is sent to the analyzer as text.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

public enum PowerSet
{
    NONE,
    SV,
    SI,
    PV,
    PI
}
