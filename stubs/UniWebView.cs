// Stand-in for UniWebView, a browser that is not rebuilt: it holds its events and raises them the
// way a web view would when a page is loaded or fails, a uniwebview:// message arrives (its query
// becomes Args), a key is pressed, the screen turns, or the view is closed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UniWebViewMessage
{
    public Dictionary<string, string> Args { get; } = new Dictionary<string, string>();

    public UniWebViewMessage(string rawMessage)
    {
        int colon = rawMessage.IndexOf("://", StringComparison.Ordinal);
        string rest = rawMessage.Substring(colon + 3);
        int q = rest.IndexOf('?');
        if (q < 0) return;
        foreach (string pair in rest.Substring(q + 1).Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] kv = pair.Split('=', 2);
            Args[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : "";
        }
    }
}

public class UniWebView : MonoBehaviour
{
    public delegate void PageStartedDelegate(UniWebView webView, string url);
    public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
    public delegate void PageErrorReceivedDelegate(UniWebView webView, int errorCode, string errorMessage);
    public delegate void MessageReceivedDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate bool ShouldCloseDelegate(UniWebView webView);
    public delegate void KeyCodeReceivedDelegate(UniWebView webView, int keyCode);
    public delegate void OrientationChangedDelegate(UniWebView webView, ScreenOrientation orientation);

    public event PageStartedDelegate OnPageStarted;
    public event PageFinishedDelegate OnPageFinished;
    public event PageErrorReceivedDelegate OnPageErrorReceived;
    public event MessageReceivedDelegate OnMessageReceived;
    public event ShouldCloseDelegate OnShouldClose;
    public event KeyCodeReceivedDelegate OnKeyCodeReceived;
    public event OrientationChangedDelegate OnOrientationChanged;

    public void Load(string url)
    {
        if (url.StartsWith("uniwebview://", StringComparison.OrdinalIgnoreCase))
        {
            OnMessageReceived?.Invoke(this, new UniWebViewMessage(url));
            return;
        }
        OnPageStarted?.Invoke(this, url);
        if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && (uri.Scheme == "http" || uri.Scheme == "https" || uri.Scheme == "file"))
            OnPageFinished?.Invoke(this, 200, url);
        else
            OnPageErrorReceived?.Invoke(this, -1002, "unsupported URL");
    }

    public void PressKey(int keyCode) { OnKeyCodeReceived?.Invoke(this, keyCode); }
    public void Rotate(ScreenOrientation orientation) { OnOrientationChanged?.Invoke(this, orientation); }

    /// <summary>The user closes the view: it goes when no handler answers false.</summary>
    public void Close()
    {
        bool close = true;
        if (OnShouldClose != null)
            foreach (ShouldCloseDelegate d in OnShouldClose.GetInvocationList()) close &= d(this);
        if (close) Destroy(gameObject);
    }
}
