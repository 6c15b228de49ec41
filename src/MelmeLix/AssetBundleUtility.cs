/*
 * Builds the paths and names the bundle code works with: asset paths under Assets/ plus
 * GameConfig.AssetsFolderName, lowercase bundle names ending in GameConfig.AssetBundleSuffix, and
 * bundle folders under the persistent and streaming-assets roots. Folder paths are joined through
 * GameUtility.CombineToUnityPath, so they come out with forward slashes.
 */
using UnityEngine;

namespace MelmeLix
{
    /// <summary>
    /// Maps asset paths to bundle names, and bundle names to the folders that hold them.
    /// </summary>
    public static class AssetBundleUtility
    {
        /// <summary>
        /// Ends in a slash, so stripping it from a path leaves no leading slash on the bundle name.
        /// </summary>
        private const string AssetsRoot = "Assets/" + GameConfig.AssetsFolderName + "/";

        /// <summary>"LuaScripts" gives "Assets/Resources/LuaScripts".</summary>
        public static string PackagePathToAssetsPath(string assetPath)
        {
            return AssetsRoot + assetPath;
        }

        /// <summary>"Assets/Resources/LuaScripts" gives "luascripts.assetbundle".</summary>
        public static string AssetBundlePathToAssetBundleName(string assetPath)
        {
            // A path without this root is not cut and is lowercased whole, so "UI/Patch" gives
            // "ui/patch" followed by the suffix.
            if (assetPath.StartsWith(AssetsRoot))
            {
                assetPath = assetPath.Substring(AssetsRoot.Length);
            }
            return assetPath.ToLower() + GameConfig.AssetBundleSuffix;
        }

        public static string GetPersistentDataPath(string assetPath = null)
        {
            string path = GameUtility.CombineToUnityPath(Application.persistentDataPath, GameConfig.AssetBundlesFolderName);
            // A null or empty assetPath gives the bundle folder itself.
            return string.IsNullOrEmpty(assetPath) ? path : GameUtility.CombineToUnityPath(path, assetPath);
        }

        public static string GetStreamingAssetsDataPath()
        {
            return GameUtility.CombineToUnityPath(Application.streamingAssetsPath, GameConfig.AssetBundlesFolderName);
        }

        public static string GetPlatformName(RuntimePlatform platform)
        {
            switch (platform)
            {
                case RuntimePlatform.Android:
                    return "Android";
                case RuntimePlatform.IPhonePlayer:
                    return "iOS";
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.WindowsEditor:
                    return "Windows";
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.OSXEditor:
                    return "OSX";
                default:
                    // Any other platform falls back to its enum name, such as WebGLPlayer giving
                    // "WebGLPlayer"; player and editor of one system share a name.
                    return platform.ToString();
            }
        }
    }
}
