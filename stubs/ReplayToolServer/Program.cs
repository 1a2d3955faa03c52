// Stands in for the program's own server (Provider.url_server, the placeholder https://api.replaytool.example/v1)
// and for its file host (sourceforge.net/projects/wc3symerafiles/files/{Release|Common|Maps}/…): neither can be had.
// It does the work of every endpoint the program calls, from its own data folder:
//   files/Release/<name with a version>   the releases /check/version tells of (a <name>.txt beside one is its changelog)
//   files/Release/App/…                   the program's files that /file/list "App" names (SHA-256)
//   files/{Common|Maps}/<db prefix>/…     the database zips that /file/list <db prefix> names (size)
//   maps/*.w3x|*.w3m                      stored maps; <map>.png is its preview and <map>.json its MapInfo data
//   replays/*.w3g|*.nwg                   stored replays, searched and shown with the EvmeRa library
// The file host's downloads are GET /files/{Release|Common|Maps}/….  Calls may carry the placeholder's /v1 prefix.
// Start: dotnet run --project stubs/ReplayToolServer -- --port 5080 --data ./server-data
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using EvmeRa.Model.Data;

var builder = WebApplication.CreateBuilder(args);
var data = Path.GetFullPath(builder.Configuration["data"] ?? "server-data");
builder.WebHost.UseUrls($"http://127.0.0.1:{builder.Configuration["port"] ?? "5080"}");
builder.WebHost.ConfigureKestrel(o => o.Limits.MaxRequestBodySize = null);
foreach (var dir in new[] { "files/Release/App", "files/Common", "files/Maps", "maps", "replays" })
    Directory.CreateDirectory(Path.Combine(data, dir));

var app = builder.Build();
app.UsePathBase("/v1");
app.UseRouting();

string[] mapExts = { ".w3x", ".w3m" }, replayExts = { ".w3g", ".nwg" };
var hashes = new ConcurrentDictionary<string, (DateTime time, string sha1, string sha256)>();

string Self(HttpRequest r) => $"{r.Scheme}://{r.Host}";
async Task<JsonNode> Body(HttpRequest r) => JsonNode.Parse(await new StreamReader(r.Body).ReadToEndAsync());
string Hex(byte[] b) => Convert.ToHexStringLower(b);
string[] Files(string dir, string[] exts) =>
    Directory.GetFiles(Path.Combine(data, dir)).Where(f => exts.Contains(Path.GetExtension(f).ToLowerInvariant())).ToArray();
(DateTime time, string sha1, string sha256) Hash(string file)
{
    var time = File.GetLastWriteTimeUtc(file);
    if (hashes.TryGetValue(file, out var h) && h.time == time) return h;
    var bytes = File.ReadAllBytes(file);
    return hashes[file] = (time, Hex(SHA1.HashData(bytes)), Hex(SHA256.HashData(bytes)));
}
string Find(string dir, string[] exts, string hash) =>
    Files(dir, exts).FirstOrDefault(f => Hash(f).sha1 == hash.ToLowerInvariant() || Hash(f).sha256 == hash.ToLowerInvariant());
IResult Send(string file, string type = "application/octet-stream") =>
    file == null || !File.Exists(file) ? Results.NotFound() : Results.File(file, type, Path.GetFileName(file));
string Side(string map, string ext) => map == null ? null : Path.ChangeExtension(map, ext);

// --- updates and the file host

app.MapGet("/", () => "ReplayToolServer");

app.MapPost("/check/version", (HttpRequest r) =>
{
    var releases = Directory.GetFiles(Path.Combine(data, "files/Release")).Where(f => Path.GetExtension(f) != ".txt")
        .Select(f => (file: f, ver: Regex.Match(Path.GetFileName(f), @"\d+(\.\d+){1,3}").Value)).Where(x => x.ver != "")
        .OrderByDescending(x => Version.Parse(x.ver)).DistinctBy(x => x.ver).ToList();
    string Log(string f) => File.Exists(Path.ChangeExtension(f, ".txt")) ? File.ReadAllText(Path.ChangeExtension(f, ".txt")) : "";
    return releases.Count == 0 ? Results.NotFound() : Results.Json(new
    {
        version = releases[0].ver,
        link = $"{Self(r)}/files/Release/{Uri.EscapeDataString(Path.GetFileName(releases[0].file))}",
        changelog = releases.ToDictionary(x => x.ver, x => Log(x.file)),
    });
});

app.MapPost("/file/list", async (HttpRequest r) =>
{
    var code = (await Body(r))?["code"]?.ToString();
    var dir = string.IsNullOrWhiteSpace(code) ? null
        : Directory.GetDirectories(Path.Combine(data, "files")).SelectMany(d => Directory.GetDirectories(d, code)).FirstOrDefault();
    return Results.Json(dir == null ? new Dictionary<string, string>() : Directory.GetFiles(dir, "*", SearchOption.AllDirectories).ToDictionary(
        f => Path.GetRelativePath(dir, f).Replace('/', '\\'),
        f => code == "App" ? Hex(SHA256.HashData(File.ReadAllBytes(f))) : new FileInfo(f).Length.ToString()));
});

// {Release|Common|Maps}/<file>: the file itself, or the one in a code's folder below it
app.MapGet("/files/{top}/{**rest}", (string top, string rest) =>
{
    var root = Path.Combine(data, "files", top);
    return Send(new[] { root }.Concat(Directory.Exists(root) ? Directory.GetDirectories(root) : [])
        .Select(d => Path.Combine(d, rest)).FirstOrDefault(File.Exists));
});

// --- map and replay storage

object Stat(string[] files, Func<string, bool> inProc) =>
    new { total = files.Length, in_proc = files.Count(inProc), last_dt = files.Select(File.GetLastWriteTimeUtc).DefaultIfEmpty().Max() };

IResult Check(JsonNode list, string dir, string[] exts) => Results.Json(new
{
    data = (list?.AsArray() ?? new JsonArray()).Select(x => x?["hash"]?.ToString()).Where(h => h != null && Find(dir, exts, h) == null).ToList(),
});

IResult Upload(JsonNode list, string dir, string[] exts, string hashKey, string nameKey, string dataKey)
{
    var stored = new List<string>();
    foreach (var x in list?.AsArray() ?? new JsonArray())
    {
        string hash = x?[hashKey]?.ToString(), name = Path.GetFileName(x?[nameKey]?.ToString() ?? "");
        var bytes = Convert.FromBase64String(x?[dataKey]?.ToString() ?? "");
        if (hash == null || name == "" || (Hex(SHA1.HashData(bytes)) != hash.ToLowerInvariant() && Hex(SHA256.HashData(bytes)) != hash.ToLowerInvariant()))
            continue;
        if (Find(dir, exts, hash) == null)
        {
            var path = Path.Combine(data, dir, name);
            File.WriteAllBytes(File.Exists(path) ? Path.Combine(data, dir, hash.ToLowerInvariant() + "_" + name) : path, bytes);
        }
        stored.Add(hash);
    }
    return Results.Json(stored);
}

app.MapGet("/storage/stat", () => Results.Json(new
{
    map = Stat(Files("maps", mapExts), f => !File.Exists(Side(f, ".json"))),
    replay = Stat(Files("replays", replayExts), f => false),
}));
app.MapPost("/check/map", async (HttpRequest r) => Check((await Body(r))?["data"], "maps", mapExts));
app.MapPost("/upload/map", async (HttpRequest r) => Upload((await Body(r))?["data"], "maps", mapExts, "hash", "name", "data"));
app.MapPost("/check/replay", async (HttpRequest r) => Check((await Body(r))?["files"], "replays", replayExts));
app.MapPost("/upload/replay", async (HttpRequest r) => Upload((await Body(r))?["files"], "replays", replayExts, "name", "file_name", "file"));
app.MapGet("/map/{hash}", (string hash) => Send(Find("maps", mapExts, hash)));
app.MapGet("/replay/{hash}", (string hash) => Send(Find("replays", replayExts, hash)));
app.MapGet("/map/preview/{hash}/{crc}", (string hash) => Send(Side(Find("maps", mapExts, hash), ".png"), "image/png"));
app.MapGet("/map/data/{hash}/{crc}", (string hash) =>
{
    var map = Find("maps", mapExts, hash);
    return !File.Exists(Side(map, ".png")) || !File.Exists(Side(map, ".json")) ? Results.NotFound() : Results.Json(new
    {
        map = Convert.ToBase64String(File.ReadAllBytes(Side(map, ".png"))),
        data = JsonNode.Parse(File.ReadAllText(Side(map, ".json"))),
    });
});

// --- site search over the stored replays: the stand-in is itself the "site" for every site id

bool Match(string file, Replay r, JsonNode p)
{
    string S(string k) => p?[k]?.ToString();
    bool B(string k) => p?[k]?.GetValue<bool>() == true;
    bool Has(string text, string part) => string.IsNullOrWhiteSpace(part) || (text ?? "").Contains(part, StringComparison.OrdinalIgnoreCase);
    var ext = Path.GetExtension(file).ToLowerInvariant();
    var date = Replay.GetCreationDate(file) ?? File.GetLastWriteTimeUtc(file);
    var seconds = r.header.gameLength / 1000;
    var type = r.gameType.ToString() is var g && g[0] == 'v' ? g[1..] + g : g;   // v2 -> 2v2
    var players = r.teams.SelectMany(t => t.players).ToList();
    return (!(B("w3g") || B("nwg")) || (B("w3g") && ext == ".w3g") || (B("nwg") && ext == ".nwg"))
        && (p?["date_from"] == null || date.Date >= p["date_from"].GetValue<DateTime>().Date)
        && (p?["date_to"] == null || date.Date <= p["date_to"].GetValue<DateTime>().Date)
        && (p?["duration_from"] == null || seconds >= (int)p["duration_from"])
        && (p?["duration_to"] == null || (int)p["duration_to"] >= 6000 || seconds <= (int)p["duration_to"])
        && (!B("obs") || players.Any(x => x.IsObs))
        && (!B("red") || r.CheckRedCircle())
        && Has(r.generalInfo.Map, S("map")) && Has(r.generalInfo.CreatorName, S("creator"))
        && (string.IsNullOrWhiteSpace(S("version")) || $"1.{r.header.verNumber}.{r.header.buildNum}".StartsWith(S("version").TrimEnd('*', '.')))
        && (S("game_type") is null or "Unknown" || S("game_type") == type || (S("game_type") == "Other" && type is "Unknown"))
        && Has(string.Join("\n", r.GetChatData().Select(c => c.message)), S("chat_message"))
        && (p?["players"]?.AsArray() ?? new JsonArray()).All(q => players.Any(x => Has(x.Name, q?["name"]?.ToString())
            && Has(x.race?.ToString(), q?["race"]?.ToString()) && (q?["team"]?.ToString() != "Observer" || x.IsObs)));
}

List<string> Found(JsonNode p)
{
    var found = new List<string>();
    foreach (var f in Files("replays", replayExts))
        try { if (Match(f, new Replay(f), p)) found.Add(f); } catch (Exception) { }
    return found;
}

object Item(string name, string page, string download) =>
    new { name, url = page, url_download = download, url_parse = page, url_parse_sub = (string)null };
string Page(HttpRequest r, string file) => $"{Self(r)}/site/replay/{Hash(file).sha1}";
string Download(HttpRequest r, string file) => $"{Self(r)}/replay/{Hash(file).sha1}";

string Card(HttpRequest req, string hash)
{
    var file = Find("replays", replayExts, hash);
    if (file == null) return null;
    var r = new Replay(file);
    string E(object o) => WebUtility.HtmlEncode(o?.ToString());
    string T(long ms) => TimeSpan.FromMilliseconds(ms).ToString(@"h\:mm\:ss");
    var names = r.teams.SelectMany(t => t.players).GroupBy(p => p.ID).ToDictionary(g => g.Key, g => g.First().Name);
    var players = r.teams.SelectMany(t => t.players.Select(p =>
        $"<tr><td>{E(p.Name)}</td><td>{E(p.race)}</td><td>{(t.IsObs ? "Observers" : $"Team {t.team + 1}")}</td><td>{E(t.gameResult)}</td><td>{p.APM:0}</td></tr>"));
    var chat = r.GetChatData().Select(c => $"<li>[{T(c.time)}] {E(names.GetValueOrDefault(c.PlayerID))}: {E(c.message)}</li>");
    return $"""
        <html><body data-hash="{Hash(file).sha1}">
        <h1>{E(Path.GetFileName(file))}</h1>
        <p>Map: {E(r.generalInfo.Map)}<br>Creator: {E(r.generalInfo.CreatorName)}<br>Version: 1.{r.header.verNumber} build {r.header.buildNum}<br>Type: {r.gameType}<br>Length: {T(r.header.gameLength)}</p>
        <table><tr><th>Player</th><th>Race</th><th>Team</th><th>Result</th><th>APM</th></tr>{string.Join("", players)}</table>
        <ul>{string.Join("", chat)}</ul>
        <p><a href="{Download(req, file)}">Download</a></p>
        </body></html>
        """;
}

// hostbots: the replays at once; the other sites: the page to post the search to, then /search/parse of each page
app.MapPost("/search/link", async (HttpRequest r) =>
{
    var body = await Body(r);
    var param = body?["params"]?.ToString() ?? "{}";
    return body?["site"]?.ToString() is "hostbots" or "3"
        ? Results.Json(new { page_current = 1, page_full = 1, replays = Found(JsonNode.Parse(param)).Select(f => Item(Path.GetFileName(f), Page(r, f), Download(r, f))) })
        : Results.Json(new { url = $"{Self(r)}/site/search", body = param });
});

// the "site" pages: a search result page (body: the params JSON with "page", or followed by "&page=N") and a replay's page
app.MapPost("/site/search", async (HttpRequest r) =>
{
    var text = await new StreamReader(r.Body).ReadToEndAsync();
    var m = Regex.Match(text, @"&page=(\d+)$");
    var p = JsonNode.Parse(m.Success ? text[..m.Index] : text);
    int page = m.Success ? int.Parse(m.Groups[1].Value) : (int?)p?["page"] ?? 1, per = 20;
    var found = Found(p);
    var rows = found.Skip((page - 1) * per).Take(per)
        .Select(f => $"<a class=\"replay\" href=\"{Page(r, f)}\" data-download=\"{Download(r, f)}\">{WebUtility.HtmlEncode(Path.GetFileName(f))}</a>");
    return Results.Content($"<html><body><div data-page=\"{page}\" data-pages=\"{Math.Max(1, (found.Count + per - 1) / per)}\"></div>\n{string.Join("\n", rows)}</body></html>", "text/html");
});
app.MapGet("/site/replay/{hash}", (HttpRequest r, string hash) => Card(r, hash) is string html ? Results.Content(html, "text/html") : Results.NotFound());

app.MapPost("/search/parse", async (HttpRequest r) =>
{
    var html = (await Body(r))?["html"]?.ToString() ?? "";
    var pages = Regex.Match(html, "data-page=\"(\\d+)\" data-pages=\"(\\d+)\"");
    return Results.Json(new
    {
        page_current = pages.Success ? int.Parse(pages.Groups[1].Value) : 1,
        page_full = pages.Success ? int.Parse(pages.Groups[2].Value) : 1,
        replays = Regex.Matches(html, "<a class=\"replay\" href=\"([^\"]*)\" data-download=\"([^\"]*)\">([^<]*)</a>")
            .Select(x => Item(WebUtility.HtmlDecode(x.Groups[3].Value), x.Groups[1].Value, x.Groups[2].Value)),
    });
});

app.MapPost("/info/secure", (HttpRequest r) => Results.Json(new { token_url = $"{Self(r)}/", regToken = @"^(\w+)" }));

// hostbots sends {site, url}; the other sites {site, html, html_sub} of the replay pages fetched from the urls
app.MapPost("/info/parse", async (HttpRequest r) =>
{
    var body = await Body(r);
    var cards = new[] { "url", "html", "html_sub" }
        .Select(k => Regex.Match(body?[k]?.ToString() ?? "", @"(?:/site/replay/|data-hash="")([0-9a-fA-F]{40})"))
        .Where(m => m.Success).Select(m => Card(r, m.Groups[1].Value)).Where(c => c != null).ToList();
    return cards.Count == 0 ? Results.NotFound() : Results.Content(string.Join("<hr>", cards), "text/html");
});

app.Run();
