/*
 * Drives the game's start-up from end to end. Each test builds a World, which is a temporary
 * persistent folder plus a local HTTP server serving a copy of a build, and may edit the server's
 * files. It then runs the start sequence through StartHost until it stops and checks files on
 * disk, the requests the server logged, the notice text and Lua globals. The outcome depends on
 * what the server holds: the packaged build means local extraction only, while
 * StartHost.ServerBuild means a patch download. All tests share process-wide statics, so they rely
 * on the serial execution set in TestKit.
 */
using System.IO;
using System.Linq;
using MelmeLix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Start-up and hot update, run as the example runs it, against the server stand-in.</summary>
public class PatchTests
{
    [Fact]
    public void FirstRunWithTheSameBuildExtractsLoadsAndStartsLua()
    {
        using (var world = new World())
        {
            // The permissionsVer value of 20 written here comes back as the Lua global
            // PERMISSION_VERSION, which is asserted below.
            world.EditServer("server.json", "{\"url\":\"http://res.example\",\"minimumVer\":0,\"permissionsVer\":20}");
            world.RunGame();

            Assert.True(StartHost.LoadSceneReached);
            // The server holds the same build as the client here, so these files come from
            // extraction into AssetBundles under the persistent folder, and no bundle is requested
            // from the server.
            foreach (string name in new[] { "MD5File.bytes", "version.txt", "luascripts.assetbundle", "ui/patch.assetbundle", "ui/uinoticetip.assetbundle", "assetsmap.bytes.assetbundle" })
                Assert.True(File.Exists(world.PersistentFile(name)), name);
            Assert.Empty(world.Fetched("qcmj/AssetsBundle"));
            Assert.NotNull(ResourceManager.Instance.GetAssetBundle("assetsmap.bytes.assetbundle"));
            Assert.IsType<TextAsset>(ResourceManager.Instance.LoadAsset("LuaScripts/XLua/HotfixMain.lua.txt"));
            // World.Lua evaluates "return <expression>" in the shared LuaEnv, so these asserts
            // read globals set by the Lua code that start-up ran.
            Assert.Equal(true, World.Lua("HotfixMain.running"));
            Assert.Equal("1.0.1", World.Lua("CUR_APP_VERSION"));
            Assert.Equal(20L, World.Lua("PERMISSION_VERSION"));
            // This global is nil for the packaged build but true for the server build, as checked
            // in the update test.
            Assert.Null(World.Lua("CLOSE_WECHATPAY"));
            Assert.Empty(world.Errors);
        }
    }

    [Fact]
    public void UpdateFetchesOnlyTheChangedAndNewFilesThenALaterRunFetchesNothing()
    {
        // Serving ServerBuild gives the server an MD5 list that differs from the packaged one, so
        // start-up takes the download path.
        using (var world = new World(StartHost.ServerBuild))
        {
            world.EditServer("server.json", "{\"url\":\"http://res.example\",\"minimumVer\":0,\"permissionsVer\":3}");
            world.NewProcess();
            StartHost.Start(world.Persistent);
            // The bar and percent text are captured while the Patch UI exists, so their final
            // values can still be checked after the run stops.
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("Patch(Clone)") != null));
            Slider bar = GameObject.Find("Patch(Clone)/LoadingBar").GetComponent<Slider>();
            Text percent = GameObject.Find("Patch(Clone)/LoadingPercent").GetComponent<Text>();
            Assert.True(StartHost.RunUntilStopped(3000, 1));

            Assert.True(StartHost.LoadSceneReached);
            // Each fetched path is cut after "Android/" (8 characters), leaving the requested path
            // relative to the platform folder, for example "ui/<md5>!common.assetbundle".
            string[] files = world.Fetched("qcmj/AssetsBundle").Select(p => p.Substring(p.IndexOf("Android/") + 8)).ToArray();
            string[] md5 = File.ReadAllLines(Path.Combine(world.ServerFolder, "MD5File.bytes"));
            // Entry returns the second '|'-separated field of the MD5 line for a name, which is
            // the value the game places before "!" in the request path.
            string Entry(string name) => md5.First(l => l.StartsWith(name + "|")).Split('|')[1];
            // Exactly four requests are made: the version file, the MD5 list, then only the two
            // bundles whose entries changed or are new, in that order.
            Assert.Equal(4, files.Length);
            Assert.EndsWith("!version.txt", files[0]);
            Assert.EndsWith("!MD5File.bytes", files[1]);
            Assert.Equal(Entry("assetsmap.bytes.assetbundle") + "!assetsmap.bytes.assetbundle", files[2]);
            Assert.Equal("ui/" + Entry("ui/common.assetbundle") + "!common.assetbundle", files[3]);
            Assert.Equal(File.ReadAllBytes(Path.Combine(world.ServerFolder, "version.txt")), File.ReadAllBytes(world.PersistentFile("version.txt")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(world.ServerFolder, "MD5File.bytes")), File.ReadAllBytes(world.PersistentFile("MD5File.bytes")));
            // Only one MD5File.bytes exists in the persistent AssetBundles folder, so the
            // downloaded list replaced the old one instead of sitting next to it.
            Assert.Single(Directory.GetFiles(Path.Combine(world.Persistent, "AssetBundles")), f => f.EndsWith("MD5File.bytes"));
            Assert.Equal(1f, bar.value);
            Assert.Equal("100%", percent.text);
            Assert.Equal("Welcome to the new build", ((TextAsset)ResourceManager.Instance.LoadAsset("UI/Common/tips.txt")).text);
            Assert.Equal("1.0.2", World.Lua("CUR_APP_VERSION"));
            Assert.Equal(true, World.Lua("CLOSE_WECHATPAY"));

            // Clearing the request log under its lock lets the second run's Fetched calls see only
            // that run's requests.
            lock (GameServer.Requests) GameServer.Requests.Clear();
            string extracted = null;
            world.NewProcess();
            StartHost.Start(world.Persistent);
            // The handler keeps the last log message that starts with the extraction prefix, so a
            // null value after the run shows that the second start did not extract again.
            Application.logMessageReceived += (message, stack, type) => extracted = message.StartsWith("正在解包") ? message : extracted;
            Assert.True(StartHost.RunUntilStopped(3000, 1));
            Assert.True(StartHost.LoadSceneReached);
            Assert.Empty(world.Fetched("qcmj/AssetsBundle"));
            // One php.action request is still made at start-up, even though no bundle is fetched.
            Assert.Single(world.Fetched("php.action"));
            Assert.Null(extracted);
        }
    }

    [Fact]
    public void NoNetworkOrNoServerShowsTheNoticeAndItsButtonsRetryOrQuit()
    {
        using (var world = new World())
        {
            world.NewProcess();
            StartHost.Start(world.Persistent);
            Application.internetReachability = NetworkReachability.NotReachable;
            Assert.True(StartHost.RunUntilStopped(3000, 1));
            Assert.Equal("获取版本文件失败，请检查网络后重试~", StartHost.NoticeText("Content"));
            Assert.Equal("取消", StartHost.NoticeText("LeftBtn/Text"));
            Assert.Empty(world.Fetched("php.action"));

            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            // The network is back but the server is stopped, so the proxy points at a closed port
            // and the retry fails with the same notice.
            world.StopServer();
            StartHost.Click("RightBtn");
            // The right button closes the notice at once, before the retry runs.
            Assert.Null(StartHost.ShownNotice);
            Assert.True(StartHost.RunUntilStopped(3000, 1));
            Assert.Equal("获取版本文件失败，请检查网络后重试~", StartHost.NoticeText("Content"));

            world.StartServer();
            StartHost.Click("RightBtn");
            Assert.True(StartHost.RunUntilStopped(3000, 1));
            Assert.True(StartHost.LoadSceneReached);

            // A fresh process with no network reaches the notice again, and this time the left
            // button requests quit instead of a retry.
            world.NewProcess();
            StartHost.Start(world.Persistent);
            Application.internetReachability = NetworkReachability.NotReachable;
            Assert.True(StartHost.RunUntilStopped(3000, 1));
            StartHost.Click("LeftBtn");
            Assert.True(EngineHost.QuitRequested);
        }
    }

    [Fact]
    public void AVersionAboveTheClientAsksForTheNewApp()
    {
        using (var world = new World())
        {
            // A minimumVer above the client's version brings up the new-app notice, whose right
            // button opens the download URL, and the load scene is never reached.
            world.EditServer("server.json", "{\"url\":\"http://res.example\",\"minimumVer\":9,\"permissionsVer\":-1}");
            world.RunGame();
            Assert.StartsWith("您的游戏版本过低", StartHost.NoticeText("Content"));
            StartHost.Click("RightBtn");
            Assert.Equal(new[] { "http://download.example/joinroom/" }, EngineHost.OpenedUrls);
            Assert.False(StartHost.LoadSceneReached);
        }
    }

    [Fact]
    public void AVersionFileThatDoesNotParseShowsTheUnusualNotice()
    {
        using (var world = new World())
        {
            // An unparsable version file gives a different notice from the one shown for no
            // network.
            world.EditServer("version.txt", "<html>not a version</html>");
            world.RunGame();
            Assert.Equal("获取版本文件异常，请检查网络后重试~", StartHost.NoticeText("Content"));
        }
    }

    [Fact]
    public void OffWifiTheSizeIsAskedBeforeTheDownload()
    {
        using (var world = new World(StartHost.ServerBuild))
        {
            world.NewProcess();
            StartHost.Start(world.Persistent);
            // On a carrier data network the game asks before downloading, and no bundle is
            // requested until the right button is clicked.
            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            Assert.True(StartHost.RunUntilStopped(3000, 1));
            Assert.StartsWith("本次更新文件约为2KB,", StartHost.NoticeText("Content"));
            Assert.Empty(world.Fetched(".assetbundle"));
            StartHost.Click("RightBtn");
            Assert.True(StartHost.RunUntilStopped(3000, 1));
            Assert.True(StartHost.LoadSceneReached);
            Assert.True(File.Exists(world.PersistentFile("ui/common.assetbundle")));
        }
    }

    [Fact]
    public void ABundleThatDoesNotLoadShowsTheNoticeAndItsRetryLoadsAgain()
    {
        using (var world = new World())
        {
            // The first run extracts the bundles. The second run finds the corrupted map bundle on
            // disk and fails to load it.
            world.RunGame();
            byte[] bundle = File.ReadAllBytes(world.PersistentFile("assetsmap.bytes.assetbundle"));
            File.WriteAllText(world.PersistentFile("assetsmap.bytes.assetbundle"), "broken");
            world.RunGame();
            Assert.Equal("加载资源文件失败，请重试~", StartHost.NoticeText("Content"));
            // Restoring the original bytes before clicking retry lets the reload succeed.
            File.WriteAllBytes(world.PersistentFile("assetsmap.bytes.assetbundle"), bundle);
            StartHost.Click("RightBtn");
            Assert.True(StartHost.RunUntilStopped(3000, 1));
            Assert.True(StartHost.LoadSceneReached);
        }
    }

    [Fact]
    public void AChangedFileTheServerLacksIsTriedThreeTimes()
    {
        using (var world = new World(StartHost.ServerBuild))
        {
            // The server lacks a changed bundle, so its download fails. The request count shows
            // three attempts before the patch-failure notice appears.
            File.Delete(Path.Combine(world.ServerFolder, "ui/common.assetbundle"));
            world.RunGame();
            Assert.Equal("获取补丁文件失败，请检查网络后重试~", StartHost.NoticeText("Content"));
            Assert.Equal(3, world.Fetched("common.assetbundle").Length);
        }
    }
}
