/*
 * Protocol strings shared by the SimpleIpc types: start markers for requests, responses and
 * acknowledgements, header names, and the set of header names treated as reserved.
 */
namespace Zaldefen.Common.Net.SimpleIpc;

internal static class Constants
{
    internal const string REQ_START = "PMXREQ";
    internal const string RSP_START = "PMXRSP";
    internal const string ACK_START = "PMXACK";

    internal const string HDR_CLENGTH = "Content-Length";
    internal const string HDR_TAG = "Tag";
    internal const string HDR_HASH = "Checksum";
    internal const string HDR_BAD_DATA = "Content";
    internal const string HDR_DATETIME = "DateTime";

    internal static IReadOnlyCollection<string> ReservedHeaders = new HashSet<string>
    {
        HDR_CLENGTH, HDR_TAG
    };
}
