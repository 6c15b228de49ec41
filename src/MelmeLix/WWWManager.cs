/*
 * Runs downloads as coroutines on this component: a WWW fetch handed back to a callback, a file
 * download saved under the persistent data path, and an AssetBundle fetch. Each in-flight request
 * is recorded in wwwDownload or webRequest and cleared when it finishes, and GetProcess reads
 * those fields to report progress. Each field holds one request, so reported progress is
 * meaningful when only one download of each kind runs at a time. Failures reach the callback as
 * null or DownloadStatus.Failed rather than as exceptions.
 */
using UnityEngine.Networking;
using System.Collections;
using System;
using System.IO;
using UnityEngine;
using XLua;

namespace MelmeLix
{
    [LuaCallCSharp]
    [Hotfix]
    public class WWWManager : MonoBehaviour
    {
        private static WWWManager _instance;
        public static WWWManager Instance
        {
            get { return GameUtility.GetInstance(ref _instance, "_WWWManager", true); }
        }

        UnityWebRequest webRequest;
        WWW wwwDownload;

        public void Download(string url, Action<WWW> done, float delay = 0f)
        {
            // A null callback becomes a no-op so the coroutine can call it without checks.
            if (done == null)
                done = (WWW www) => { };

            StartCoroutine(IEDownload(url, done, delay));
        }

        IEnumerator IEDownload(string url, Action<WWW> done, float delay)
        {
            yield return new WaitForSeconds(delay);
            // The using block disposes the WWW once the callback returns, so the callback must
            // copy its bytes or text rather than keep the object.
            using (WWW www = new WWW(url))
            {
                wwwDownload = www;
                yield return www;
                wwwDownload = null;
                if (!string.IsNullOrEmpty(www.error))
                {
                    Debug.Log(string.Format("{0}：{1}", url, www.error));
                    // Errors are reported as a null argument, so callbacks must check for null.
                    done(null);
                    yield break;
                }

                if (www.isDone)
                {
                    done(www);
                }
            }
        }

        public void BackgroupDownload(string url, string path, Action<DownloadStatus> done, float delay = 0f)
        {
            if (done == null)
                done = (DownloadStatus status) => { };

            StartCoroutine(OnBackgroupDownload(url, path, done, delay));
        }

        IEnumerator OnBackgroupDownload(string url, string path, Action<DownloadStatus> done, float delay)
        {
            // The path is taken relative to the persistent data folder.
            path = GameUtility.CombineToUnityPath(Application.persistentDataPath, path);
            // Rejects paths that resolve outside the folder, for example one containing "../",
            // before anything is requested.
            if (!IsInsideFolder(Application.persistentDataPath, path))
            {
                Debug.Log("download path outside persistent data path : " + path);
                done(DownloadStatus.Failed);
                yield break;
            }

            UnityWebRequest request = UnityWebRequest.Get(url);
            webRequest = request;
            yield return request.Send();
            webRequest = null;

            // Any status other than 200, including other 2xx codes, counts as failure.
            if (request.isNetworkError || request.responseCode != 200)
            {
                Debug.Log(request.error);
                Debug.Log("download url = " + url);
                Debug.Log("response code : " + request.responseCode);
                request.Dispose();
                done(DownloadStatus.Failed);
                yield break;
            }
            // The data is copied out before Dispose releases the request and its download handler.
            byte[] result = request.downloadHandler.data;
            request.Dispose();

            GameUtility.SafeWriteAllBytes(path, result);
            done(DownloadStatus.Done);
        }

        private static bool IsInsideFolder(string baseFolder, string path)
        {
            try
            {
                // The trailing separator stops a sibling such as ".../data2/file" from matching
                // root ".../data"; the ordinal comparison is case-sensitive.
                string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                // Paths that GetFullPath cannot resolve count as outside.
                return false;
            }
        }

        public void GetAssetBundle(string url, Action<AssetBundle> done)
        {
            StartCoroutine(OnLoadAssetBundle(url, done));
        }

        IEnumerator OnLoadAssetBundle(string url, Action<AssetBundle> done)
        {
            UnityWebRequest request = UnityWebRequestAssetBundle.GetAssetBundle(url);
            webRequest = request;
            yield return request.Send();
            webRequest = null;

            if (request.isNetworkError || request.responseCode != 200)
            {
                request.Dispose();
                done(null);
                yield break;
            }

            // The bundle is extracted before Dispose releases the request; done receives null on
            // network or status failure.
            AssetBundle ab = DownloadHandlerAssetBundle.GetContent(request);
            request.Dispose();
            done(ab);
        }

        /// <summary>
        /// Returns the WWW progress first, then the web request's download progress, in the range 0
        /// to 1, and 0 when nothing is in flight.
        /// </summary>
        public float GetProcess()
        {
            if (wwwDownload != null)
            {
                return wwwDownload.progress;
            }
            else if (webRequest != null)
            {
                return webRequest.downloadProgress;
            }
            return 0;
        }
    }
}
