using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MelmeLix;
using XLua;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
#if UNITY_IPHONE
#endif

[Hotfix]
[LuaCallCSharp]
public class Patch : MonoBehaviour
{
    string _downloadUrl = "http://wap.gamesite.example/game/joinroom/";
    string patchAssetBundleName = "ui/patch.assetbundle";
    string noticeAssetBundleName = "ui/uinoticetip.assetbundle";
    string patchPrefabName = "UI/Patch/Patch.prefab";
    string noticePrefabName = "UI/UINoticeTip/UINoticeTip.prefab";
    string wowPrefabName = "UI/Patch/WorldOfWar.prefab";
    string luaAssetBunleName = AssetBundleUtility.AssetBundlePathToAssetBundleName(AssetBundleUtility.PackagePathToAssetsPath("LuaScripts"));

    private Slider sliderLoad;
    private Text txtLoadPercent;
    private Text txtLoadDesc;
    private UINoticeTip noticeTip;

    List<MD5Data> needUpdateResource = new List<MD5Data>();
    List<MD5Data> needLoadAssetbundle = new List<MD5Data>();
    private float baseProNum = 0.1f;

    private string _randomStr;

    private string currentPlatform;

    private bool isMobilePlatform;

    private int assetSize;
    private int loadAssetSize;
    private int currentAssetSize;
    private int failCount = 0;

    private bool downloading;

    private AppVersion appVersion;

    private bool isExistAssetBundle;

    private int minimumVer;
    private int permissionVer;
    private bool isCloseWeChatPay;

    private bool isopenUMStatis;

    //开始入口
    IEnumerator Start()
    {

        CSharpErrUploader.GetInstance();

        Debug.Log("进入启动界面");
        CheckMobilePlatform();
        SetLocalVersionExist();
        //开启splash
        yield return PlaySplash();
        ResourceManager.Instance.ClearAllAssetBundle();
        //开启战争世界
        yield return PlayWorldOfWar();
    }

    private void CheckMobilePlatform()
    {
        isMobilePlatform = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
    }

    private void CheckExtractResource()
    {
        if (isExistAssetBundle)
        {
            DownloadVerFile();
        }
        else
        {
            StartCoroutine(OnExtractResource());
        }
    }

    private void SetExtractProgress(float value)
    {
        value = baseProNum + (1 - baseProNum) * value;
        sliderLoad.value = value;
        txtLoadPercent.text = ((int)(value * 100)).ToString() + "%";
    }

    IEnumerator OnExtractResource()
    {
        SetLoadDesc("解压资源文件");
        string dataPath = AssetBundleUtility.GetPersistentDataPath();
        string resPath = AssetBundleUtility.GetStreamingAssetsDataPath();

        string infile = GameUtility.CombineToUnityPath(resPath, "MD5File.bytes");
        string outFile = GameUtility.CombineToUnityPath(dataPath, "MD5File.bytes");
        yield return AsyncCopyFile(infile, outFile);

        string[] allLines = System.IO.File.ReadAllLines(outFile);
        int filesLength = allLines.Length;
        int extractCount = 0;

        foreach (string line in allLines)
        {
            string[] strs = line.Split('|');

            infile = GameUtility.CombineToUnityPath(resPath, strs[0]);
            outFile = GameUtility.CombineToUnityPath(dataPath, strs[0]);
            Debug.Log("正在解包文件" + extractCount + ":>" + infile);
            GameUtility.CheckFileAndCreateDirWhenNeeded(outFile);
            yield return AsyncCopyFile(infile, outFile);
            SetExtractProgress((float)(++extractCount) / filesLength);
        }

        infile = GameUtility.CombineToUnityPath(resPath, "version.txt");
        outFile = GameUtility.CombineToUnityPath(dataPath, "version.txt");
        yield return AsyncCopyFile(infile, outFile);
        if (!isopenUMStatis)
        {
            PlatformWrapper.StaticUmengOnEvent("OnExtractResourceSucc", "解压资源文件成功");
            
        }

        DownloadVerFile();
    }

    private void DownloadVerFile()
    {
        SetLoadDesc("获取版本文件");
        if (!GameUtility.NetAvailable)
        {
            Debug.Log("网络错误，请检查网络");
            noticeTip.ShowTwoBtnTip("提示", "获取版本文件失败，请检查网络后重试~", "取消", "确定", QuitGame, OnDownloadVerFile);
            return;
        }

        OnDownloadVerFile();
    }

    public void OnDownloadVerFile()
    {
        StartCoroutine(AsyncDownloadVersion());
    }

    IEnumerator AsyncDownloadVersion()
    {
        Debug.Log("Download Version file");
        downloading = true;
        assetSize = 0;

        VersionNameCmdModel cmdModel = new VersionNameCmdModel();
        cmdModel.cmd = "version";
        cmdModel.args = new VersionNameArgsModel();
        cmdModel.args.platform = currentPlatform.ToLower();
        cmdModel.args.gameid = GameConfig.GetNetworkType() == NetworkType.CQServer ? "qcmj_online" : "qcmj_test1";

        string reqData = JsonUtility.ToJson(cmdModel);

        

        string versionNameUrl = GetServerUrl() + "php.action";
        Debug.Log(versionNameUrl);
        UnityWebRequest webRequest = UnityWebRequest.Put(versionNameUrl, reqData);
        webRequest.method = "POST";
        yield return webRequest.SendWebRequest();

        if (!webRequest.isNetworkError && webRequest.responseCode == 200)
        {
            VersionNameResultModel model = JsonUtility.FromJson<VersionNameResultModel>(webRequest.downloadHandler.text);
            if (!isopenUMStatis)
            {
                PlatformWrapper.StaticUmengOnEvent("GetVerNameSucc", "版本名称获取成功");
            }

            minimumVer = model.minimumVer;
            permissionVer = model.permissionsVer;
            CheckiOSAPI(permissionVer);

            string remoteVersion = model.version;

            if ((DownloadVersionFile.GetLocalVersionMD5() + '!' + "version.txt") != remoteVersion)
            {
                new DownloadVersionFile(string.Format("{0}/{1}/{2}/{3}", model.url, "qcmj/AssetsBundle", currentPlatform, remoteVersion), GameConfig.downloadFailCount, GameConfig.downloadFailRetryDelay, DownloadVersionCompleted);
            }
            else
            {
                DownloadVersionCompleted(VersionResType.DownloadSuccess, DownloadVersionFile.GetLocalVersionForApp());
            }
        }
        else
        {
            Debug.Log(webRequest.error);
            DownloadVersionCompleted(VersionResType.DownloadFail, null);
        }       
        webRequest.Dispose();
    }

    private void QuitGame()
    {
        Application.Quit();
    }

    private bool CheckBigVersion()
    {
        if (minimumVer <= 0)
        {
            return false;
        }

        bool isBigVersion = Convert.ToInt32(GameConfig.GetCsVersion()) < minimumVer;
        if (isBigVersion)
        {
            noticeTip.ShowTwoBtnTip("提示", "您的游戏版本过低，请点击\"确认\"下载最新版本~", "取消", "确定", QuitGame, DownloadApp);
        }

        return isBigVersion;
    }

    private void DownloadApp()
    {
        Application.OpenURL(appVersion.app_download_url);
    }

    private void DownloadVersionCompleted(VersionResType type, AppVersion version)
    {
        downloading = false;
        if (version != null)
        {
            appVersion = version;
            if (CheckBigVersion())
            {
                return;
            }
        }

        switch (type)
        {
            case VersionResType.DownloadFail:
                Debug.Log("Version 下载失败");
                noticeTip.ShowTwoBtnTip("提示", "获取版本文件失败，请检查网络后重试~", "取消", "确定", QuitGame, OnDownloadVerFile);
                break;
            case VersionResType.DownloadSuccess:
                StartCoroutine(LoadAssetBundle());
                break;
            case VersionResType.Different:
                DownloadMD5File();
                break;
            case VersionResType.Unusual:
                Debug.Log("Version 解析异常");
                noticeTip.ShowTwoBtnTip("提示", "获取版本文件异常，请检查网络后重试~", "取消", "确定", QuitGame, OnDownloadVerFile);
                break;
        }
    }

    private void DownloadMD5File()
    {
        SetLoadDesc("获取补丁列表");
        if (!GameUtility.NetAvailable)
        {
            Debug.Log("获取MD5文件,网络错误，请检查网络");
            noticeTip.ShowTwoBtnTip("提示", "获取补丁列表文件失败，请检查网络后重试~", "取消", "确定", QuitGame, OnDownloadVerFile);
            return;
        }

        OnDownloadMD5File();
    }

    void OnDownloadMD5File()
    {
        downloading = true;
        assetSize = 0;
        new DownloadMd5File(string.Format("{0}/{1}/{2}/{3}", appVersion.res_download_url, "qcmj/AssetsBundle", currentPlatform, appVersion.md5file), appVersion.md5file, DownloadMD5FileCompleted);
    }

    private void DownloadMD5FileCompleted(DownloadStatus status, List<MD5Data> differentMD5)
    {
        downloading = false;
        switch (status)
        {
            case DownloadStatus.Done://下载完成
                Debug.Log("MD5 文件下载完成");
                needUpdateResource = differentMD5;
                DownloadFileSizeHint();
                break;
            case DownloadStatus.Failed://下载失败
                Debug.Log("MD5 文件下载失败！");
                noticeTip.ShowTwoBtnTip("提示", "获取补丁列表文件失败，请检查网络后重试~", "取消", "确定", QuitGame, OnDownloadVerFile);
                break;
            default:
                Debug.Log("MD5 文件异常");
                noticeTip.ShowTwoBtnTip("提示", "获取补丁列表文件异常，请检查网络后重试~", "取消", "确定", QuitGame, OnDownloadVerFile);
                break;
        }
    }

    private string FileSizeFormat(int size)
    {
        if (size < 1024)
        {
            return size + "KB";
        }
        return string.Format("{0:N2}MB", size / 1024f);
    }

    private void DownloadFileSizeHint()
    {
        downloading = true;
        SetLoadDesc("更新资源文件");
        foreach (var data in needUpdateResource)
        {
            assetSize += data.size;
        }

        if (!GameUtility.NetAvailable)
        {
            Debug.Log("下载补丁,网络错误，请检查网络");
            noticeTip.ShowTwoBtnTip("提示", "获取补丁文件失败，请检查网络后重试~", "取消", "确定", QuitGame, UpdateResource);
            return;
        }

        if (!GameUtility.IsWifi)
        {
            Debug.Log("不是wifi,提示下载大小");
            string descMsg = string.Format("本次更新文件约为{0},点击确定即可进行下载更新，点击取消退出游戏。\n当前为非Wifi网络环境，建议使用Wifi下载。", FileSizeFormat(assetSize));
            noticeTip.ShowTwoBtnTip("提示", descMsg, "取消", "确定", QuitGame, UpdateResource);
            return;
        }


        UpdateResource();
    }

    private void UpdateResource()
    {
        Debug.Log("Update resource count = " + needUpdateResource.Count);
        if (needUpdateResource.Count > 0)
        {
            var data = needUpdateResource[0];
            currentAssetSize = data.size;

            string dirName = Path.GetDirectoryName(data.name);
            string fileName = Path.GetFileName(data.name);
            if (string.IsNullOrEmpty(dirName))
            {
                fileName = string.Format("{0}{1}{2}", data.md5, '!', fileName);
            }
            else
            {
                fileName = string.Format("{0}/{1}{2}{3}", dirName, data.md5, '!', fileName);
            }

            string url = string.Format("{0}/{1}/{2}/{3}", appVersion.res_download_url, "qcmj/AssetsBundle", currentPlatform, fileName);

            string saveName = string.Format("{0}/{1}", "AssetBundles", data.name);

            WWWManager.Instance.BackgroupDownload(url, saveName, DoneUpdateResource, 0f);
        }
        else
        {
            UpdateFinish();
        }
    }

    private void DoneUpdateResource(DownloadStatus status)
    {
        switch (status)
        {
            case DownloadStatus.Done:
                CheckAllUpdateDone();
                break;
            case DownloadStatus.Failed:
                failCount++;
                if (failCount >= GameConfig.downloadFailCount)
                {
                    noticeTip.ShowTwoBtnTip("提示", "获取补丁文件失败，请检查网络后重试~", "取消", "确定", QuitGame, UpdateResource);
                }
                else
                {
                    UpdateResource();
                }
                break;
        }
    }

    private void CheckAllUpdateDone()
    {
        failCount = 0;
        loadAssetSize += currentAssetSize;
        currentAssetSize = 0;
        needUpdateResource.RemoveAt(0);
        if (needUpdateResource.Count == 0)
        {
            UpdateFinish();
        }
        else
        {
            UpdateResource();
        }
    }

    private void UpdateFinish()
    {
        if (!isopenUMStatis)
        {
            PlatformWrapper.StaticUmengOnEvent("UpdateFinish", "更新资源完成");
        }

        downloading = false;
        DownloadVersionFile.WriteLocalVersionFile(appVersion);
        DownloadMd5File.WriteLocalMD5File();

        StartCoroutine(LoadAssetBundle());
    }

    private void JumpLoginScene()
    {
        ResetXLuaEnv();
        //跳到正常入口
        SceneManager.LoadScene("LoadScene");
    }

    private void ResetXLuaEnv()
    {
        XLuaManager.Instance.Restart();
        XLuaManager.Instance.StartHotfix(false);
        if (appVersion != null)
        {
            XLuaManager.Instance.SetCurVersion(appVersion.version);
        }
        if (isCloseWeChatPay)
        {
            XLuaManager.Instance.CloseWeChatPay();
        }

        XLuaManager.Instance.SetPermissionVersion(permissionVer);
    }

    IEnumerator LoadAssetBundle()
    {
        yield return null;
        SetLoadDesc("加载资源文件");
        string[] md5Lines = GameUtility.SafeReadAllLines(GameUtility.CombineToUnityPath(AssetBundleUtility.GetPersistentDataPath(), "MD5File.bytes"));
        assetSize = 0;
        loadAssetSize = 0;
        foreach (string line in md5Lines)
        {
            string[] strs = line.Split('|');
            if (Path.GetExtension(strs[0]) == ".assetbundle")
            {
                var md5 = new MD5Data();
                md5.name = strs[0];
                md5.md5 = strs[1];
                md5.size = Convert.ToInt32(strs[2]);
                assetSize += md5.size;

                needLoadAssetbundle.Add(md5);
            }
        }
        StartCoroutine(OnLoadAseetBundle());
    }

    private void SetLoadAssetBundleProgress(float value)
    {
        value = baseProNum + (1 - baseProNum) * value;
        sliderLoad.value = value;
        txtLoadPercent.text = ((int)(value * 100)).ToString() + "%";
    }

    IEnumerator OnLoadAseetBundle()
    {
        int count = needLoadAssetbundle.Count;
        int loadCount = 0;
        foreach (MD5Data md5 in needLoadAssetbundle)
        {
            string fileName = md5.name;
            ResourceManager.Instance.DeleteAssetBundle(fileName);
            AssetBundle ab = AssetBundle.LoadFromFile(AssetBundleUtility.GetPersistentDataPath(fileName));
            if (ab != null)
            {
                ResourceManager.Instance.AddAssetBundle(ab);
            }
            else
            {
                Debug.LogError("load assetbundle error!");
                noticeTip.ShowTwoBtnTip("提示", "加载资源文件失败，请重试~", "取消", "确定", QuitGame, () => StartCoroutine(OnLoadAseetBundle()));
                yield break;
            }
            if (loadCount % 100 == 0)
            {
                yield return null;
            }
            SetLoadAssetBundleProgress((float)(++loadCount) / count);
        }

        ResourceManager.Instance.InitAssetsMap();
        if (!isopenUMStatis)
        {
            PlatformWrapper.StaticUmengOnEvent("LoadAseetSucc", "加载资源完成");
            isopenUMStatis = true;
        }

        //跳转场景
        JumpLoginScene();
    }

    void Update()
    {
        if (downloading)
        {
            var data = WWWManager.Instance.GetProcess();
            if (assetSize > 0)
            {
                data = ((data * currentAssetSize) + loadAssetSize) / assetSize;
            }
            data = baseProNum + (1 - baseProNum) * data;
            sliderLoad.value = data;
            txtLoadPercent.text = ((int)(data * 100)).ToString() + "%";
        }
    }

    public static IEnumerator AsyncCopyFile(string inFile, string outFile)
    {
        Debug.Log("inFile =" + inFile);
        Debug.Log("outFile =" + outFile);
        GameUtility.CheckFileAndCreateDirWhenNeeded(outFile);
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(inFile);
            yield return www;
            if (www.isDone)
            {
                System.IO.File.WriteAllBytes(outFile, www.bytes);
            }
            yield return 0;
        }
        else
        {
            System.IO.File.Copy(inFile, outFile, true);
        }

        yield return new WaitForEndOfFrame();
    }

    public string GetServerUrl()
    {
        return "http://" + GameConfig.CUri + GameConfig.GetCPort() + "/";
    }

    private void SetLocalVersionExist()
    {
        if (GameConfig.EnablePatch)
        {
            string localPath = AssetBundleUtility.GetPersistentDataPath("version.txt");
            localPath = GameUtility.FormatToUnityPath(localPath);
            isExistAssetBundle = File.Exists(localPath);
        }
    }

    IEnumerator InitLuaAssetBundle()
    {
        if (GameConfig.EnablePatch)
        {
            Debug.Log("Init Lua Assetbundle " + isExistAssetBundle.ToString());
            if (!isExistAssetBundle)
            {
                string persistentPath = GameUtility.CombineToUnityPath(AssetBundleUtility.GetPersistentDataPath(), luaAssetBunleName);
                string streamingPath = GameUtility.CombineToUnityPath(AssetBundleUtility.GetStreamingAssetsDataPath(), luaAssetBunleName);
                yield return AsyncCopyFile(streamingPath, persistentPath);
            }

            OnLoadLuaAssetBundle();
        }

        yield return null;
    }

    private void OnLoadLuaAssetBundle()
    {
        AssetBundle ab = AssetBundle.LoadFromFile(AssetBundleUtility.GetPersistentDataPath(luaAssetBunleName));
        ResourceManager.Instance.AddAssetBundle(ab);
    }

    IEnumerator InitPatchPrefab()
    {
        if (GameConfig.EnablePatch && !isExistAssetBundle)
        {
            yield return CopyPatchAssetBundle();
        }
        yield return OnLoadPatchPrefab();
    }

    IEnumerator PlayWorldOfWar()
    {
        GameObject go = transform.Find("RawImage").gameObject;
        RawImage rawImage = go.GetComponent<RawImage>();
        AudioSource source = rawImage.GetComponent<AudioSource>();
        VideoPlayer player = rawImage.GetComponent<VideoPlayer>();
        if (GameConfig.IsDebug)
        {
            yield return PatchOrEnterLogin();
        }
        else if (!GameConfig.isopenVideo)
        {
            go.SetActive(true);
            go.transform.SetAsLastSibling();
            if (PlayerPrefs.GetFloat("bgSoundMute") == 2)
            {
                source.mute = true;
            }
            else
            {
                source.mute = false;
            }

            RectTransform rect = transform as RectTransform;
            float ratioWidth = rect.rect.width / 720;
            float ratioHeight = rect.rect.height / 1280;
            float ratio = ratioHeight;
            if (ratioWidth > ratioHeight)
            {
                ratio = ratioWidth;
            }
            go.transform.localScale = new Vector3(ratio, ratio, 1);
            yield return VideoCallBack(player);
            rawImage.gameObject.SetActive(false);
            GameConfig.isopenVideo = true;
        }
        else
        {
            yield return PatchOrEnterLogin();
        }
    }

    IEnumerator PatchOrEnterLogin()
    {
        yield return InitPatchPrefab();
        yield return InitLuaAssetBundle();
        XLuaManager.Instance.Init();
        XLuaManager.Instance.StartHotfix(false);
        currentPlatform = AssetBundleUtility.GetPlatformName(Application.platform);
        Debug.Log("PatchOrEnterLogin======");
        if (GameConfig.EnablePatch)
        {
            if (!isopenUMStatis)
            {
                Debug.Log("启动游戏======");
                PlatformWrapper.StaticUmengOnEvent("EnterPatch", "启动游戏");
            }

            CheckExtractResource();
        }
        else
        {
            JumpLoginScene();
        }
    }

    IEnumerator VideoCallBack(VideoPlayer videoPlayer)
    {
        while (videoPlayer.frame + 1 < (long)videoPlayer.frameCount)
        {
            yield return new WaitForFixedUpdate();
        }
        yield return PatchOrEnterLogin();
    }

    IEnumerator PlaySplash()
    {
        if (GameConfig.IsDebug)
        {
            yield return null;
        }
        else if (!GameConfig.IsPlayedSplash)
        {
            GameConfig.IsPlayedSplash = true;
            SceneManager.LoadScene("CustomSplash");
        }

        yield return null;
    }

    IEnumerator CopyPatchAssetBundle()
    {
        string dataPath = AssetBundleUtility.GetPersistentDataPath();
        string resPath = AssetBundleUtility.GetStreamingAssetsDataPath();
        string[] assetBundles = {
            patchAssetBundleName, noticeAssetBundleName
        };

        foreach (string assetBundle in assetBundles)
        {
            string infile = GameUtility.CombineToUnityPath(resPath, assetBundle);
            string outFile = GameUtility.CombineToUnityPath(dataPath, assetBundle);
            yield return AsyncCopyFile(infile, outFile);
        }
    }

    GameObject GenGameObject(string assetName, string prefabName)
    {
        GameObject obj;
        if (GameConfig.EnablePatch)
        {
            AssetBundle ab = AssetBundle.LoadFromFile(AssetBundleUtility.GetPersistentDataPath(assetName));
            string assetPath = string.Format("Assets/{0}/{1}", "Resources", prefabName);
            GameObject orgObj = ab.LoadAsset<GameObject>(assetPath);
            if (orgObj == null)
            {
                ab.Unload(false);
                return null;
            }
            obj = Instantiate(orgObj, transform);
            ab.Unload(false);
        }
        else
        {
            int index = prefabName.LastIndexOf(".");
            if (index != -1)
            {
                prefabName = prefabName.Substring(0, index);
            }
            GameObject orgObj = Resources.Load<GameObject>(prefabName);
            if (orgObj == null)
            {
                return null;
            }
            obj = Instantiate(orgObj, transform);
        }

        return obj;
    }

    IEnumerator OnLoadPatchPrefab()
    {
        GameObject patchGo = GenGameObject(patchAssetBundleName, patchPrefabName);
        GameObject noticeGo = GenGameObject(noticeAssetBundleName, noticePrefabName);

        sliderLoad = patchGo.transform.Find("LoadingBar").GetComponent<Slider>();
        txtLoadPercent = patchGo.transform.Find("LoadingPercent").GetComponent<Text>();
        txtLoadDesc = patchGo.transform.Find("LoadingDesc").GetComponent<Text>();
        noticeTip = noticeGo.transform.GetComponent<UINoticeTip>();
        noticeGo.SetActive(false);
        yield break;
    }


    private void CheckiOSAPI(int permissionsVer)
    {
        if(permissionsVer < 0)
        {
            return;
        }

        if (Convert.ToInt32(GameConfig.GetCsVersion()) <= permissionsVer)
        {
            return;
        }

        isCloseWeChatPay = true;
    }

    private void SetLoadDesc(string desc)
    {
        txtLoadDesc.text = desc;
        txtLoadPercent.text = $"{(int)(baseProNum * 100)}%";
        sliderLoad.value = baseProNum;
    }
}

[Serializable]
public class LoginInfo
{
    /// <summary>
    /// 销售接口使用令牌
    /// </summary>
    public string access_token;

    /// <summary>
    /// access_token超时时间
    /// </summary>
    public string expires_in;

    /// <summary>
    /// 刷新token
    /// </summary>
    public string refresh_token;

    /// <summary>
    /// 授权用户唯一标识
    /// </summary>
    public string openid;

    /// <summary>
    /// 用户授权的作用域，使用逗号分隔
    /// </summary>
    public string scope;

    /// <summary>
    /// 当且仅当该 移动应用已获得该用户的userinfo授权时，才会出现该字段。
    /// </summary>
    public string unionid;

    /// <summary>
    /// 调用出错时返回码
    /// </summary>
    public string errcode;

    /// <summary>
    /// 调用出错时返回信息
    /// </summary>
    public string errmsg;
}
