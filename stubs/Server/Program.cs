// Stand-in for the game's servers: the version service, the patch file host and the error log,
// in one small program on 127.0.0.1 that accepts requests for any host name (clients reach it
// through the standard proxy setting). It serves one folder: version.txt, the files of a build,
// and server.json with url, minimumVer and permissionsVer.
//   dotnet run --project stubs/Server -- FOLDER [http://127.0.0.1:PORT]
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class GameServer
{
    /// <summary>Every message the error log received, oldest first.</summary>
    public static readonly List<string> Errors = new List<string>();
    /// <summary>The path of every request, oldest first.</summary>
    public static readonly List<string> Requests = new List<string>();

    public static void Main(string[] args)
    {
        WebApplication app = Build(args[0], args.Length > 1 ? args[1] : "http://127.0.0.1:8980");
        app.Run();
    }

    public static WebApplication Build(string folder, string url)
    {
        WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls(url);
        builder.Logging.ClearProviders();
        WebApplication app = builder.Build();
        app.Use((context, next) => { lock (Requests) Requests.Add(context.Request.Path.Value); return next(context); });
        app.MapPost("/{**path}", (HttpRequest request) => Version(folder, request));
        app.MapGet("/{**path}", (HttpRequest request) => Get(folder, request));
        return app;
    }

    public static string Md5(byte[] data)
    {
        return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
    }

    private static async Task<IResult> Version(string folder, HttpRequest request)
    {
        if (!request.Path.Value.EndsWith("php.action")) return Results.NotFound();
        JsonElement command = await JsonSerializer.DeserializeAsync<JsonElement>(request.Body);
        if (command.GetProperty("cmd").GetString() != "version") return Results.BadRequest();
        JsonElement config = JsonSerializer.Deserialize<JsonElement>(File.ReadAllText(Path.Combine(folder, "server.json")));
        return Results.Json(new Dictionary<string, object>
        {
            ["ok"] = true,
            ["version"] = Md5(File.ReadAllBytes(Path.Combine(folder, "version.txt"))) + "!version.txt",
            ["url"] = config.GetProperty("url").GetString(),
            ["minimumVer"] = config.GetProperty("minimumVer").GetInt32(),
            ["permissionsVer"] = config.GetProperty("permissionsVer").GetInt32(),
        });
    }

    private static IResult Get(string folder, HttpRequest request)
    {
        string path = request.Path.Value;
        if (path.EndsWith("/error"))
        {
            string err = request.Query["err"];
            lock (Errors) Errors.Add(err);
            Console.WriteLine("error log: " + err);
            return Results.Ok();
        }
        const string root = "/qcmj/AssetsBundle/";
        int start = path.IndexOf(root, StringComparison.Ordinal);
        if (start < 0) return Results.NotFound();
        string rest = path.Substring(start + root.Length);
        rest = rest.Substring(rest.IndexOf('/') + 1);
        int bang = rest.LastIndexOf('!');
        int slash = rest.LastIndexOf('/');
        if (bang <= slash) return Results.NotFound();
        string md5 = rest.Substring(slash + 1, bang - slash - 1);
        string name = rest.Substring(0, slash + 1) + rest.Substring(bang + 1);
        string file = Path.GetFullPath(Path.Combine(folder, name));
        if (!file.StartsWith(Path.GetFullPath(folder)) || !File.Exists(file)) return Results.NotFound();
        byte[] data = File.ReadAllBytes(file);
        return Md5(data) == md5 ? Results.Bytes(data) : Results.NotFound();
    }
}
