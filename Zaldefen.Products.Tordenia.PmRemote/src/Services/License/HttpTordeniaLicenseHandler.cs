/*
 * Asks the licence web service to activate or deactivate a key. The request goes as JSON through
 * HttpComm's POST to the service address in Settings.LicenseServer_Url ("activate" or "deactivate"
 * appended). A successful HTTP answer carries the TordeniaLicenseResponse as JSON; any other
 * answer is a refusal, with the server's text as the message. A service that can't be reached
 * throws, as HttpComm does.
 */
using System.Text.Json;
using System.Threading.Tasks;
using Tordenia.Comm.Http;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.License;

public class TordeniaLicenseRequest
{
    public string Key { get; set; }
}

public class TordeniaLicenseResponse
{
    public bool RequestSuccess { get; set; }

    /// <summary>
    /// The granted LicenseType as an Int64 number text; set only on success.
    /// </summary>
    public string ByteCode { get; set; }

    public string Message { get; set; }
}

public class HttpTordeniaLicenseHandler
{
    private readonly HttpComm comm = new();

    public Task<TordeniaLicenseResponse> RequestActivation(TordeniaLicenseRequest request) => Post("activate", request);

    public Task<TordeniaLicenseResponse> RequestDeactivation(TordeniaLicenseRequest request) => Post("deactivate", request);

    private Task<TordeniaLicenseResponse> Post(string action, TordeniaLicenseRequest request) => Task.Run(() =>
    {
        var resp = comm.SendData(Settings.Default.LicenseServer_Url.TrimEnd('/') + "/" + action, JsonSerializer.Serialize(request));
        if (!resp.SuccessfulResponse)
            return new TordeniaLicenseResponse { RequestSuccess = false, Message = string.IsNullOrWhiteSpace(resp.Content) ? $"Licence server answered {resp.StatusCode}." : resp.Content };
        return JsonSerializer.Deserialize<TordeniaLicenseResponse>(resp.Content);
    });
}
