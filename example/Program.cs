// The host's part of the start, as Unity plays it: sets the device, builds the start scene,
// registers the prefabs that Patch loads, answers scene loads and runs frames until the game
// reaches LoadScene (or shows a notice, or quits).
//   dotnet run --project example -- [PERSISTENT_FOLDER]
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public static class StartHost
{
    /// <summary>
    /// The folder beside the built program; Start points Application.streamingAssetsPath here, so
    /// GetStreamingAssetsDataPath resolves under it.
    /// </summary>
    public static string StreamingAssets { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
    /// <summary>The newer build that the server stand-in serves in the README's run.</summary>
    public static string ServerBuild { get { return Path.Combine(AppContext.BaseDirectory, "server"); } }
    /// <summary>
    /// Set only by the sceneLoaded handler when LoadScene loads, and cleared by Start; it is one of
    /// RunUntilStopped's stop conditions and decides Main's exit code.
    /// </summary>
    public static bool LoadSceneReached { get; private set; }

    /// <summary>A new engine, the device set, the prefabs registered and the start scene built.</summary>
    public static void Start(string persistentDataPath)
    {
        EngineHost.Reset();
        LoadSceneReached = false;
        // On Android, PlatformWrapper's native calls go on to the Java player class instead of
        // logging and returning null.
        Application.platform = RuntimePlatform.Android;
        Application.persistentDataPath = persistentDataPath;
        Application.streamingAssetsPath = StreamingAssets;
        // This reachability makes both GameUtility.NetAvailable and GameUtility.IsWifi true.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // The screen size also sets the canvas size in BuildStartScene.
        Screen.width = 720;
        Screen.height = 1280;
        // Registered before the start scene is built, so the asset paths already exist when Patch
        // runs.
        RegisterPrefabs();
        // The handler stays for the whole run: loading CustomSplash moves on to Start, loading
        // Start rebuilds its objects through BuildStartScene, and loading LoadScene sets the flag
        // that ends the run.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("scene loaded: " + scene.name);
            if (scene.name == "CustomSplash") SceneManager.LoadScene("Start");
            else if (scene.name == "Start") BuildStartScene();
            else if (scene.name == "LoadScene") LoadSceneReached = true;
        };
        // The first start scene is built here directly; the handler covers the later loads.
        BuildStartScene();
    }

    private static void RegisterPrefabs()
    {
        GameObject patch = EngineHost.NewPrefab("Patch");
        EngineHost.NewChild(patch, "LoadingBar", typeof(Slider));
        EngineHost.NewChild(patch, "LoadingPercent", typeof(Text));
        EngineHost.NewChild(patch, "LoadingDesc", typeof(Text));
        // Registered under its full asset path, with named children holding the listed components.
        EngineHost.Assets["Assets/Resources/UI/Patch/Patch.prefab"] = patch;

        GameObject notice = EngineHost.NewPrefab("UINoticeTip", typeof(UINoticeTip));
        EngineHost.NewChild(notice, "Title", typeof(Text));
        EngineHost.NewChild(notice, "Content", typeof(Text));
        // Each button gets a child named Text, which NoticeText reads through the paths
        // LeftBtn/Text and RightBtn/Text.
        EngineHost.NewChild(EngineHost.NewChild(notice, "LeftBtn", typeof(Image), typeof(Button)), "Text", typeof(Text));
        EngineHost.NewChild(EngineHost.NewChild(notice, "RightBtn", typeof(Image), typeof(Button)), "Text", typeof(Text));
        EngineHost.Assets["Assets/Resources/UI/UINoticeTip/UINoticeTip.prefab"] = notice;
    }

    private static void BuildStartScene()
    {
        var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        var video = new GameObject("RawImage", typeof(RectTransform));
        video.SetActive(false);
        // Passing false keeps the local layout instead of the world position.
        video.transform.SetParent(canvas.transform, false);
        video.AddComponent<RawImage>();
        video.AddComponent<AudioSource>();
        video.AddComponent<VideoPlayer>().frameCount = 5;
        // Patch goes on the canvas, and PlatformWrapper goes on an object of that name, whose
        // Awake sets the static instance.
        canvas.AddComponent<Patch>();
        new GameObject("PlatformWrapper").AddComponent<PlatformWrapper>();
    }

    /// <summary>The notice tip when Patch shows it, else null.</summary>
    public static UINoticeTip ShownNotice
    {
        // Unity names an instantiated copy after its prefab with (Clone) appended, so this finds a
        // notice made from the registered prefab; null when there is none.
        get { GameObject go = GameObject.Find("UINoticeTip(Clone)"); return go != null ? go.GetComponent<UINoticeTip>() : null; }
    }

    public static string NoticeText(string child)
    {
        // Needs a shown notice: with none, ShownNotice is null and this throws.
        return ShownNotice.transform.Find(child).GetComponent<Text>().text;
    }

    public static void Click(string button)
    {
        // Invokes the button's listeners directly, with no pointer event.
        ShownNotice.transform.Find(button).GetComponent<Button>().onClick.Invoke();
    }

    public static bool RunUntilStopped(int maxFrames = 20000, int sleepMs = 2)
    {
        // Stops at whichever comes first: LoadScene loaded, a notice shown or a quit requested.
        // maxFrames and sleepMs are passed on to EngineHost.RunUntil.
        return EngineHost.RunUntil(() => LoadSceneReached || ShownNotice != null || EngineHost.QuitRequested, maxFrames, sleepMs);
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        // Without an argument, each run gets a new folder named game- plus the 32 hex digits of
        // the Guid's N format, so it starts with no persistent data.
        string persistent = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(persistent);
        Console.WriteLine("persistent data: " + persistent);
        StartHost.Start(persistent);
        StartHost.RunUntilStopped();
        // A notice takes precedence over the other outcomes and exits with 1 after printing its
        // title, its content and both button labels.
        if (StartHost.ShownNotice != null)
        {
            Console.WriteLine("notice: " + StartHost.NoticeText("Title") + " - " + StartHost.NoticeText("Content")
                + " [" + StartHost.NoticeText("LeftBtn/Text") + "] [" + StartHost.NoticeText("RightBtn/Text") + "]");
            return 1;
        }
        Console.WriteLine(StartHost.LoadSceneReached ? "reached LoadScene" : "stopped before LoadScene");
        // The exit code is 0 only when LoadScene loaded; a quit or reaching the frame limit gives
        // 1.
        return StartHost.LoadSceneReached ? 0 : 1;
    }
}
