/*
 * Owns the xLua LuaEnv and supplies it with a loader that turns require names into Lua source,
 * read from Resources without patch or from the LuaScripts bundle registered in ResourceManager
 * with patch. Scripts loaded from the bundle are cached in luaScripts under their converted path.
 * Init and Restart follow the same order: drop the cached bundle reference and scripts, create the
 * env with the loader, then push GameConfig values into Lua globals. The hotfix entry module
 * XLua.HotfixMain is required and then HotfixMain.Start() is called on it. Methods that call
 * luaEnv.DoString directly need Init to have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using XLua;

namespace MelmeLix
{
    [LuaCallCSharp]
    [Hotfix]
    public class XLuaManager : MonoBehaviour
    {
        // 更新启动脚本
        private const string hotfixMainScriptName = "XLua.HotfixMain";

        // 包含Lua资源的AseetBundle
        private AssetBundle luaAssetBundle = null;


        private static XLuaManager _instance;
        public static XLuaManager Instance
        {
            get
            {
                return GameUtility.GetInstance<XLuaManager>(ref _instance, "_XLuaManager", true);
            }
        }

        private LuaEnv luaEnv;
        /// <summary>
        /// Fetched lazily from ResourceManager; if the bundle is not registered yet it stays null
        /// and is looked up again on the next access. Assigning null forces a fresh lookup and does
        /// not unload anything.
        /// </summary>
        private AssetBundle LuaAssetBundle
        {
            get
            {
                if (luaAssetBundle == null)
                {
                    string luaAssetBundleName = AssetBundleUtility.PackagePathToAssetsPath("LuaScripts");
                    luaAssetBundleName = AssetBundleUtility.AssetBundlePathToAssetBundleName(luaAssetBundleName);
                    luaAssetBundle =  ResourceManager.Instance.GetAssetBundle(luaAssetBundleName);
                    if (luaAssetBundle == null)
                    {
                        Debug.Log("Not fount lua assetbundle");
                    }
                }
                return luaAssetBundle;
            }
            set
            {
                luaAssetBundle = value;
            }
        }

        public void Init()
        {
            // Clearing first makes the next script load fetch whatever LuaScripts bundle is
            // currently registered.
            ClearLuaAssetBundle();
            InitLuaEnv();
            InitGameConfig();
        }
        public void ClearLuaAssetBundle()
        {
            LuaAssetBundle = null;
            luaScripts.Clear();
        }
        public void InitLuaEnv()
        {
            luaEnv = new LuaEnv();
            if (luaEnv != null)
            {
                // With this loader registered, require and DoString lookups go through
                // CustomLoader.
                luaEnv.AddLoader(new LuaEnv.CustomLoader(CustomLoader));
            }
            else
            {
                Debug.LogError("InitLuaEnv null!");
            }
        }

        public LuaEnv GetLuaEnv()
        {
            return luaEnv;
        }

        public void Restart()
        {
            // Stop runs in the old env before it is disposed; the new env then loads every script
            // afresh because the cache was cleared.
            StopHotfix();
            ClearLuaAssetBundle();
            Dispose();
            InitLuaEnv();
            InitGameConfig();
        }

        private byte[] ReadLuaFileContent(string scriptName)
        {
            // Example: "main/Data.lua.txt" becomes "LuaScripts/main/Data.lua", the extension-free
            // resource path for the Data.lua.txt asset.
            TextAsset textAsset = Resources.Load<TextAsset>(string.Format("{0}/{1}", "LuaScripts", scriptName).Replace(".txt", ""));
            return textAsset != null ? textAsset.bytes : null;
        }
        /// <summary>
        /// 在加载Assets下 Lua脚本资源时，读取脚本内容
        /// </summary>
        public string GetLuaScriptContent(string scriptName)
        {
            if (string.IsNullOrEmpty(scriptName))
            {
                return null;
            }

            // Dots become folders, so "main.Data" maps to "main/Data.lua.txt".
            scriptName = scriptName.Replace(".", "/") + ".lua.txt";
            //如果之前加载过，就返回
            if (luaScripts.ContainsKey(scriptName))
            {
                // Only bundle-loaded scripts are cached, so scripts read through Resources are
                // read again on each call.
                return luaScripts[scriptName].text;
            }
            if (GameConfig.EnablePatch) 
            {
                TextAsset luaTextAsset = GetLuaScriptTextAsset(ref scriptName);
                if (luaTextAsset != null)
                {
                    return luaTextAsset.text;
                }
            }
            else
            {
                byte[] bytes =ReadLuaFileContent(scriptName);
                return bytes != null ? System.Text.Encoding.UTF8.GetString(bytes) : null;
            }

            return null;
        }

        /// <summary>
        /// 获取LuaTextAsset资源
        /// </summary>
        public TextAsset GetLuaScriptTextAsset(ref string scriptName)
        {
            if (LuaAssetBundle == null)
            {
                return null;
            }

            //这个是打包时，资源的路径
            //如果要获取 Assets/Resources/LuaScripts/main/Data.lua.txt
            //只需要传入main/Data.lua.txt
            string assetPath = "Assets/Resources/LuaScripts/" + scriptName;
            //加载对应的资源
            TextAsset luaTextAsset = LuaAssetBundle.LoadAsset<TextAsset>(assetPath);

            if (luaTextAsset == null)
            {
                return null;
            }
            // Caching under the converted name lets both GetLuaScriptContent and CustomLoader hit
            // this entry.
            luaScripts[scriptName] = luaTextAsset;
            return luaTextAsset;
        }

        /// <summary>
        /// 加载Lua脚本的本质是一个Loader
        /// </summary>
        public byte[] CustomLoader(ref string scriptName)
        {
            // Same conversion as GetLuaScriptContent; the rewritten name is passed back to xLua
            // through the ref parameter.
            scriptName = scriptName.Replace(".", "/") + ".lua.txt";
            if (luaScripts.ContainsKey(scriptName))
            {
                return luaScripts[scriptName].bytes;
            }

            byte[] bytes = null;

            if (!GameConfig.EnablePatch)
            {

                bytes = ReadLuaFileContent(scriptName);
            }
            else
            {
                TextAsset textAsset = GetLuaScriptTextAsset(ref scriptName);
                if (textAsset != null)
                {
                    bytes = textAsset.bytes;
                }
            }

            if (bytes == null)
            {
                // Null tells xLua this loader has no such module, letting its other loaders try.
                return null ;
            }

            return bytes;
        }

        private void Dispose()
        {
            if (luaEnv != null)
            {
                try
                {
                    luaEnv.Dispose();
                    // The reference is cleared only if Dispose succeeds; InitLuaEnv overwrites it
                    // either way.
                    luaEnv = null;
                }
                catch (System.Exception ex)
                {
                    Debug.LogError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Does nothing before the env exists. With restart, the package.loaded entry is cleared so
        /// require runs the module again instead of returning the cached one. Start is called in
        /// both cases.
        /// </summary>
        public void StartHotfix(bool restart = false)
        {
            if (luaEnv == null)
            {
                return;
            }
            if (restart)
            {
                StopHotfix();
                ReloadScript(hotfixMainScriptName);
            }
            else
            {
                LoadScript(hotfixMainScriptName);
            }
            SafeDoString("HotfixMain.Start()");
        }

        /// <summary>
        /// Lua errors are logged and swallowed, and nothing runs when there is no env, so callers
        /// never see an exception from here.
        /// </summary>
        public void SafeDoString(string scriptContent)
        {
            if (luaEnv !=null)
            {
                try
                {
                    luaEnv.DoString(scriptContent);
                }
                catch (System.Exception ex)
                {
                    Debug.LogError(string.Format("xLua exception : {0}\n {1}", ex.Message, ex.StackTrace));
                }
            }
        }

        public void StopHotfix()
        {
            SafeDoString("HotfixMain.Stop()");
        }

        public void ReloadScript(string scriptName)
        {
            // Clearing package.loaded makes the following require execute the module again.
            SafeDoString(string.Format("package.loaded['{0}'] = nil", scriptName));
            LoadScript(scriptName);
        }
        private void LoadScript(string scriptName)
        {
            SafeDoString(string.Format("require('{0}')", scriptName));
        }

        private Dictionary<string, TextAsset> luaScripts = new Dictionary<string, TextAsset>();

        private void InitGameConfig()
        {
            // Calls DoString directly, so Lua errors propagate, unlike SafeDoString; the Uri is
            // embedded as a double-quoted Lua string.
            luaEnv.DoString("_G.GAME_SERVER_URI = \"" + GameConfig.Uri + "\"");
            luaEnv.DoString("_G.GAME_ENABLE_UI_LAYER_MANAGER = true");
            if (GameConfig.IsNeiwang) 
                luaEnv.DoString("_G.USE_SERVER = \"neiwang\"");
            else
                luaEnv.DoString("_G.USE_SERVER = \"waiwang\"");
            if (GameConfig.EnablePatch)
            {
                luaEnv.DoString("_G.ENABLE_PATH = true");
                luaEnv.DoString("_G.BY_PATCH_ENTER = true");
            }
            else
            {
                luaEnv.DoString("_G.ENABLE_PATH = false");
            }
            // The version is inserted unquoted, so Lua evaluates it as an expression such as a
            // number.
            luaEnv.DoString("_G.LOCAL_VERSION =" + GameConfig.GetCsVersion());
        }

        /// <summary>
        /// Needs an initialised env, since luaEnv is used without a null check.
        /// </summary>
        public void CloseWeChatPay()
        {
            luaEnv.DoString("_G.CLOSE_WECHATPAY = true");
        }
        public void SetCurVersion(string version)
        {
            luaEnv.DoString("_G.CUR_APP_VERSION = \"" + version + "\"");
        }
        public void SetPermissionVersion(int version)
        {
            // The int becomes a Lua number literal, e.g. 3 gives "_G.PERMISSION_VERSION = 3".
            luaEnv.DoString("_G.PERMISSION_VERSION = " + version);
        }
    }
}
