// Stand-in for the telemetry server that Telemetry Manager talks to: a plain HTTP server on
// loopback that answers the client's routes from the sample data in data.json. Its version check
// refuses every version, as the real expiry check would refuse an outdated one.
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

JsonObject data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")))!.AsObject();
// The tokens this server issued, with their expiry in Unix seconds.
ConcurrentDictionary<string, long> tokens = new();
string[] systemParts = { "details", "settings", "mobilesettings", "charts" };
string[] writableParts = { "settings", "mobilesettings" };

string Encode(string json) => Base64Url.EncodeToString(Encoding.UTF8.GetBytes(json));

var api = app.MapGroup("/telemetry");

api.MapPost("appversion", (JsonObject body) => new JsonObject { ["version"] = body["version"]?.DeepClone(), ["active"] = false });

api.MapPost("login", (Credentials credentials) =>
{
    JsonNode? user = data["users"]!.AsArray().FirstOrDefault(u =>
        (string?)u!["username"] == credentials.username && (string?)u!["password"] == credentials.password);
    if (user == null)
        return Results.Unauthorized();

    long exp = DateTimeOffset.UtcNow.AddHours(8).ToUnixTimeSeconds();
    JsonObject claims = new() { ["user"] = (int)user["id"]!, ["role"] = (int)user["role"]!["id"]!, ["exp"] = exp, ["i"] = tokens.Count + 1 };
    string token = Encode("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Encode(claims.ToJsonString()) + "." + Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(16));
    tokens[token] = exp;
    return Results.Json(new { jwt = token });
});

var secured = api.MapGroup("").AddEndpointFilter(async (context, next) =>
{
    string header = context.HttpContext.Request.Headers.Authorization.ToString();
    bool issued = header.StartsWith("Bearer ") && tokens.TryGetValue(header.Substring(7), out long exp) && exp > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    return issued ? await next(context) : Results.Unauthorized();
});

secured.MapGet("users/{id:int}", (int id) =>
{
    JsonNode? user = data["users"]!.AsArray().FirstOrDefault(u => (int)u!["id"]! == id);
    if (user == null)
        return Results.NotFound();
    JsonObject shown = user.DeepClone().AsObject();
    shown.Remove("password");
    return Results.Json(shown);
});

secured.MapGet("domains", () => data["domains"]);

secured.MapGet("systems", () => data["systems"]);

secured.MapGet("systems/{id:int}/{part}", (int id, string part) =>
{
    lock (data)
    {
        JsonNode? found = systemParts.Contains(part) ? data[part]![id.ToString()] : null;
        return found == null ? Results.NotFound() : Results.Json(found);
    }
});

secured.MapPut("systems/{id:int}/{part}", (int id, string part, JsonObject body) =>
{
    lock (data)
    {
        if (!writableParts.Contains(part) || data[part]![id.ToString()] == null)
            return Results.NotFound();
        data[part]![id.ToString()] = body;
        return Results.Json(body);
    }
});

app.Run();

record Credentials(string username, string password);
