/*
 * Small helpers the rest of the code shares: a find-or-create lookup for singleton components,
 * path joining that turns backslashes into forward slashes, file reads and writes that log
 * exceptions and return null or false instead of throwing, and two checks on the network state.
 * Callers of the Safe helpers test the result for null or false rather than catching.
 */
using System;
using System.IO;
using UnityEngine;

namespace MelmeLix
{
    /// <summary>
    /// Shared helpers: singleton objects, Unity-style paths, file access that never throws, and
    /// the network state.
    /// </summary>
    public static class GameUtility
    {
        /// <summary>
        /// Finds the object of that name holding T, or makes it; kept across scenes when asked.
        /// </summary>
        public static T GetInstance<T>(ref T instance, string name, bool dontDestroy) where T : Component
        {
            // The ref field is the cache; a destroyed Unity object compares equal to null, so it
            // is looked up again.
            if (instance == null)
            {
                GameObject go = GameObject.Find(name);
                if (go == null)
                {
                    // The same name is used to find and to create, so a later lookup finds this
                    // object.
                    go = new GameObject(name);
                }
                // An existing component is reused, so no second copy is added.
                instance = go.GetComponent<T>();
                if (instance == null)
                {
                    instance = go.AddComponent<T>();
                }
                // Applied only when the lookup runs; a cached instance returns without it.
                if (dontDestroy)
                {
                    UnityEngine.Object.DontDestroyOnLoad(go);
                }
            }
            return instance;
        }

        public static string FormatToUnityPath(string path)
        {
            // Only backslashes change; "a\b/c" gives "a/b/c".
            return path.Replace("\\", "/");
        }

        public static string CombineToUnityPath(string path, string subPath)
        {
            // Path.Combine returns subPath alone when it is rooted; "C:\data" and "AssetBundles"
            // give "C:/data/AssetBundles".
            return FormatToUnityPath(Path.Combine(path, subPath));
        }

        public static string SafeReadAllText(string path)
        {
            try
            {
                // A missing file and a failed read both give null, so callers cannot tell them
                // apart.
                return File.Exists(path) ? File.ReadAllText(path) : null;
            }
            catch (Exception ex)
            {
                Debug.Log("SafeReadAllText " + path + " : " + ex.Message);
                return null;
            }
        }

        public static string[] SafeReadAllLines(string path)
        {
            try
            {
                return File.Exists(path) ? File.ReadAllLines(path) : null;
            }
            catch (Exception ex)
            {
                Debug.Log("SafeReadAllLines " + path + " : " + ex.Message);
                return null;
            }
        }

        public static bool SafeWriteAllBytes(string path, byte[] bytes)
        {
            try
            {
                // The folder is created first, so a write into a new folder does not fail.
                CheckFileAndCreateDirWhenNeeded(path);
                File.WriteAllBytes(path, bytes);
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError("SafeWriteAllBytes " + path + " : " + ex.Message);
                return false;
            }
        }

        public static bool SafeRenameFile(string sourceFileName, string destFileName)
        {
            try
            {
                // The true flag lets the move replace an existing destination file.
                File.Move(sourceFileName, destFileName, true);
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError("SafeRenameFile " + sourceFileName + " : " + ex.Message);
                return false;
            }
        }

        public static void CheckFileAndCreateDirWhenNeeded(string filePath)
        {
            string dir = Path.GetDirectoryName(filePath);
            // A bare file name such as "a.txt" has an empty directory, and nothing is created.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        public static bool NetAvailable
        {
            // Every state other than NotReachable counts, mobile data included.
            get { return Application.internetReachability != NetworkReachability.NotReachable; }
        }

        public static bool IsWifi
        {
            // Only local-area-network reachability counts as wifi; mobile data gives false.
            get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
        }
    }
}
