/*
 * Shared test harness. World gives each test a fresh persistent folder, a local ASP.NET Core
 * server hosting a copy of a build with a default server.json, and the game's statics reset as in
 * a new process; Dispose stops the server and deletes both folders. The server logs requests and
 * errors into static lists on GameServer, which are read under lock, and the engine state is
 * static too, so the assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using MelmeLix;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine, a temporary persistent folder, and a server stand-in serving a copy of a build.</summary>
public sealed class World : IDisposable
{
    /// <summary>
    /// Both folders exist once the fields are initialized, so the constructor can copy into
    /// ServerFolder straight away.
    /// </summary>
    public readonly string Persistent = Temp();
    public readonly string ServerFolder = Temp();
    private WebApplication server;

    public World(string build = null)
    {
        // With no build given, the server serves the packaged AssetBundles, the same files the
        // client ships with.
        Copy(build ?? Path.Combine(StartHost.StreamingAssets, "AssetBundles"), ServerFolder);
        // A default server.json is written only when the copied build has none.
        if (!File.Exists(Path.Combine(ServerFolder, "server.json")))
            File.WriteAllText(Path.Combine(ServerFolder, "server.json"), "{\"url\":\"http://res.example\",\"minimumVer\":0,\"permissionsVer\":-1}");
        // The static logs are cleared before the server starts, so earlier tests' requests never
        // show up in Fetched.
        lock (GameServer.Requests) GameServer.Requests.Clear();
        lock (GameServer.Errors) GameServer.Errors.Clear();
        StartServer();
        NewProcess();
    }

    public static string Temp()
    {
        // A GUID in "N" format gives every call its own folder.
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static void Copy(string from, string to)
    {
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            // The relative path keeps subfolders such as ui/ in the copy.
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }

    /// <summary>The game's statics as a new process has them, and the engine reset.</summary>
    public void NewProcess()
    {
        // Resets the game's static flags that a new process starts with.
        GameConfig.IsPlayedSplash = false;
        GameConfig.isopenVideo = false;
        EngineHost.Reset();
        Application.persistentDataPath = Persistent;
        Application.platform = RuntimePlatform.Android;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public void StartServer()
    {
        // Port 0 lets the OS pick a free port, and the real address is read from server.Urls
        // below.
        server = GameServer.Build(ServerFolder, "http://127.0.0.1:0");
        server.StartAsync().Wait();
        // All HttpClient traffic is sent through this server as a proxy, so requests for the
        // game's hosts reach it.
        HttpClient.DefaultProxy = new WebProxy(server.Urls.First());
    }

    public void StopServer()
    {
        server?.StopAsync().Wait();
        server = null;
        // The proxy is pointed at loopback port 1, where no server is started here, so requests
        // fail as if no server were reachable.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:1");
    }

    /// <summary>Starts the game as the example does and runs it until it stops.</summary>
    public void RunGame()
    {
        NewProcess();
        StartHost.Start(Persistent);
        Assert.True(StartHost.RunUntilStopped(3000, 1), "the game did not stop");
    }

    public string[] Fetched(string part)
    {
        // Matches any logged request that contains the text, such as ".assetbundle" or
        // "php.action".
        lock (GameServer.Requests) return GameServer.Requests.Where(r => r.Contains(part)).ToArray();
    }

    public string[] Errors { get { lock (GameServer.Errors) return GameServer.Errors.ToArray(); } }

    public string PersistentFile(string name) { return Path.Combine(Persistent, "AssetBundles", name); }

    public void EditServer(string file, string text) { File.WriteAllText(Path.Combine(ServerFolder, file), text); }

    public static object Lua(string expression)
    {
        return XLuaManager.Instance.GetLuaEnv().DoString("return " + expression)[0];
    }

    public void Dispose()
    {
        StopServer();
        EngineHost.Reset();
        // An IOException while deleting is swallowed, so files still in use do not fail the test.
        try { Directory.Delete(Persistent, true); Directory.Delete(ServerFolder, true); } catch (IOException) { }
    }
}
