/*
 * Exercises PlatformWrapper as a scene component against a reset engine. Native requests are
 * checked through EngineHost.AndroidCalls. Device answers arrive by SendMessage and are forwarded
 * to Lua globals of the same name in XLuaManager's LuaEnv. Local features such as QR codes, pay
 * orders, captures and system info are checked by their results. Before adding the component,
 * NewScene resets the engine and sets the platform and a fresh persistent folder, so the chosen
 * platform decides which branch PlatformWrapper takes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelmeLix;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using Xunit;

/// <summary>PlatformWrapper in a scene, as the game and the device's native side use it.</summary>
public class PlatformWrapperTests
{
    /// <summary>
    /// Sets the platform and the persistent path before AddComponent, so the new component sees
    /// them. The Reset call also clears the recorded Android calls and answers from earlier tests.
    /// </summary>
    private static PlatformWrapper NewScene(RuntimePlatform platform)
    {
        EngineHost.Reset();
        Application.platform = platform;
        Application.persistentDataPath = World.Temp();
        return new GameObject("PlatformWrapper").AddComponent<PlatformWrapper>();
    }

    [Fact]
    public void RequestsAndQueriesReachTheCurrentActivityOnAndroidOnly()
    {
        EngineHost.Reset();
        Application.platform = RuntimePlatform.Android;
        // This static call needs no scene object and runs on the platform set just above.
        PlatformWrapper.StaticUmengOnEvent("launch", "first");
        // Native calls target the Unity player's current activity, and both the target and the
        // method name are compared.
        Assert.Equal(("com.unity3d.player.UnityPlayer.currentActivity", "UmengOnEvent"), (EngineHost.AndroidCalls[0].target, EngineHost.AndroidCalls[0].method));

        PlatformWrapper pw = NewScene(RuntimePlatform.Android);
        // AndroidAnswers supplies the return value for the native query named GetChannelName.
        EngineHost.AndroidAnswers["GetChannelName"] = "huawei";
        pw.WeChatLogin("{}");
        pw.Pay("{\"id\":1}");
        pw.UmengBuy("gem", 3, 2.5);
        pw.ShareWebUrl("http://x", "title", "dec", 2);
        pw.ShareTextureBytes(new byte[] { 1, 2 }, 1);
        Assert.Equal("huawei", pw.GetChannelName());
        // Keying by method name works because each method is called once here; a repeated name
        // would make ToDictionary throw.
        var calls = EngineHost.AndroidCalls.ToDictionary(c => c.method, c => c.args);
        Assert.Equal(new object[] { "{}" }, calls["WeChatLogin"]);
        Assert.Equal(new object[] { "{\"id\":1}" }, calls["Pay"]);
        Assert.Equal(new object[] { "gem", 3, 2.5 }, calls["UmengBuy"]);
        Assert.Equal(new object[] { "http://x", "title", "dec", 2 }, calls["ShareWebUrl"]);
        // Arguments are passed on as given, including the byte array and the int that follows it.
        Assert.Equal(new object[] { new byte[] { 1, 2 }, 1 }, calls["ShareTextureBytes"]);
        Assert.Empty(calls["GetChannelName"]);

        // On iPhone nothing is sent natively: the request only logs a message, and queries return
        // null.
        pw = NewScene(RuntimePlatform.IPhonePlayer);
        string logged = null;
        Application.logMessageReceived += (message, stack, type) => logged = message;
        pw.WeChatLogin("{}");
        Assert.Equal("IPhonePlayer has no native call WeChatLogin", logged);
        Assert.Null(pw.GetChannelName());
        Assert.Empty(EngineHost.AndroidCalls);
    }

    [Fact]
    public void AnswersFromTheDeviceCallTheLuaGlobalOfTheSameName()
    {
        PlatformWrapper pw = NewScene(RuntimePlatform.Android);
        GameObject device = GameObject.Find("PlatformWrapper");
        // SendMessage by method name is how the native side delivers answers, and JoinPlayRoom
        // caches the room id.
        device.SendMessage("JoinPlayRoom", "123456");
        Assert.Equal("123456", pw.GetCacheRoomID());

        XLuaManager.Instance.Init();
        LuaEnv lua = XLuaManager.Instance.GetLuaEnv();
        // Each Lua global is named after a device callback and appends what it receives to got, so
        // both order and arguments can be checked.
        lua.DoString(@"
            got = {}
            function PayResultCallBack(json) got[#got + 1] = 'pay:' .. json end
            function OnUploadReccordFileComplete(a, b) got[#got + 1] = 'upload:' .. a .. ',' .. b end
            function OnApplicationPause(paused) got[#got + 1] = 'pause:' .. tostring(paused) end
            function JoinGameGroup(id) got[#got + 1] = 'group:' .. id end");
        device.SendMessage("PayResultCallBack", "{\"ok\":true}");
        pw.OnUploadReccordFileComplete("file.amr", "meta");
        device.SendMessage("OnApplicationPause", true);
        device.SendMessage("JoinGameGroup", "g9");
        // There is no Lua global with this name, and the joined result holds only four entries
        // without any error.
        device.SendMessage("GetVivoToken", "no such global");
        Assert.Equal("pay:{\"ok\":true}|upload:file.amr,meta|pause:true|group:g9", (string)lua.DoString("return table.concat(got, '|')")[0]);
        // JoinGameGroup both reaches Lua and caches the group id.
        Assert.Equal("g9", pw.GetCacheGroupID());
    }

    [Fact]
    public void TokenAnswersAreKeptAndFireTheLoginEvent()
    {
        PlatformWrapper pw = NewScene(RuntimePlatform.Android);
        int fired = 0;
        // The counter records how often the login event fires, once per token answer.
        pw.GetLoginInvoke().AddListener(() => fired++);
        Assert.Null(pw.GetToken());
        // The access_token, openid and refresh_token fields are stored from the JSON, and
        // expires_in arrives as a string.
        pw.GetTokenFromServer("{\"access_token\":\"at1\",\"expires_in\":\"7200\",\"refresh_token\":\"rt1\",\"openid\":\"oid\"}");
        Assert.Equal(("at1", "oid", "rt1", 1), (pw.GetToken(), pw.GetOpenId(), pw.GetRefreshToken(), fired));
        // The refresh answer replaces the token and refresh token and fires the event again, so
        // fired becomes 2.
        pw.RefreshTokenFromServer("{\"access_token\":\"at2\",\"refresh_token\":\"rt2\",\"openid\":\"oid\"}");
        Assert.Equal(("at2", "rt2", 2), (pw.GetToken(), pw.GetRefreshToken(), fired));
        // Handling token answers makes no native login call.
        Assert.DoesNotContain(EngineHost.AndroidCalls, c => c.method.Contains("Login"));
    }

    [Fact]
    public void AQrCodeMadeHereReadsBackFromAnImage()
    {
        PlatformWrapper pw = NewScene(RuntimePlatform.Android);
        // The text, including non-ASCII characters, is encoded into a texture. Wrapping it in a
        // sprite lets GetContentFromQr read it back from an Image.
        Texture2D qr = pw.GenQrTexture("房间 654321");
        var image = new GameObject("qr").AddComponent<Image>();
        image.sprite = Sprite.Create(qr, new Rect(0, 0, qr.width, qr.height), Vector2.zero);
        Assert.Equal("房间 654321", pw.GetContentFromQr(image));

        // An all-white 64x64 image holds no code, so reading it yields null.
        var blank = new Texture2D(64, 64);
        blank.SetPixels32(Enumerable.Repeat(new Color32(255, 255, 255, 255), 64 * 64).ToArray());
        image.sprite = Sprite.Create(blank, new Rect(0, 0, 64, 64), Vector2.zero);
        Assert.Null(pw.GetContentFromQr(image));
    }

    [Fact]
    public void PayOrdersAreKeptAcrossInstances()
    {
        PlatformWrapper pw = NewScene(RuntimePlatform.Android);
        pw.AddPayOrderList("a1", "100");
        pw.AddPayOrderList("a2", "200");
        pw.DeletePlayOrderList("a1");
        // The new instance sees the list without the deleted order, so the orders outlive the
        // destroyed object.
        Object.Destroy(pw.gameObject);

        var again = new GameObject("PlatformWrapper").AddComponent<PlatformWrapper>();
        Assert.Equal(new Dictionary<string, string> { ["a2"] = "200" }, again.GetPayOrderList());
        var seen = new List<string>();
        // PayOrderInit calls the callback once for each kept order, with its key and value.
        again.PayOrderInit((k, v) => seen.Add(k + "=" + v));
        Assert.Equal(new[] { "a2=200" }, seen);
    }

    [Fact]
    public void CapturesEncodePngOfTheCameraOrScreen()
    {
        PlatformWrapper pw = NewScene(RuntimePlatform.Android);
        Camera cam = new GameObject("cam").AddComponent<Camera>();
        // The 40x30 render target fixes the size the decoded PNG must have.
        cam.targetTexture = new RenderTexture(40, 30, 24);
        pw.CaptureCamreaTextureInShare(cam);
        var share = EngineHost.AndroidCalls.Single(c => c.method == "ShareTextureBytes").args;
        var png = new Texture2D(1, 1);
        // LoadImage succeeding on the shared bytes shows they are an encoded image taken from the
        // camera's target.
        Assert.True(png.LoadImage((byte[])share[0]));
        Assert.Equal((40, 30), (png.width, png.height));

        pw.CaptureCamreaTextureInSave(cam);
        // Saving writes the image under the persistent folder and hands the file path to the
        // native album call.
        string path = (string)EngineHost.AndroidCalls.Single(c => c.method == "SaveCameraTextureAlbum").args[0];
        Assert.StartsWith(Application.persistentDataPath, path);
        Assert.True(new Texture2D(1, 1).LoadImage(File.ReadAllBytes(path)));

        pw.CaptureScreenshot();
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Screenshot.png")));
    }

    [Fact]
    public void LocalWorkUsesTheEngineAndLua()
    {
        PlatformWrapper pw = NewScene(RuntimePlatform.Android);
        // The string is split on '!'.
        Assert.Equal(new[] { "a", "b", "c" }, pw.GetStringSplit("a!b!c"));
        XLuaManager.Instance.Init();
        XLuaManager.Instance.SafeDoString("PLAYER_ID = '10086'");
        Assert.Equal("10086", pw.GetUserIdFromLua());
        SystemInfo.batteryLevel = 0.75f;
        Assert.Equal(0.75f, pw.GetBatteryLevel());
        // Despite its name, GetQualitySettings sets the quality level, as the next assert reads
        // back.
        pw.GetQualitySettings(2);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        pw.StartLocationService();
        Assert.Equal(LocationServiceStatus.Running, Input.location.status);
        Input.location.lastData = new LocationInfo { latitude = 29.5f, longitude = 106.5f };
        // The last location data comes back as "latitude,longitude".
        Assert.Equal("29.5,106.5", pw.GetLocationInfo());
    }
}
