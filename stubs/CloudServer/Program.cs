// Stands in for the alarm cloud that the app's RestService, WebSocketAsyncClient and push calls talk to: it takes the
// JSON envelope (GET <base>/api?req=<json>, POST form field req to <base>/api and <base>/data, SetAvatar's multipart
// POST), the push form posts (<base>/push/activate|setprefs|setbadge) and the WebSocket (<base>/ws?req=<json>),
// and answers {Status, ErrMsg, ts, Data} from the state in Store. Admin requests: POST <base>/admin/press?device=<id>
// and POST <base>/admin/event?device=<id>&class=<n>&description=<text>, POST <base>/admin/notify?title=<t>&content=<c>&type=<text|url>,
// POST <base>/admin/lock?device=<id> (see the README). WebSocket connections, keep-alives and disconnections are printed.
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace CloudServer;

public static class Cloud
{
    public static void Main(string[] args) => Build(args).Run();

    /// <summary>The data file comes from --data, else CLOUD_DATA, else cloud-data.json beside the server.</summary>
    public static WebApplication Build(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        var store = new Store(app.Configuration["data"] ?? Environment.GetEnvironmentVariable("CLOUD_DATA")
            ?? Path.Combine(app.Environment.ContentRootPath, "cloud-data.json"));
        var api = new Handlers(store);
        app.UseWebSockets();
        app.Map("/ws", c => WebSocket(c, api));
        app.MapPost("/push/{kind}", c => Push(c, api));
        app.MapPost("/admin/{action}", c => Admin(c, api));
        app.MapPost("/maps/api/geocode/json", c => Geocode(c, api));
        app.MapGet("/img/{id:int}", c => Image(c, api));
        app.Map("/{**path}", c => Request(c, api));
        return app;
    }

    /// <summary>The JSON travels in the query (form-decoded once, as a PHP $_GET would) or in the form field req.</summary>
    static string Query(HttpRequest r)
    {
        var q = r.QueryString.Value ?? "";
        int i = q.IndexOf("req=", StringComparison.Ordinal);
        return i < 0 ? null : WebUtility.UrlDecode(q[(i + 4)..]);
    }

    static async Task Request(HttpContext c, Handlers api)
    {
        string json = Query(c.Request);
        byte[] upload = null;
        if (c.Request.HasFormContentType)
        {
            var form = await c.Request.ReadFormAsync();
            json ??= form["req"].FirstOrDefault();
            if (form.Files.Count > 0)
            {
                using var ms = new MemoryStream();
                await form.Files[0].CopyToAsync(ms);
                upload = ms.ToArray();
            }
        }
        if (json == null) { c.Response.StatusCode = 404; return; }
        JsonObject req;
        try { req = JsonNode.Parse(json).AsObject(); }
        catch (JsonException) { await Write(c, new Reply(0x32, null, "invalid JSON")); return; }
        var reply = api.Handle(req, upload, $"{c.Request.Scheme}://{c.Request.Host}");
        if (reply.Image != null)
        {
            c.Response.ContentType = "image/jpeg";
            await c.Response.Body.WriteAsync(reply.Image);
        }
        else await Write(c, reply);
    }

    public static string Json(Reply r) => JsonSerializer.Serialize(new Dictionary<string, object>
    {
        ["Status"] = r.Status, ["ErrMsg"] = r.ErrMsg, ["ts"] = r.Ts ?? Store.Date(DateTime.UtcNow), ["Data"] = r.Data,
    });

    static Task Write(HttpContext c, Reply r)
    {
        c.Response.ContentType = "application/json";
        return c.Response.WriteAsync(Json(r));
    }

    static async Task Push(HttpContext c, Handlers api)
    {
        var form = await c.Request.ReadFormAsync();
        await Write(c, api.Push((string)c.Request.RouteValues["kind"], k => form[k].FirstOrDefault()));
    }

    static async Task Admin(HttpContext c, Handlers api)
    {
        var (reply, sends) = api.Admin((string)c.Request.RouteValues["action"], k => c.Request.Query[k].FirstOrDefault());
        foreach (var (account, message) in sends) await Send(account, message);
        await Write(c, reply);
    }

    /// <summary>Reverse geocoding answers with the address of a panel kept at those coordinates.</summary>
    static Task Geocode(HttpContext c, Handlers api)
    {
        var ll = (c.Request.Query["latlng"].FirstOrDefault() ?? "").Split(',');
        string address = ll.Length == 2 ? api.AddressAt(ll[0], ll[1]) : null;
        c.Response.ContentType = "application/json";
        return c.Response.WriteAsync(JsonSerializer.Serialize(address == null
            ? new { status = "ZERO_RESULTS", results = Array.Empty<object>() }
            : (object)new { status = "OK", results = new[] { new { formatted_address = address } } }));
    }

    static async Task Image(HttpContext c, Handlers api)
    {
        var bytes = api.NotificationImage(int.Parse((string)c.Request.RouteValues["id"]));
        if (bytes == null) { c.Response.StatusCode = 404; return; }
        c.Response.ContentType = "image/png";
        await c.Response.Body.WriteAsync(bytes);
    }

    static readonly List<(int Account, WebSocket Socket)> sockets = new();

    /// <summary>The app opens the socket with WebSocketStart in the query, sends "@" as keep-alive and gets the echo.</summary>
    static async Task WebSocket(HttpContext c, Handlers api)
    {
        JsonObject req = null;
        try { req = JsonNode.Parse(Query(c.Request) ?? "")?.AsObject(); } catch (JsonException) { }
        int? account = req == null ? null : api.SessionAccount(req);
        if (!c.WebSockets.IsWebSocketRequest || account == null) { c.Response.StatusCode = 401; return; }
        var ws = await c.WebSockets.AcceptWebSocketAsync();
        var entry = (account.Value, ws);
        lock (sockets) sockets.Add(entry);
        Console.WriteLine($"[ws] account {account} connected");
        var buffer = new byte[4096];
        try
        {
            while (ws.State == WebSocketState.Open)
            {
                var r = await ws.ReceiveAsync(buffer, CancellationToken.None);
                if (r.MessageType == WebSocketMessageType.Close) { await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None); break; }
                if (Encoding.UTF8.GetString(buffer, 0, r.Count) == "@")
                {
                    Console.WriteLine($"[ws] keep-alive from account {account}");
                    lock (ws) ws.SendAsync(Encoding.UTF8.GetBytes("@"), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
                }
            }
        }
        catch (WebSocketException) { }
        finally { lock (sockets) sockets.Remove(entry); Console.WriteLine($"[ws] account {account} disconnected"); }
    }

    static Task Send(int account, string message)
    {
        List<WebSocket> to;
        lock (sockets) to = sockets.Where(s => s.Account == account).Select(s => s.Socket).ToList();
        foreach (var ws in to)
            lock (ws) ws.SendAsync(Encoding.UTF8.GetBytes(message), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
        return Task.CompletedTask;
    }
}
