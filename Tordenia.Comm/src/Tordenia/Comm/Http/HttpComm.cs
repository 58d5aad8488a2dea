using System.Net.Http;
using System.Text;

namespace Tordenia.Comm.Http;

public class HttpComm
{
    public HttpCommResponse SendData(string _url, string _data)
    {
        using var client = new HttpClient();
        var dataContent = new StringContent(_data, Encoding.UTF8);
        var response = client.PostAsync(_url, dataContent).Result;

        return AdaptResponse(response);
    }

    private HttpCommResponse AdaptResponse(HttpResponseMessage toAdapt)
    {
        return new HttpCommResponse
        {
            Content = toAdapt.Content.ReadAsStringAsync().Result,
            StatusCode = (int)toAdapt.StatusCode,
            SuccessfulResponse = toAdapt.IsSuccessStatusCode
        };   
    }
}

public class HttpCommResponse
{
    public string Content { get; init; }
    public int StatusCode { get; init; }
    public bool SuccessfulResponse { get; init; }
}
