/*
 * These tests run the start-up pieces inside a World that serves files from a server folder and
 * owns a persistent folder. The pieces are WWWManager, the MD5 and version checks, ResourceManager
 * through the assets map, XLuaManager and the error log. Url builds an address from the file's
 * MD5, "!", and its name; adding "0" before the "!" spoils the hash, which the tests use to force
 * failures. Bundle writes zip archives that AssetBundle.LoadFromFile then opens, and
 * ComponentTests reuses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using MelmeLix;
using UnityEngine;
using Xunit;

/// <summary>The parts that start-up rests on: downloads, lists, bundles, Lua and the error log.</summary>
public class PatchPartsTests
{
    /// <summary>
    /// For "ui/common.assetbundle" the address ends "Android/ui/&lt;md5&gt;!common.assetbundle"; a
    /// top-level file gets no folder part.
    /// </summary>
    private static string Url(World world, string name)
    {
        string md5 = GameServer.Md5(File.ReadAllBytes(Path.Combine(world.ServerFolder, name)));
        string dir = Path.GetDirectoryName(name);
        return "http://res.example/qcmj/AssetsBundle/Android/" + (dir == "" ? "" : dir + "/") + md5 + "!" + Path.GetFileName(name);
    }

    /// <summary>
    /// Runs up to 3000 frames and fails the test if done never becomes true.
    /// </summary>
    private static void Run(Func<bool> done) { Assert.True(EngineHost.RunUntil(done, 3000, 1)); }

    /// <summary>
    /// Each (entry, text) pair becomes a zip entry holding the text, under folder/AssetBundles.
    /// </summary>
    public static string Bundle(string folder, string name, params (string entry, string text)[] entries)
    {
        string path = Path.Combine(folder, "AssetBundles", name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            foreach (var (entry, text) in entries)
                using (var w = new StreamWriter(zip.CreateEntry(entry).Open())) w.Write(text);
        return path;
    }

    [Fact]
    public void WWWManagerDownloadsSavesLoadsBundlesAndRefusesPathsOutside()
    {
        using (var world = new World())
        {
            string url = Url(world, "version.txt");
            string text = null, missing = "not called";
            // The spoiled address calls back with null rather than throwing, so missing ends null.
            // Run waits for both callbacks.
            WWWManager.Instance.Download(url, w => text = w.text);
            WWWManager.Instance.Download(url.Replace("!", "0!"), w => missing = w?.text);
            Run(() => text != null && missing != "not called");
            Assert.Equal(File.ReadAllText(Path.Combine(world.ServerFolder, "version.txt")), text);
            Assert.Null(missing);

            DownloadStatus? saved = null, outside = null;
            WWWManager.Instance.BackgroupDownload(url, "AssetBundles/sub/v.txt", s => saved = s);
            // A save path climbing out of the folder fails before any frame runs and writes
            // nothing beside the persistent folder. The valid save completes, and GetProcess then
            // reads 0.
            WWWManager.Instance.BackgroupDownload(url, "../outside.txt", s => outside = s);
            Assert.Equal(DownloadStatus.Failed, outside);
            Run(() => saved != null);
            Assert.Equal(DownloadStatus.Done, saved);
            Assert.Equal(text, File.ReadAllText(world.PersistentFile("sub/v.txt")));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(world.Persistent), "outside.txt")));
            Assert.Equal(0f, WWWManager.Instance.GetProcess());

            AssetBundle bundle = null;
            WWWManager.Instance.GetAssetBundle(Url(world, "luascripts.assetbundle"), ab => bundle = ab);
            Run(() => bundle != null);
            Assert.Contains("HotfixMain", bundle.LoadAsset<TextAsset>("HotfixMain.lua.txt").text);
        }
    }

    [Fact]
    public void DownloadMd5FileAnswersNewAndChangedEntriesOnlyOrFailed()
    {
        using (var world = new World(StartHost.ServerBuild))
        {
            // The shipped bundles serve as the local state, and the server holds a newer build.
            World.Copy(Path.Combine(StartHost.StreamingAssets, "AssetBundles"), Path.Combine(world.Persistent, "AssetBundles"));
            string url = Url(world, "MD5File.bytes");
            string name = url.Substring(url.LastIndexOf('/') + 1);
            List<MD5Data> diff = null;
            // The result lists only new and changed entries, each with size 1. WriteLocalMD5File
            // then copies the server list into the persistent folder.
            new DownloadMd5File(url, name, (status, list) => diff = status == DownloadStatus.Done ? list : null);
            Run(() => diff != null);
            Assert.Equal(new[] { "assetsmap.bytes.assetbundle", "ui/common.assetbundle" }, diff.Select(d => d.name).OrderBy(n => n));
            Assert.All(diff, d => Assert.Equal(1, d.size));
            DownloadMd5File.WriteLocalMD5File();
            Assert.Equal(File.ReadAllText(Path.Combine(world.ServerFolder, "MD5File.bytes")), File.ReadAllText(world.PersistentFile("MD5File.bytes")));

            DownloadStatus? failed = null;
            // A failed download answers Failed with a null list.
            new DownloadMd5File(url.Replace("!", "0!"), "x!MD5File.bytes", (status, list) => failed = list == null ? status : (DownloadStatus?)null);
            Run(() => failed != null);
            Assert.Equal(DownloadStatus.Failed, failed);

            // With no local MD5 file, even a good download ends Failed.
            File.Delete(world.PersistentFile("MD5File.bytes"));
            failed = null;
            new DownloadMd5File(url, name, (status, list) => failed = list == null ? status : (DownloadStatus?)null);
            Run(() => failed != null);
            Assert.Equal(DownloadStatus.Failed, failed);
        }
    }

    [Fact]
    public void DownloadVersionFileGivesItsFourAnswers()
    {
        using (var world = new World(StartHost.ServerBuild))
        {
            World.Copy(Path.Combine(StartHost.StreamingAssets, "AssetBundles"), Path.Combine(world.Persistent, "AssetBundles"));
            // The local version is 1.0.1, and its MD5 is that of the persistent version.txt.
            Assert.Equal(GameServer.Md5(File.ReadAllBytes(world.PersistentFile("version.txt"))), DownloadVersionFile.GetLocalVersionMD5());
            Assert.Equal("1.0.1", DownloadVersionFile.GetLocalVersionForApp().version);

            var answers = new List<(VersionResType type, AppVersion version)>();
            // The server's 1.0.2 differs from the local version, so the answer is Different with
            // the server version.
            new DownloadVersionFile(Url(world, "version.txt"), 3, 0.1f, (t, v) => answers.Add((t, v)));
            Run(() => answers.Count == 1);
            Assert.Equal(VersionResType.Different, answers[0].type);
            Assert.Equal("1.0.2", answers[0].version.version);

            // Once that version is written locally, the same download answers DownloadSuccess.
            DownloadVersionFile.WriteLocalVersionFile(answers[0].version);
            new DownloadVersionFile(Url(world, "version.txt"), 3, 0.1f, (t, v) => answers.Add((t, v)));
            Run(() => answers.Count == 2);
            Assert.Equal(VersionResType.DownloadSuccess, answers[1].type);

            // Broken JSON answers Unusual with no version.
            world.EditServer("version.txt", "{ broken");
            new DownloadVersionFile(Url(world, "version.txt"), 3, 0.1f, (t, v) => answers.Add((t, v)));
            Run(() => answers.Count == 3);
            Assert.Equal((VersionResType.Unusual, (AppVersion)null), answers[2]);

            // The request log is cleared first so the count covers only this run. The spoiled
            // address is fetched 3 times, matching the 3 passed in, before DownloadFail.
            lock (GameServer.Requests) GameServer.Requests.Clear();
            new DownloadVersionFile(Url(world, "version.txt").Replace("!", "0!"), 3, 0.1f, (t, v) => answers.Add((t, v)));
            Run(() => answers.Count == 4);
            Assert.Equal((VersionResType.DownloadFail, (AppVersion)null), answers[3]);
            Assert.Equal(3, world.Fetched("version.txt").Length);
        }
    }

    [Fact]
    public void ResourceManagerLoadsThroughTheAssetsMap()
    {
        using (var world = new World())
        {
            // Map lines are CRLF-separated "bundle|path". The "broken" line has no bar, yet the
            // other two still resolve.
            Bundle(world.Persistent, "assetsmap.bytes.assetbundle", ("Assets/Resources/AssetsMap.bytes", "ui/icons.assetbundle|UI/icon.png\r\nui/icons.assetbundle|UI/note.txt\r\nbroken\r\n"));
            Bundle(world.Persistent, "ui/icons.assetbundle", ("Assets/Resources/UI/icon.png", "png"), ("Assets/Resources/UI/note.txt", "hello"));
            var sprite = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
            EngineHost.Assets["Assets/Resources/UI/icon.png"] = sprite;
            ResourceManager rm = ResourceManager.Instance;
            foreach (string name in new[] { "assetsmap.bytes.assetbundle", "ui/icons.assetbundle" })
                rm.AddAssetBundle(AssetBundle.LoadFromFile(AssetBundleUtility.GetPersistentDataPath(name)));
            Assert.Equal("ui/icons.assetbundle", rm.GetAssetBundle("ui/icons.assetbundle").name);

            // Assets are named by their path under Resources. An unmapped path gives null.
            rm.InitAssetsMap();
            Assert.Same(sprite, rm.LoadSprite("UI/icon.png"));
            Assert.Equal("hello", ((TextAsset)rm.LoadAsset("UI/note.txt")).text);
            Assert.Null(rm.LoadAsset("UI/unknown.txt"));
            Assert.Single(rm.LoadAssetWithSubAssets("UI/note.txt"));
            UnityEngine.Object loaded = null;
            bool called = false;
            new GameObject("runner").AddComponent<Coroutine_Runner>().StartCoroutine(rm.LoadAssetAsync("UI/note.txt", o => { loaded = o; called = true; }));
            Run(() => called);
            Assert.IsType<TextAsset>(loaded);

            // Deleting the bundle removes it from lookup, and assets mapped to it then load as
            // null.
            rm.DeleteAssetBundle("ui/icons.assetbundle");
            Assert.Null(rm.GetAssetBundle("ui/icons.assetbundle"));
            Assert.Null(rm.LoadAsset("UI/note.txt"));
        }
    }

    [Fact]
    public void XLuaManagerLoadsScriptsFromTheLuaBundleAndRunsHotfixMain()
    {
        using (var world = new World())
        {
            string path = Path.Combine(StartHost.StreamingAssets, "AssetBundles", "luascripts.assetbundle");
            ResourceManager.Instance.AddAssetBundle(AssetBundle.LoadFromFile(path));
            XLuaManager xlua = XLuaManager.Instance;
            // After Init the configuration globals are set. CustomLoader returns null for a module
            // the bundle lacks.
            xlua.Init();
            Assert.Equal("game.example", World.Lua("GAME_SERVER_URI"));
            Assert.Equal("waiwang", World.Lua("USE_SERVER"));
            Assert.Equal(true, World.Lua("ENABLE_PATH and BY_PATCH_ENTER and GAME_ENABLE_UI_LAYER_MANAGER"));
            Assert.Equal(8L, World.Lua("LOCAL_VERSION"));
            Assert.Contains("function HotfixMain.Start()", xlua.GetLuaScriptContent("XLua.HotfixMain"));
            string missing = "XLua.Missing";
            Assert.Null(xlua.CustomLoader(ref missing));

            // StartHotfix and StopHotfix flip HotfixMain.running. ReloadScript runs the module
            // again and the field set earlier is gone.
            xlua.StartHotfix();
            Assert.Equal(true, World.Lua("HotfixMain.running"));
            xlua.StopHotfix();
            Assert.Equal(false, World.Lua("HotfixMain.running"));
            xlua.SafeDoString("HotfixMain.mark = 1");
            xlua.ReloadScript("XLua.HotfixMain");
            Assert.Null(World.Lua("HotfixMain.mark"));

            XLua.LuaEnv before = xlua.GetLuaEnv();
            // Restart builds a new LuaEnv with the globals set again but no HotfixMain until
            // StartHotfix(true).
            xlua.Restart();
            Assert.NotSame(before, xlua.GetLuaEnv());
            Assert.Null(World.Lua("HotfixMain"));
            Assert.Equal("game.example", World.Lua("GAME_SERVER_URI"));
            xlua.StartHotfix(true);
            Assert.Equal(true, World.Lua("HotfixMain.running"));
        }
    }

    private class Thrower : MonoBehaviour
    {
        void Update() { throw new InvalidOperationException("broken update"); }
    }

    [Fact]
    public void ErrorsAssertsAndExceptionsReachTheErrorLogOnceWhenRepeated()
    {
        using (var world = new World())
        {
            CSharpErrUploader.GetInstance();
            // The same error logged twice is recorded once, and plain info is not recorded. The
            // assert is recorded.
            for (int i = 0; i < 2; i++) Debug.LogError("bad thing");
            Debug.Log("just info");
            Debug.Assert(false, "checked");
            Run(() => world.Errors.Length == 2);
            // Update throws every frame, but the exception is recorded once; the 20 extra frames
            // confirm no more arrive.
            new GameObject("thrower").AddComponent<Thrower>();
            Run(() => world.Errors.Length == 3);
            EngineHost.RunUntil(() => false, 20, 1);

            string[] errors = world.Errors;
            Assert.Equal(3, errors.Length);
            Assert.Single(errors, e => e.StartsWith("Error: bad thing\nstack trace:"));
            Assert.Single(errors, e => e.StartsWith("Assert: checked"));
            Assert.Single(errors, e => e.StartsWith("Exception: InvalidOperationException: broken update"));

            // PLAYER_ID is set in Lua, and the uploaded Lua error is prefixed with it: "[Player_ID
            // = 42]  lua broke".
            XLuaManager.Instance.Init();
            XLuaManager.Instance.SafeDoString("PLAYER_ID = 42");
            ErrUploader.GetInstance().UploadErrMsg("lua broke");
            Run(() => world.Errors.Length == 4);
            Assert.Equal("[Player_ID = 42]  lua broke", world.Errors[3]);
        }
    }
}
