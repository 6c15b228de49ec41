// Stand-in for Unity's modules: UnityEngine.Events, .SceneManagement, .Video, .Networking and
// .Assertions. Called members only.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> listeners = new List<Delegate>();
        public void RemoveAllListeners() { listeners.Clear(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        /// <summary>Applied at the start of the next frame, as Unity does.</summary>
        public static void LoadScene(string sceneName) { EngineHost.LoadScene(sceneName); }
        internal static void RaiseLoaded(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }
        internal static void ResetEvents() { sceneLoaded = null; }
    }
}

namespace UnityEngine.Video
{
    /// <summary>Decodes nothing: advances one frame a frame up to frameCount.</summary>
    public class VideoPlayer : Behaviour
    {
        public long frame { get; set; }
        public ulong frameCount { get; set; }
        private void Update()
        {
            if (frame + 1 < (long)frameCount) frame++;
        }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>
    /// Declares no members; Unity's Assert offers checks such as IsTrue and AreEqual.
    /// </summary>
    public static class Assert { }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal WebTransfer transfer;
        public byte[] data { get { return transfer?.data; } }
        public string text { get { return transfer == null ? null : Encoding.UTF8.GetString(transfer.data); } }
    }

    public class DownloadHandlerAssetBundle : DownloadHandler
    {
        internal string url;
        public static AssetBundle GetContent(UnityWebRequest www)
        {
            var handler = (DownloadHandlerAssetBundle)www.downloadHandler;
            return AssetBundle.LoadFromMemory(handler.data, handler.url);
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        /// <summary>
        /// progress still comes from AsyncOperation, so it only reads 0 or 1; Unity reports the
        /// transfer's progress.
        /// </summary>
        public override bool isDone { get { return webRequest.isDone; } }
    }

    public class UnityWebRequest : IDisposable
    {
        private byte[] body;
        private WebTransfer transfer;
        public string url { get; set; }
        public string method { get; set; } = "GET";
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }
        public static UnityWebRequest Put(string uri, string bodyData) { return new UnityWebRequest { url = uri, method = "PUT", body = Encoding.UTF8.GetBytes(bodyData) }; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            transfer = new WebTransfer(method, url, body);
            downloadHandler.transfer = transfer;
            return new UnityWebRequestAsyncOperation { webRequest = this };
        }
        public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }
        public bool isDone { get { return transfer != null && transfer.done; } }
        public bool isNetworkError { get { return isDone && transfer.networkError; } }
        public long responseCode { get { return transfer?.responseCode ?? 0; } }
        public string error { get { return isDone ? transfer.error : null; } }
        public float downloadProgress { get { return transfer?.progress ?? 0; } }
        public void Dispose() { }
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri)
        {
            return new UnityWebRequest { url = uri, downloadHandler = new DownloadHandlerAssetBundle { url = uri } };
        }
    }
}
