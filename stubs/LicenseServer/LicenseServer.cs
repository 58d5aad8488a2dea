/*
 * Stand-in for the licence web service. It listens on http://127.0.0.1:<port>/license/ and reads
 * each POSTed JSON request ({"Key": ...}) to .../activate or .../deactivate. It grants nothing:
 * every well-formed request is answered 200 with {"RequestSuccess": false, "Message": ...} naming
 * the key and the action; a body that is not such a request gets 400, another path 404.
 */
using System.Net;
using System.Text;
using System.Text.Json;

namespace Stubs.LicenseServer;

public sealed class LicenseServer : IDisposable
{
    private readonly HttpListener listener = new();

    public string Prefix { get; }

    public Action<string> Log { get; set; } = _ => { };

    public LicenseServer(int port)
    {
        Prefix = $"http://127.0.0.1:{port}/license/";
        listener.Prefixes.Add(Prefix);
    }

    public void Start()
    {
        listener.Start();
        _ = Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await listener.GetContextAsync(); }
            catch (Exception) { return; } // stopped
            try { Answer(ctx); }
            catch (Exception x) { Log(x.Message); }
        }
    }

    private void Answer(HttpListenerContext ctx)
    {
        var action = ctx.Request.Url!.AbsolutePath.TrimEnd('/').Split('/').Last();
        string body;
        using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
        int status;
        string answer;
        if (ctx.Request.HttpMethod != "POST" || (action != "activate" && action != "deactivate"))
        {
            (status, answer) = (404, "Unknown licence service request.");
        }
        else if (ReadKey(body) is not { } key)
        {
            (status, answer) = (400, "The request carries no licence key.");
        }
        else
        {
            status = 200;
            answer = JsonSerializer.Serialize(new
            {
                RequestSuccess = false,
                ByteCode = (string?)null,
                Message = $"Licence key '{key}' was not {(action == "activate" ? "activated" : "deactivated")}: the licence server refused it."
            });
            ctx.Response.ContentType = "application/json";
        }
        Log($"{ctx.Request.HttpMethod} {ctx.Request.Url.AbsolutePath} -> {status}");
        var bytes = Encoding.UTF8.GetBytes(answer);
        ctx.Response.StatusCode = status;
        ctx.Response.OutputStream.Write(bytes);
        ctx.Response.Close();
    }

    private static string? ReadKey(string body)
    {
        try
        {
            using var doc = JsonDocument.Parse(body);
            return doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("Key", out var k) && k.ValueKind == JsonValueKind.String
                ? k.GetString() : null;
        }
        catch (JsonException) { return null; }
    }

    public void Dispose() => listener.Close();
}
