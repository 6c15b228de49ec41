/*
 * Fetches a remote version file through WWWManager, parses it as JSON into AppVersion, and reports
 * to one callback whether its version string equals the one in the version file in the persistent
 * bundle folder. The download starts in the constructor, so creating the object is the whole call.
 * A failed download schedules the next try from DownloadCompleted until the tries run out. The
 * static helpers read, hash and write that same local file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

namespace MelmeLix
{
    public enum DownloadStatus
    {
        Done,
        Failed
    }

    public enum VersionResType
    {
        DownloadFail,
        DownloadSuccess,
        Different,
        Unusual
    }

    public static class NetworkType
    {
        /// <summary>The online servers, GameConfig.GetNetworkType() 1.</summary>
        public const int CQServer = 1;
    }

    /// <summary>
    /// Downloads the remote version file, trying again after the delay, and compares its version
    /// with the local version.txt's.
    /// </summary>
    public class DownloadVersionFile
    {
        private readonly string url;
        private readonly float delay;
        /// <summary>
        /// Counts every attempt, the first included: 3 gives the first download and up to two
        /// retries, while 0 or 1 gives a single attempt.
        /// </summary>
        private int triesLeft;
        private readonly Action<VersionResType, AppVersion> onCompleted;

        public DownloadVersionFile(string url, int tries, float delay, Action<VersionResType, AppVersion> callback)
        {
            this.url = url;
            this.triesLeft = tries;
            this.delay = delay;
            this.onCompleted = callback;
            // The first attempt goes out with no delay; only retries wait.
            WWWManager.Instance.Download(url, DownloadCompleted, 0f);
        }

        private void DownloadCompleted(WWW www)
        {
            if (www == null)
            {
                // Trace with tries 3: a null result leaves 2 and retries, the next leaves 1 and
                // retries, the third leaves 0 and reports DownloadFail with a null version.
                if (--triesLeft > 0)
                {
                    WWWManager.Instance.Download(url, DownloadCompleted, delay);
                }
                else
                {
                    onCompleted(VersionResType.DownloadFail, null);
                }
                return;
            }

            AppVersion remote = ParseVersion(www.text);
            if (remote == null)
            {
                // A file that downloads but does not parse is not retried.
                onCompleted(VersionResType.Unusual, null);
                return;
            }

            AppVersion local = GetLocalVersionForApp();
            // A missing or unparsable local file counts as Different; in both outcomes the remote
            // version is handed over.
            onCompleted(local != null && local.version == remote.version ? VersionResType.DownloadSuccess : VersionResType.Different, remote);
        }

        private static AppVersion ParseVersion(string text)
        {
            try
            {
                AppVersion version = JsonUtility.FromJson<AppVersion>(text);
                // A parsed object with an empty version counts the same as a parse failure.
                return version == null || string.IsNullOrEmpty(version.version) ? null : version;
            }
            catch (Exception ex)
            {
                Debug.Log("version file parse error : " + ex.Message);
                return null;
            }
        }

        private static string LocalVersionPath
        {
            get { return AssetBundleUtility.GetPersistentDataPath(GameConfig.VersionName); }
        }

        public static string GetLocalVersionMD5()
        {
            if (!File.Exists(LocalVersionPath))
            {
                // A missing file gives an empty string; otherwise the hash is 32 lowercase hex
                // digits with the dashes removed.
                return "";
            }
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(LocalVersionPath))).Replace("-", "").ToLower();
            }
        }

        public static AppVersion GetLocalVersionForApp()
        {
            // A missing or unreadable file yields no text and ends as null through ParseVersion's
            // catch or null check.
            return ParseVersion(GameUtility.SafeReadAllText(LocalVersionPath));
        }

        public static void WriteLocalVersionFile(AppVersion version)
        {
            // SafeWriteAllBytes creates the folder first; a failed write is logged, not thrown.
            GameUtility.SafeWriteAllBytes(LocalVersionPath, System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(version)));
        }
    }
}
