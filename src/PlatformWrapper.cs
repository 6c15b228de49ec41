/*
 * Connects the game's Lua code with the device's native side through one component. Outgoing calls
 * go through CallNative or QueryNative, which on Android fetch the Unity player's current activity
 * and call its Java method of the same name; on other platforms they log and do nothing or return
 * the default value. Incoming native messages arrive at public methods by name, and CallLua
 * forwards each to a Lua global function of the same name when the Lua environment and that
 * function exist. The class also holds login details, cached room and group IDs and a pay-order
 * map kept in PlayerPrefs, and makes QR codes and camera images.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using MelmeLix;
using XLua;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

/// <summary>
/// The bridge to the device's native side (login, payment, sharing and analytics SDKs). It sits on
/// the object "PlatformWrapper" in the start scene, so that native code can answer it by name.
/// </summary>
[LuaCallCSharp]
public class PlatformWrapper : MonoBehaviour
{
    /// <summary>
    /// Both statics are set in Awake to the same component; they stay null until it runs, and a
    /// later instance replaces them.
    /// </summary>
    public static PlatformWrapper ins;
    public static PlatformWrapper Instance;

    public string payKey;

    /// <summary>
    /// PlayerPrefs key under which the order map is stored as JSON.
    /// </summary>
    private const string PayOrderPrefsKey = "PayOrderList";
    /// <summary>
    /// Width and height in pixels requested from the QR writer.
    /// </summary>
    private const int QrSize = 256;

    /// <summary>
    /// Null until the first token message, so the token getters return null until then.
    /// </summary>
    private LoginInfo loginInfo;
    /// <summary>
    /// One shared event, fired after every parse of login info.
    /// </summary>
    private UnityEvent loginInvoke = new UnityEvent();
    private string cacheRoomID;
    private string cacheGroupID;
    /// <summary>
    /// Filled lazily from PlayerPrefs by GetPayOrderList; stays null until first used.
    /// </summary>
    private Dictionary<string, string> payOrderList;

    [Serializable]
    private class PayOrders
    {
        public List<string> keys = new List<string>();
        public List<string> values = new List<string>();
    }

    void Awake()
    {
        ins = this;
        Instance = this;
    }

    /// <summary>
    /// The Android activity that answers native calls; other platforms have no such call.
    /// </summary>
    private static AndroidJavaObject CurrentActivity(string method)
    {
        // Off Android the null return makes CallNative skip the call and QueryNative return the
        // default.
        if (Application.platform != RuntimePlatform.Android)
        {
            Debug.Log(Application.platform + " has no native call " + method);
            return null;
        }
        // The using block disposes only the class handle; the activity object it returns is handed
        // back.
        using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return player.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    private static void CallNative(string method, params object[] args)
    {
        // The activity is fetched again on every call; nothing is cached.
        AndroidJavaObject activity = CurrentActivity(method);
        if (activity != null)
        {
            activity.Call(method, args);
        }
    }

    private static T QueryNative<T>(string method)
    {
        AndroidJavaObject activity = CurrentActivity(method);
        // Off Android, string queries return null and bool queries false.
        return activity != null ? activity.Call<T>(method) : default(T);
    }

    /// <summary>
    /// Hands a native answer to the Lua global function of the same name, when there is one.
    /// </summary>
    private static void CallLua(string function, params object[] args)
    {
        // With no Lua environment the message is dropped.
        LuaEnv luaEnv = XLuaManager.Instance.GetLuaEnv();
        if (luaEnv == null)
        {
            return;
        }
        // A missing global gives null and the message is dropped with no log.
        LuaFunction luaFunction = luaEnv.Global.Get<LuaFunction>(function);
        if (luaFunction != null)
        {
            // Native arguments reach the Lua function in the same order.
            luaFunction.Call(args);
        }
    }

    /// <summary>
    /// Static, so code without the component can send events; the instance method below only
    /// forwards here.
    /// </summary>
    public static void StaticUmengOnEvent(string key, string message)
    {
        CallNative("UmengOnEvent", key, message);
    }

    public void UmengOnEvent(string key, string message)
    {
        StaticUmengOnEvent(key, message);
    }

    #region 请求原生
    public void ShowUnityAds()
    {
        // Like every request in this region, it passes its arguments unchanged and in order to the
        // Java method of the same name, and gets nothing back from the call.
        CallNative("ShowUnityAds");
    }

    public void WeChatLogin(string json)
    {
        CallNative("WeChatLogin", json);
    }

    public void ShareRoom(string roomshareJson, string inviteJsonData)
    {
        CallNative("ShareRoom", roomshareJson, inviteJsonData);
    }

    public void OnPurchaseSucc(string appPayID, string currencyAmount, string currencyType)
    {
        CallNative("OnPurchaseSucc", appPayID, currencyAmount, currencyType);
    }

    public void Pay(string messageJson)
    {
        CallNative("Pay", messageJson);
    }

    public void AliPay(string json)
    {
        CallNative("AliPay", json);
    }

    public void ShareGame(int platform_code)
    {
        // The int goes over as a Java int argument.
        CallNative("ShareGame", platform_code);
    }

    public void IapProcess(string roleid, string guid, string pid)
    {
        CallNative("IapProcess", roleid, guid, pid);
    }

    public void AppPay(string json)
    {
        CallNative("AppPay", json);
    }

    public void InitApplePurchasingPay()
    {
        CallNative("InitApplePurchasingPay");
    }

    public void SendServerApplePayData()
    {
        CallNative("SendServerApplePayData");
    }

    public void CloseAppleUserDefaults(string json)
    {
        CallNative("CloseAppleUserDefaults", json);
    }

    public void GetAppleUserDefaults()
    {
        CallNative("GetAppleUserDefaults");
    }

    public void CloseUserDefaultsPaymentData()
    {
        CallNative("CloseUserDefaultsPaymentData");
    }

    public void ShareGameScreen(string title, int mode)
    {
        CallNative("ShareGameScreen", title, mode);
    }

    public void Test_SELF()
    {
        CallNative("Test_SELF");
    }

    public void SaveCameraTextureAlbum(string path, string luaCallBackName)
    {
        // CaptureCamreaTextureInSave calls this with the saved file path and an empty callback
        // name.
        CallNative("SaveCameraTextureAlbum", path, luaCallBackName);
    }

    public void ShareTextureBytes(byte[] textureData, int share_type)
    {
        // The PNG bytes go over as one array argument; CaptureCamreaTextureInShare passes share
        // type 0.
        CallNative("ShareTextureBytes", textureData, share_type);
    }

    public void ShareWebUrl(string url, string title, string dec, int type)
    {
        CallNative("ShareWebUrl", url, title, dec, type);
    }

    public void UploadPlayerZzImag(string rolename, byte[] imgByte)
    {
        // The role name comes first and the image bytes second, matching the Java parameter order.
        CallNative("UploadPlayerZzImag", rolename, imgByte);
    }

    public void SelectLocalImage(int source)
    {
        CallNative("SelectLocalImage", source);
    }

    public void CopyToClipBoard(string str, int platform_code)
    {
        CallNative("CopyToClipBoard", str, platform_code);
    }

    public void UmengOnEventObject(string key, string message)
    {
        CallNative("UmengOnEventObject", key, message);
    }

    public void UmengSetFirstLaunchEvent(string message)
    {
        CallNative("UmengSetFirstLaunchEvent", message);
    }

    public void UmengStartLevel(string level)
    {
        CallNative("UmengStartLevel", level);
    }

    public void UmengFailLevel(string level)
    {
        CallNative("UmengFailLevel", level);
    }

    public void UmengFinishLevel(string level)
    {
        CallNative("UmengFinishLevel", level);
    }

    /// <summary>
    /// Item name, int count and double price go over as Java string, int and double.
    /// </summary>
    public void UmengBuy(string item, int amount, double price)
    {
        CallNative("UmengBuy", item, amount, price);
    }

    /// <summary>
    /// Two doubles and an int, in that order.
    /// </summary>
    public void UmengPay(double amount, double coin, int source)
    {
        CallNative("UmengPay", amount, coin, source);
    }

    public void UmengUse(string item, int amount, double price)
    {
        CallNative("UmengUse", item, amount, price);
    }

    public void UmengBonus(double coin, int source)
    {
        CallNative("UmengBonus", coin, source);
    }

    public void VivoLogin(string message)
    {
        CallNative("VivoLogin", message);
    }

    public void VivoPay(string message)
    {
        CallNative("VivoPay", message);
    }

    public void ExitVivoLogin()
    {
        CallNative("ExitVivoLogin");
    }

    public void UpLoadVivoUserInfo(string message, string server_id, string role_id)
    {
        // Three strings in order: the message, the server id, then the role id.
        CallNative("UpLoadVivoUserInfo", message, server_id, role_id);
    }

    public void OppoLogin(string message)
    {
        CallNative("OppoLogin", message);
    }

    public void OppoPay(string message)
    {
        CallNative("OppoPay", message);
    }

    public void ExitOppoLogin()
    {
        CallNative("ExitOppoLogin");
    }

    public void OPPOisLoadGameName()
    {
        CallNative("OPPOisLoadGameName");
    }

    public void GetCertificationInfo()
    {
        CallNative("GetCertificationInfo");
    }

    public void HuaweiLogin(string message)
    {
        CallNative("HuaweiLogin", message);
    }

    public void HuaweiPay(string message)
    {
        CallNative("HuaweiPay", message);
    }

    public void YinLinaAliPay(string message)
    {
        CallNative("YinLinaAliPay", message);
    }

    public void YinLianWeChatPay(string message)
    {
        CallNative("YinLianWeChatPay", message);
    }

    public void IsPlatform()
    {
        CallNative("IsPlatform");
    }

    public void YSDKQQLogin(string message)
    {
        CallNative("YSDKQQLogin", message);
    }

    public void YSDKWeChatLogin(string message)
    {
        CallNative("YSDKWeChatLogin", message);
    }

    public void YSDKPay(string message)
    {
        CallNative("YSDKPay", message);
    }

    public void YSDKlogout()
    {
        CallNative("YSDKlogout");
    }

    public void SendYSDKPayData(string jsonData)
    {
        CallNative("SendYSDKPayData", jsonData);
    }

    public void YSDKGameStart()
    {
        CallNative("YSDKGameStart");
    }

    public void YSDKGameEnd()
    {
        CallNative("YSDKGameEnd");
    }

    public void XiaoMiLogin()
    {
        CallNative("XiaoMiLogin");
    }

    public void XiaoMiPay(string message)
    {
        CallNative("XiaoMiPay", message);
    }

    public void PlayPangolinAD(string objectName, string methodName, string json)
    {
        // The object and method names go over as plain strings next to the JSON.
        CallNative("PlayPangolinAD", objectName, methodName, json);
    }

    public void GetAppleLogin()
    {
        CallNative("GetAppleLogin");
    }

    public void GetAccountLogin()
    {
        CallNative("GetAccountLogin");
    }

    public void GetAndroidYoujiuLogin()
    {
        CallNative("GetAndroidYoujiuLogin");
    }

    public void GetAndroidYoujiuPay(string message)
    {
        CallNative("GetAndroidYoujiuPay", message);
    }

    public void GetAndroidYoujiuUserCenter()
    {
        CallNative("GetAndroidYoujiuUserCenter");
    }

    public void GetAndroidYoujiuCreateRole(string message, string gameRoleId)
    {
        // The message comes before the role id.
        CallNative("GetAndroidYoujiuCreateRole", message, gameRoleId);
    }

    public void GetAndroidYoujiuEnterGame()
    {
        CallNative("GetAndroidYoujiuEnterGame");
    }

    #endregion

    #region 查询原生
    public string GetChannelName()
    {
        // Like every query in this region, it calls the Java method synchronously and returns its
        // value, or the default off Android.
        return QueryNative<string>("GetChannelName");
    }

    public string GetAppleIDFA()
    {
        return QueryNative<string>("GetAppleIDFA");
    }

    public bool IsLocalApplePayData()
    {
        // Off Android this is false, so no local payment data is reported there.
        return QueryNative<bool>("IsLocalApplePayData");
    }

    public string IsLocalApplePayPayment()
    {
        return QueryNative<string>("IsLocalApplePayPayment");
    }

    public string GetYinLianVersion()
    {
        return QueryNative<string>("GetYinLianVersion");
    }

    public string GetQQPlatformAppVersion()
    {
        return QueryNative<string>("GetQQPlatformAppVersion");
    }

    public string GetWXPlatformAppVersion()
    {
        return QueryNative<string>("GetWXPlatformAppVersion");
    }

    public string GetysdkPlatformAppVersion()
    {
        return QueryNative<string>("GetysdkPlatformAppVersion");
    }

    public string GetChannelPlatform()
    {
        return QueryNative<string>("GetChannelPlatform");
    }

    public string GetPf()
    {
        return QueryNative<string>("GetPf");
    }

    #endregion

    #region 原生回调
    public void UnityAdsCallBackIOS(string message)
    {
        // Each handler in this region carries the name of the Lua global it calls and passes the
        // native message on unchanged.
        CallLua("UnityAdsCallBackIOS", message);
    }

    public void UnityAdsCallBackAndroid(string message)
    {
        CallLua("UnityAdsCallBackAndroid", message);
    }

    public void GetLatitudeLongitude(string jsonData)
    {
        CallLua("GetLatitudeLongitude", jsonData);
    }

    public void PayResultCallBack(string jsonData)
    {
        CallLua("PayResultCallBack", jsonData);
    }

    public void AliPayResultCallback(string json)
    {
        CallLua("AliPayResultCallback", json);
    }

    public void ShareSuccCallBack(string message)
    {
        CallLua("ShareSuccCallBack", message);
    }

    public void GetTransactionId(string json)
    {
        CallLua("GetTransactionId", json);
    }

    public void GetApplePayCredentials(string callbackMessage)
    {
        CallLua("GetApplePayCredentials", callbackMessage);
    }

    public void GetApplePayCancel(string callbackMessage)
    {
        CallLua("GetApplePayCancel", callbackMessage);
    }

    public void GetIphonePayFinish(string callbackMessage)
    {
        CallLua("GetIphonePayFinish", callbackMessage);
    }

    public void GetAppleorderNumber(string ordernumber)
    {
        CallLua("GetAppleorderNumber", ordernumber);
    }

    public void OnUploadReccordFileComplete(string jsonData, string metaData)
    {
        // The two strings reach Lua as two arguments, in this order.
        CallLua("OnUploadReccordFileComplete", jsonData, metaData);
    }

    public void OnDownloadRecordFileComplete(string jsonData_)
    {
        CallLua("OnDownloadRecordFileComplete", jsonData_);
    }

    public void OnPlayRecordFileComplete(string jsonData_)
    {
        CallLua("OnPlayRecordFileComplete", jsonData_);
    }

    public void OnApplicationPause(bool isPause)
    {
        // Unity also sends OnApplicationPause to this component on pause and resume, so Lua hears
        // both with the flag.
        CallLua("OnApplicationPause", isPause);
    }

    public void BackKeyDown()
    {
        // Reaches Lua with no arguments.
        CallLua("BackKeyDown");
    }

    public void GetZZImgData(string jsonData)
    {
        CallLua("GetZZImgData", jsonData);
    }

    public void HaveChooseZziMg(string data)
    {
        CallLua("HaveChooseZziMg", data);
    }

    public void GetVivoToken(string message)
    {
        CallLua("GetVivoToken", message);
    }

    public void GetOppoToken(string message)
    {
        CallLua("GetOppoToken", message);
    }

    public void GetHuaweiToken(string message)
    {
        CallLua("GetHuaweiToken", message);
    }

    public void YSDKQQToken(string message)
    {
        CallLua("YSDKQQToken", message);
    }

    public void YSDKWeChatToken(string message)
    {
        CallLua("YSDKWeChatToken", message);
    }

    public void YSDKLimitNotify(string message)
    {
        CallLua("YSDKLimitNotify", message);
    }

    public void GetMiToken(string message)
    {
        CallLua("GetMiToken", message);
    }

    public void GetAppleLoginToken(string message)
    {
        CallLua("GetAppleLoginToken", message);
    }

    public void GetAppleLoginInfo(string message)
    {
        CallLua("GetAppleLoginInfo", message);
    }

    public void GetIsWeChatLogin(string message)
    {
        CallLua("GetIsWeChatLogin", message);
    }

    public void GetAppleAccountLoginToken(string message)
    {
        CallLua("GetAppleAccountLoginToken", message);
    }

    public void GetIsAppleLogin(string message)
    {
        CallLua("GetIsAppleLogin", message);
    }

    public void GetYoujiuToken(string message)
    {
        CallLua("GetYoujiuToken", message);
    }

    #endregion
    public void JoinPlayRoom(string roomID)
    {
        // Cached before calling Lua, so GetCacheRoomID returns it even when Lua has no handler.
        cacheRoomID = roomID;
        CallLua("JoinPlayRoom", roomID);
    }

    public void JoinGameGroup(string groupID)
    {
        // Cached the same way before Lua is called.
        cacheGroupID = groupID;
        CallLua("JoinGameGroup", groupID);
    }

    #region 登录信息
    private void SetLoginInfo(string jsonData)
    {
        // Replaces the whole login info; if parsing throws, the listeners are not invoked.
        loginInfo = JsonUtility.FromJson<LoginInfo>(jsonData);
        // Listeners run after the assignment, so they can read the new token through the getters.
        GetLoginInvoke().Invoke();
    }

    public void GetTokenFromServer(string jsonData)
    {
        SetLoginInfo(jsonData);
    }

    /// <summary>
    /// A refresh goes through the same parse and notification as a first token.
    /// </summary>
    public void RefreshTokenFromServer(string jsonData)
    {
        SetLoginInfo(jsonData);
    }

    public UnityEvent GetLoginInvoke()
    {
        // Listeners added to this event stay and hear every later login update.
        return loginInvoke;
    }

    public string GetToken()
    {
        // Null until a token message has arrived.
        return loginInfo != null ? loginInfo.access_token : null;
    }

    public string GetOpenId()
    {
        return loginInfo != null ? loginInfo.openid : null;
    }

    public string GetRefreshToken()
    {
        return loginInfo != null ? loginInfo.refresh_token : null;
    }
    #endregion

    #region 本地功能
    public void GetQualitySettings(int level)
    {
        // The level is an index into the project's list of quality levels.
        QualitySettings.SetQualityLevel(level);
    }

    public float GetBatteryLevel()
    {
        // Unity reports a value from 0 to 1, or -1 when the level is unknown.
        return SystemInfo.batteryLevel;
    }

    public void StartLocationService()
    {
        // Only starts the service; lastData gives a real position only once it is running.
        Input.location.Start();
    }

    public string GetLocationInfo()
    {
        LocationInfo info = Input.location.lastData;
        // Latitude then longitude joined by a comma, such as "31.2,121.5".
        return info.latitude + "," + info.longitude;
    }

    public string GetUserIdFromLua()
    {
        LuaEnv luaEnv = XLuaManager.Instance.GetLuaEnv();
        // Reads the Lua global PLAYER_ID; null when there is no Lua environment.
        return luaEnv != null ? luaEnv.Global.Get<string>("PLAYER_ID") : null;
    }

    public string[] GetStringSplit(string str)
    {
        return str.Split(GameConfig.SeparatorPattern);
    }

    public string GetCacheRoomID()
    {
        return cacheRoomID;
    }

    public void SetCacheRoomID(string roomid)
    {
        cacheRoomID = roomid;
    }

    public string GetCacheGroupID()
    {
        return cacheGroupID;
    }

    public void SetCacheGroupID(string groupid)
    {
        cacheGroupID = groupid;
    }

    public void CaptureScreenshot()
    {
        // The file name is fixed, so each capture replaces the previous one.
        ScreenCapture.CaptureScreenshot(Path.Combine(Application.persistentDataPath, "Screenshot.png"));
    }

    private byte[] CaptureCameraPNG(Camera cam)
    {
        int width = cam.pixelWidth;
        int height = cam.pixelHeight;
        // A temporary render target sized to the camera's pixels, with a 24-bit depth buffer.
        RenderTexture rt = new RenderTexture(width, height, 24);
        cam.targetTexture = rt;
        cam.Render();
        // ReadPixels reads from the active render texture, so this must be set before the read.
        RenderTexture.active = rt;
        Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        texture.Apply();
        // The camera and the active texture are reset to null before the temporary texture is
        // destroyed.
        cam.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        return texture.EncodeToPNG();
    }

    public void CaptureCamreaTextureInShare(Camera cam)
    {
        ShareTextureBytes(CaptureCameraPNG(cam), 0);
    }

    public void CaptureCamreaTextureInSave(Camera cam)
    {
        // The timestamp has second resolution, so two saves in the same second write to one file.
        string path = Path.Combine(Application.persistentDataPath, "Camera_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png");
        // A failed write throws here, and the native save is then not asked for.
        File.WriteAllBytes(path, CaptureCameraPNG(cam));
        SaveCameraTextureAlbum(path, "");
    }

    public Texture2D GenQrTexture(string content)
    {
        // The content is encoded as UTF-8 into a QR matrix of the requested size.
        BitMatrix matrix = new QRCodeWriter().encode(content, BarcodeFormat.QR_CODE, QrSize, QrSize,
            new Dictionary<EncodeHintType, object> { [EncodeHintType.CHARACTER_SET] = "UTF-8" });
        Texture2D texture = new Texture2D(matrix.Width, matrix.Height);
        Color32[] pixels = new Color32[matrix.Width * matrix.Height];
        for (int y = 0; y < matrix.Height; y++)
        {
            for (int x = 0; x < matrix.Width; x++)
            {
                // Texture rows run from the bottom while matrix rows run from the top, so row y
                // takes matrix row Height-1-y; in a 256-high matrix, texture row 0 takes row 255.
                // Set modules are black and the rest white.
                byte v = matrix[x, matrix.Height - 1 - y] ? (byte)0 : (byte)255;
                // Row-major from the bottom, the order SetPixels32 expects.
                pixels[y * matrix.Width + x] = new Color32(v, v, v, 255);
            }
        }
        texture.SetPixels32(pixels);
        texture.Apply();
        return texture;
    }

    public string GetContentFromQr(Image image)
    {
        // Reads the whole texture behind the sprite, not only the sprite's rectangle.
        Texture2D texture = image.sprite.texture;
        Color32[] pixels = texture.GetPixels32();
        byte[] rgba = new byte[pixels.Length * 4];
        for (int y = 0; y < texture.height; y++)
        {
            for (int x = 0; x < texture.width; x++)
            {
                // The reverse of the flip in GenQrTexture: byte rows are written top first from
                // texture rows read bottom up.
                Color32 c = pixels[(texture.height - 1 - y) * texture.width + x];
                // Four bytes per pixel, in RGBA order, to match the format passed to the luminance
                // source.
                int i = (y * texture.width + x) * 4;
                rgba[i] = c.r;
                rgba[i + 1] = c.g;
                rgba[i + 2] = c.b;
                rgba[i + 3] = c.a;
            }
        }
        LuminanceSource source = new RGBLuminanceSource(rgba, texture.width, texture.height, RGBLuminanceSource.BitmapFormat.RGBA32);
        // A null result, when no code is found, gives null.
        Result result = new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source)));
        return result != null ? result.Text : null;
    }
    #endregion

    #region 支付订单
    public Dictionary<string, string> GetPayOrderList()
    {
        // Loaded once; the returned dictionary is the live cache, and direct changes reach
        // PlayerPrefs only at the next SavePayOrderList.
        if (payOrderList == null)
        {
            payOrderList = new Dictionary<string, string>();
            PayOrders orders = JsonUtility.FromJson<PayOrders>(PlayerPrefs.GetString(PayOrderPrefsKey));
            if (orders != null)
            {
                for (int i = 0; i < orders.keys.Count; i++)
                {
                    // If a key appears twice in the stored lists, the later value wins.
                    payOrderList[orders.keys[i]] = orders.values[i];
                }
            }
        }
        return payOrderList;
    }

    private void SavePayOrderList()
    {
        PayOrders orders = new PayOrders();
        // Rebuilds both lists from the whole map on every save, then PlayerPrefs.Save writes them
        // out.
        foreach (var order in GetPayOrderList())
        {
            orders.keys.Add(order.Key);
            orders.values.Add(order.Value);
        }
        PlayerPrefs.SetString(PayOrderPrefsKey, JsonUtility.ToJson(orders));
        PlayerPrefs.Save();
    }

    public void PayOrderInit(Action<string, string> callback)
    {
        // The callback runs once for each stored order and must not add or delete orders, since
        // changing the dictionary during the loop throws.
        foreach (var order in GetPayOrderList())
        {
            callback(order.Key, order.Value);
        }
    }

    public void AddPayOrderList(string key, string value)
    {
        // Adds the order or replaces its value, then saves the whole map.
        GetPayOrderList()[key] = value;
        SavePayOrderList();
    }

    public void DeletePlayOrderList(string key)
    {
        // Removing a key that is not stored changes nothing, but the map is still saved.
        GetPayOrderList().Remove(key);
        SavePayOrderList();
    }
    #endregion
}
