/*
 * Keeps a registry of loaded AssetBundles keyed by bundle name, plus a map from resource name to
 * bundle name, and loads assets from either Resources or those bundles depending on
 * GameConfig.EnablePatch. In patch mode each load looks the asset name up in assetsMapDic, fetches
 * that bundle from loadAssetBundles and loads the asset by its full project path. The bundle
 * holding AssetsMap.bytes must be registered with AddAssetBundle before InitAssetsMap runs. Other
 * bundles must be registered before patch-mode loads, or those loads return null. Without patch,
 * names lose their extension because Resources paths carry none.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;
using Object = UnityEngine.Object;

namespace MelmeLix
{
    [LuaCallCSharp]
    [Hotfix]
    public class ResourceManager : MonoBehaviour
    {
        private static ResourceManager _instance;
        public static ResourceManager Instance
        {
            get
            {
                return GameUtility.GetInstance(ref _instance, "_ResourceManager", true);
            }
        }

        /// <summary>
        /// Keyed by the bundle's own name, which GetAssetBundle callers must match; Dictionary.Add
        /// throws if a bundle with the same name is already registered.
        /// </summary>
        public void AddAssetBundle(AssetBundle ab)
        {
            loadAssetBundles.Add(ab.name, ab);
        }

        /// <summary>
        /// Returns null for an unknown name, which every patch-mode loader treats as "asset not
        /// available".
        /// </summary>
        public AssetBundle GetAssetBundle(string name)
        {
            if(loadAssetBundles.ContainsKey(name))
            {
                return loadAssetBundles[name];
            }
            return null;
        }

        public void DeleteAssetBundle(string name)
        {
            if(loadAssetBundles.ContainsKey(name))
            {
                // Unload(true) also destroys every object already loaded from this bundle, so
                // assets handed out earlier become invalid.
                loadAssetBundles[name].Unload(true);
                loadAssetBundles.Remove(name);
            }
        }

        /// <summary>
        /// Unloads all bundles and their loaded objects; assetsMapDic is kept, so patch-mode loads
        /// return null until the bundles are registered again.
        /// </summary>
        public void ClearAllAssetBundle()
        {
            foreach (var item in loadAssetBundles)
            {
                item.Value.Unload(true);
            }
            loadAssetBundles.Clear();
        }

        public void InitAssetsMap()
        {
            // Resolves the name of the bundle that contains AssetsMap.bytes, using the same naming
            // rule under which bundles are registered.
            string assetsMapName = AssetBundleUtility.PackagePathToAssetsPath("AssetsMap.bytes");
            assetsMapName = AssetBundleUtility.AssetBundlePathToAssetBundleName(assetsMapName);
            AssetBundle ab = GetAssetBundle(assetsMapName);
            if (ab == null)
            {
                Debug.LogError("get assetsMap assetBundle error!");
                return;
            }

            string assetsMapContent =  ab.LoadAsset<TextAsset>("AssetsMap.bytes").text;
            if (string.IsNullOrEmpty(assetsMapContent))
            {
                Debug.LogError("assetsMap empty!");
                return;
            }
            // CRLF is normalised so Windows-authored maps split into clean lines without a
            // trailing carriage return in the asset name.
            assetsMapContent = assetsMapContent.Replace("\r\n", "\n");
            string[] assetsMap = assetsMapContent.Split('\n');
            foreach (var item in assetsMap)
            {
                if (string.IsNullOrEmpty(item))
                    continue;
                string[] items = item.Split('|');
                if (items.Length < 2)
                {
                    Debug.LogError("assetmap item length < 2 : " + item);
                    continue;
                }
                // Each line is "bundle|asset"; extra fields are ignored and a repeated asset name
                // keeps the last bundle, e.g. "ui/common|UI/Icon.png" maps "UI/Icon.png" to
                // "ui/common".
                assetsMapDic[items[1]] = items[0];
            }
            Debug.Log("init assetsMap over!");
        }
        /// <summary>
        /// 加载图集或者整图
        /// </summary>
        public Sprite LoadSprite(string spriteName)
        {
            if (!GameConfig.EnablePatch)
            {
                // Cuts at the last dot so "UI/Icon.png" becomes "UI/Icon", the extension-free path
                // Resources.Load expects.
                int index = spriteName.LastIndexOf(".");
                if (index != -1)
                {
                    spriteName = spriteName.Substring(0, index);
                }
                return Resources.Load<Sprite>(spriteName);
            }
            else
            {
                // Patch-mode keys keep the extension, so the same "UI/Icon.png" string works in
                // both modes.
                if (assetsMapDic.ContainsKey(spriteName))
                {
                    //获取资源对应的ab包名字
                    string abName = assetsMapDic[spriteName];


                    AssetBundle assetBundle = GetAssetBundle(abName);
                    if (assetBundle != null)
                    {
                        // Bundles store assets by full project path, so "UI/Icon.png" becomes
                        // "Assets/Resources/UI/Icon.png".
                        spriteName = "Assets/Resources/" + spriteName;
                        return assetBundle.LoadAsset<Sprite>(spriteName);
                    }
                }
            }
            return null;
        }

        public Object LoadAsset(string assetName)
        {
            if (!GameConfig.EnablePatch)
            {
                int index = assetName.LastIndexOf(".");
                if (index != -1)
                {
                    assetName = assetName.Substring(0, index);
                }
                return Resources.Load(assetName);
            }
            else
            {
                if (assetsMapDic.ContainsKey(assetName))
                {
                    //获取资源对应的ab包名字
                    string abName = assetsMapDic[assetName];

                    AssetBundle assetBundle = GetAssetBundle(abName);
                    if (assetBundle != null)
                    {
                        assetName = "Assets/Resources/" + assetName;
                        return assetBundle.LoadAsset(assetName);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Coroutine that the caller must run with StartCoroutine; callback is invoked exactly once
        /// on every path, with null when the asset is unmapped, its bundle is missing or nothing
        /// loaded.
        /// </summary>
        public IEnumerator LoadAssetAsync(string assetName, Action<Object> callback)
        {
            Debug.Log("c#    LoadAssetAsync" + assetName);
            if (!GameConfig.EnablePatch)
            {
                int index = assetName.LastIndexOf(".");
                if (index != -1)
                {
                    assetName = assetName.Substring(0, index);
                }
                var request = Resources.LoadAsync(assetName);
                // Waits for the load to complete before reading request.asset.
                yield return request;

                if (request != null)
                {
                    callback(request.asset);
                }
                else
                {
                    callback(null);
                }
            }
            else
            {
                if (assetsMapDic.ContainsKey(assetName))
                {
                    //获取资源对应的ab包名字
                    string abName = assetsMapDic[assetName];

                    AssetBundle assetBundle = GetAssetBundle(abName);
                    if (assetBundle != null)
                    {
                        assetName = "Assets/Resources/" + assetName;
                        var request = assetBundle.LoadAssetAsync(assetName);
                        yield return request;

                        if (request != null)
                        {
                            callback(request.asset);
                        }
                        else
                        {
                            callback(null);
                        }
                    }
                    else
                    {
                        callback(null);
                    }
                }
                else
                {
                    callback(null);
                }
            }
        }

        public Object[] LoadAssetWithSubAssets(string assetName)
        {
            if (!GameConfig.EnablePatch)
            {
                int index = assetName.LastIndexOf(".");
                if (index != -1)
                {
                    assetName = assetName.Substring(0, index);
                }
                // LoadAll on the trimmed path returns everything under it; in patch mode the
                // bundle returns the asset together with its sub-assets, such as sprites sliced
                // from one texture.
                return Resources.LoadAll(assetName);
            }
            else
            {
                if (assetsMapDic.ContainsKey(assetName))
                {
                    //获取资源对应的ab包名字
                    string abName = assetsMapDic[assetName];

                    AssetBundle assetBundle = GetAssetBundle(abName);
                    if (assetBundle != null)
                    {
                        assetName = "Assets/Resources/" + assetName;
                        return assetBundle.LoadAssetWithSubAssets(assetName);
                    }
                }
            }
            return null;
        }





        /// <summary>
        /// Bundle name to loaded bundle; entries leave only through DeleteAssetBundle or
        /// ClearAllAssetBundle.
        /// </summary>
        private Dictionary<string, AssetBundle> loadAssetBundles = new Dictionary<string, AssetBundle>();
        //ab包映射，key为资源名带后缀，value为ab包
        private Dictionary<string, string> assetsMapDic = new Dictionary<string, string>();
    }
}
