// Stand-in for Unity's runtime services (namespace UnityEngine): log, application, screen, time,
// prefs, JSON, assets and bundles, textures, materials, cameras, device input and the Java side.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message, ""); }
        public static void LogError(object message) { Write(LogType.Error, message, Trace()); }
        /// <summary>The trace keeps the script's frames, not the engine's reflection calls.</summary>
        public static void LogException(Exception e)
        {
            string trace = string.Join("\n", (e.StackTrace ?? "").Split('\n').TakeWhile(l => !l.Contains("System.Reflection.") && !l.Contains("InvokeStub_")));
            Write(LogType.Exception, e.GetType().Name + ": " + e.Message, trace);
        }
        public static void Assert(bool condition, object message = null)
        {
            if (!condition) Write(LogType.Assert, message ?? "Assertion failed", Trace());
        }
        /// <summary>The caller's nearest frames, as short as Unity's script traces.</summary>
        private static string Trace()
        {
            return string.Join("\n", new System.Diagnostics.StackTrace(2, false).ToString().Split('\n').Take(6));
        }
        private static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.Raise(text, stackTrace, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath { get; set; } = Path.GetTempPath();
        public static string streamingAssetsPath { get; set; } = Path.GetTempPath();
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// Unlike Unity, which closes the player, this only sets a flag on EngineHost, and the
        /// process keeps running.
        /// </summary>
        public static void Quit() { EngineHost.QuitRequested = true; }
        /// <summary>
        /// The URL is only recorded in EngineHost.OpenedUrls and nothing opens it, unlike Unity,
        /// which hands it to the system.
        /// </summary>
        public static void OpenURL(string url) { EngineHost.OpenedUrls.Add(url); }
        internal static void Raise(string condition, string stackTrace, LogType type) { logMessageReceived?.Invoke(condition, stackTrace, type); }
        internal static void ResetLog() { logMessageReceived = null; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
        private static Rect? m_SafeArea;
        public static Rect safeArea { get { return m_SafeArea ?? new Rect(0, 0, width, height); } set { m_SafeArea = value; } }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; set; } = 0.02f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the life of the process, whereas Unity keeps
        /// PlayerPrefs on disk between runs.
        /// </summary>
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Empty in this stub, whereas Unity writes the prefs to disk here.
        /// </summary>
        public static void Save() { }
    }

    /// <summary>Reads and writes public fields only, as Unity's serializer does.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver
            {
                Modifiers = { info =>
                {
                    // Only public fields survive, since IncludeFields takes public fields alone,
                    // so private fields marked SerializeField, which Unity's serializer writes,
                    // are left out here.
                    if (info.Kind != JsonTypeInfoKind.Object) return;
                    for (int i = info.Properties.Count - 1; i >= 0; i--)
                        if (!(info.Properties[i].AttributeProvider is FieldInfo)) info.Properties.RemoveAt(i);
                } }
            }
        };
        public static string ToJson(object obj) { return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            try { return JsonSerializer.Deserialize(json, type, options); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message); }
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes; this.name = name; }
        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return new UTF8Encoding(false).GetString(m_Bytes).TrimStart('\uFEFF'); } }
    }

    public class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }
    public class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } }

    public static class Resources
    {
        private static IEnumerable<KeyValuePair<string, Object>> Under(string path)
        {
            const string root = "Assets/Resources/";
            foreach (var pair in EngineHost.Assets)
            {
                if (!pair.Key.StartsWith(root, StringComparison.OrdinalIgnoreCase)) continue;
                string p = pair.Key.Substring(root.Length);
                int dot = p.LastIndexOf('.');
                if (dot > p.LastIndexOf('/')) p = p.Substring(0, dot);
                if (string.Equals(p, path, StringComparison.OrdinalIgnoreCase) || p.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase))
                    yield return new KeyValuePair<string, Object>(p, pair.Value);
            }
        }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            return Under(path).Where(p => string.Equals(p.Key, path, StringComparison.OrdinalIgnoreCase) && type.IsInstanceOfType(p.Value))
                .Select(p => p.Value).FirstOrDefault();
        }
        /// <summary>
        /// The asset is loaded inside this call, whereas Unity's request completes on a later
        /// frame.
        /// </summary>
        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest { asset = Load(path) }; }
        public static Object[] LoadAll(string path) { return Under(path).Select(p => p.Value).ToArray(); }
    }

    /// <summary>A zip file whose entries are its assets; non-text assets come from EngineHost.Assets.</summary>
    public class AssetBundle : Object
    {
        private Dictionary<string, byte[]> entries;
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static AssetBundle LoadFromFile(string path)
        {
            // This stub reads the file as a zip archive, while Unity's bundles use Unity's own
            // binary format, so a real bundle file fails to decompress here.
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return LoadFromMemory(File.ReadAllBytes(path), path);
        }
        internal static AssetBundle LoadFromMemory(byte[] data, string path)
        {
            var ab = new AssetBundle { entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase) };
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(data)))
                    foreach (ZipArchiveEntry e in zip.Entries)
                        using (var ms = new MemoryStream()) { e.Open().CopyTo(ms); ab.entries[e.FullName] = ms.ToArray(); }
            }
            catch (InvalidDataException) { Debug.LogError("Failed to decompress data for the AssetBundle '" + path + "'."); return null; }
            path = path.Replace('\\', '/');
            int i = path.LastIndexOf("/AssetBundles/", StringComparison.Ordinal);
            ab.name = i >= 0 ? path.Substring(i + "/AssetBundles/".Length) : Path.GetFileName(path);
            return ab;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            if (entries == null) return null;
            string key = entries.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase))
                ?? entries.Keys.FirstOrDefault(k => string.Equals(Path.GetFileName(k), name, StringComparison.OrdinalIgnoreCase));
            if (key == null) return null;
            if (!loaded.TryGetValue(key, out Object asset))
            {
                if (!EngineHost.Assets.TryGetValue(key, out asset))
                {
                    string file = Path.GetFileName(key);
                    asset = new TextAsset(entries[key], file.Substring(0, file.LastIndexOf('.') > 0 ? file.LastIndexOf('.') : file.Length));
                }
                loaded[key] = asset;
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }
        /// <summary>
        /// The asset is loaded at once within the call, unlike Unity's request, which completes
        /// later.
        /// </summary>
        public AssetBundleRequest LoadAssetAsync(string name) { return new AssetBundleRequest { asset = LoadAsset(name) }; }
        public Object[] LoadAssetWithSubAssets(string name)
        {
            Object asset = LoadAsset(name);
            // Unlike Unity, which returns the main asset together with its sub-assets, this gives
            // at most the one asset.
            return asset == null ? new Object[0] : new[] { asset };
        }
        public void Unload(bool unloadAllLoadedObjects)
        {
            entries = null;
            if (unloadAllLoadedObjects) foreach (Object o in loaded.Values) if (o is TextAsset) o.destroyed = true;
            destroyed = true;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        private Color32[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width; this.height = height; pixels = new Color32[width * height];
        }
        public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }
        public void SetPixels32(Color32[] colors) { pixels = (Color32[])colors.Clone(); }
        /// <summary>
        /// Empty, because pixels exist only in the managed array, whereas Unity uploads them to the
        /// GPU here.
        /// </summary>
        public void Apply() { }
        /// <summary>Copies from RenderTexture.active, as the GPU read-back does.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture rt = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    pixels[(destY + y) * width + destX + x] = rt != null ? rt.pixels[((int)source.y + y) * rt.width + (int)source.x + x] : new Color32();
        }
        public byte[] EncodeToPNG()
        {
            var rgba = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[(height - 1 - y) * width + x];
                    int i = (y * width + x) * 4;
                    rgba[i] = c.r; rgba[i + 1] = c.g; rgba[i + 2] = c.b; rgba[i + 3] = c.a;
                }
            using (var ms = new MemoryStream())
            {
                new StbImageWriteSharp.ImageWriter().WritePng(rgba, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
                return ms.ToArray();
            }
        }
        public bool LoadImage(byte[] data)
        {
            StbImageSharp.ImageResult image;
            try { image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            width = image.Width; height = image.Height; pixels = new Color32[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int i = (y * width + x) * 4;
                    pixels[(height - 1 - y) * width + x] = new Color32(image.Data[i], image.Data[i + 1], image.Data[i + 2], image.Data[i + 3]);
                }
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        internal Color32[] pixels;
        public static RenderTexture active { get; set; }
        public int antiAliasing { get; set; } = 1;
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.ARGB32) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width; this.height = height; pixels = new Color32[width * height];
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// The pivot is ignored, unlike Unity, which stores it on the sprite.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// A shader comes back for any name, while Unity returns null when no shader of that name
        /// exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    /// <summary>Keeps the property values set on it.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public Material(Shader shader) { this.shader = shader; }
        public void SetFloat(string name, float value) { props[name] = value; }
        public float GetFloat(string name) { return props.TryGetValue(name, out object v) ? (float)v : 0; }
        public void SetColor(string name, Color value) { props[name] = value; }
        public Color GetColor(string name) { return props.TryGetValue(name, out object v) ? (Color)v : new Color(0, 0, 0, 0); }
        public void SetTexture(string name, Texture value) { props[name] = value; }
        public Texture GetTexture(string name) { return props.TryGetValue(name, out object v) ? (Texture)v : null; }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
    }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
        public float depth { get; set; }
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public RenderTexture targetTexture { get; set; }
        public int cullingMask { get; set; } = -1;
        public Shader replacementShader { get; private set; }
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        /// <summary>
        /// The replacement tag is ignored, whereas Unity uses it to pick which subshaders are
        /// replaced.
        /// </summary>
        public void SetReplacementShader(Shader shader, string replacementTag) { replacementShader = shader; }
        /// <summary>No scene is drawn: the target is cleared to the background colour.</summary>
        public void Render()
        {
            if (targetTexture == null) return;
            // The fill ignores clearFlags, which in Unity decides whether the background colour is
            // used at all.
            Color32 c = backgroundColor;
            for (int i = 0; i < targetTexture.pixels.Length; i++) targetTexture.pixels[i] = c;
        }
    }

    public class Projector : Behaviour
    {
        public Material material { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 10;
        public int ignoreLayers { get; set; }
        public float nearClipPlane { get; set; } = 0.1f;
        public float farClipPlane { get; set; } = 100;
    }

    public class AudioSource : Behaviour { public bool mute { get; set; } }
    public class Canvas : Behaviour { }
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
    }
    public class Collider : Component { }
    public class Collider2D : Behaviour { }
    public class Collision { public GameObject gameObject { get; set; } }
    public class Collision2D { public GameObject gameObject { get; set; } }

    public struct LocationInfo { public float latitude, longitude; }
    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }
    public class LocationService
    {
        public LocationServiceStatus status { get; private set; }
        /// <summary>The device's last fix; the host or a test sets it.</summary>
        public LocationInfo lastData { get; set; }
        /// <summary>
        /// Status goes straight to Running, skipping the Initializing state that Unity passes
        /// through first.
        /// </summary>
        public void Start() { status = LocationServiceStatus.Running; }
    }
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static LocationService location { get; } = new LocationService();
    }
    public static class SystemInfo { public static float batteryLevel { get; set; } = -1; }
    public static class QualitySettings
    {
        private static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }
    public static class ScreenCapture
    {
        /// <summary>Nothing is drawn, so the screenshot is a blank PNG of the screen's size.</summary>
        public static void CaptureScreenshot(string filename)
        {
            // The file is written at once inside the call, whereas Unity writes it at the end of
            // the frame.
            File.WriteAllBytes(filename, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
        }
    }

    /// <summary>The device's Java side: calls are recorded in EngineHost.AndroidCalls and answered from EngineHost.AndroidAnswers.</summary>
    public class AndroidJavaObject : IDisposable
    {
        private readonly string target;
        /// <summary>
        /// The constructor arguments are ignored, whereas Unity passes them to the Java
        /// constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { target = className; }
        public void Call(string methodName, params object[] args) { EngineHost.AndroidCalls.Add((target, methodName, args)); }
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return EngineHost.AndroidAnswers.TryGetValue(methodName, out object v) ? (T)v : default(T);
        }
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(target + "." + fieldName);
            return EngineHost.AndroidAnswers.TryGetValue(fieldName, out object v) ? (T)v : default(T);
        }
        /// <summary>
        /// Empty here, whereas Unity releases the Java reference on Dispose.
        /// </summary>
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }

    /// <summary>A real request over HttpClient (HttpClient.DefaultProxy applies), or a local file read.</summary>
    internal class WebTransfer
    {
        public bool done, networkError;
        public long responseCode, received, length = -1;
        public byte[] data = new byte[0];
        public string error;

        public WebTransfer(string method, string url, byte[] body)
        {
            if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                if (File.Exists(path)) { data = File.ReadAllBytes(path); responseCode = 200; }
                else { networkError = true; error = "Cannot open file: " + path; }
                done = true;
                return;
            }
            Task.Run(() => Run(method, url, body));
        }

        private async Task Run(string method, string url, byte[] body)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                using (var request = new HttpRequestMessage(new HttpMethod(method), url))
                {
                    if (body != null) request.Content = new ByteArrayContent(body);
                    using (HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                    {
                        responseCode = (long)response.StatusCode;
                        length = response.Content.Headers.ContentLength ?? -1;
                        var ms = new MemoryStream();
                        var buffer = new byte[16384];
                        using (Stream s = await response.Content.ReadAsStreamAsync())
                            for (int n; (n = await s.ReadAsync(buffer, 0, buffer.Length)) > 0;) { ms.Write(buffer, 0, n); received += n; }
                        data = ms.ToArray();
                        if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e) { networkError = true; error = "Cannot connect to destination host: " + e.Message; }
            done = true;
        }

        public float progress { get { return done ? 1 : length > 0 ? (float)received / length : 0; } }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private readonly WebTransfer transfer;
        public WWW(string url) { this.url = url; transfer = new WebTransfer("GET", url, null); }
        public string url { get; }
        public bool isDone { get { return transfer.done; } }
        public override bool keepWaiting { get { return !transfer.done; } }
        public float progress { get { return transfer.progress; } }
        public string error { get { return transfer.done ? transfer.error : null; } }
        public byte[] bytes { get { return transfer.data; } }
        public string text { get { return Encoding.UTF8.GetString(transfer.data); } }
        /// <summary>
        /// Empty, so the transfer goes on, unlike Unity, which aborts the request.
        /// </summary>
        public void Dispose() { }
    }
}
