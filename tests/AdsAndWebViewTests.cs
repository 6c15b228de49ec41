/*
 * Each test resets the engine and records every Unity log message, because some ad outcomes show
 * only as log lines. PangolinManager is checked through AdNative.LastAd: the slot it builds, the
 * listeners it attaches, how often the ad is shown, and whether it clears its stored ad.
 * CustomUniWebView's add and remove-all listener pairs are run twice through one fixed sequence of
 * load, key, rotate and close events.
 */
using System;
using System.Collections.Generic;
using ByteDance.Union;
using UnityEngine;
using Xunit;

/// <summary>Reward ads through PangolinManager, and CustomUniWebView's listeners, on their stand-ins.</summary>
public class AdsAndWebViewTests
{
    /// <summary>
    /// The log handler is attached after the reset, so only messages from the current test reach
    /// the returned list.
    /// </summary>
    private static List<string> NewSceneWithLog()
    {
        EngineHost.Reset();
        var log = new List<string>();
        Application.logMessageReceived += (message, stack, type) => log.Add(message);
        return log;
    }

    [Fact]
    public void AnAndroidRewardAdIsLoadedShownAndLetGo()
    {
        List<string> log = NewSceneWithLog();
        var manager = new GameObject("ads").AddComponent<PangolinManager>();
        // The slot carries the code, user and extra given, plus a fixed reward name, an amount of
        // 1 and vertical orientation; the ad is shown once, the reward line is logged, and
        // rewardAd ends null.
        manager.LoadAndroidRewardAd("code1", "user1", "extra1");
        RewardVideoAd ad = AdNative.LastAd;
        AdSlot slot = ad.Slot;
        Assert.Equal(("code1", "user1", "extra1", "金币", 1, AdOrientation.Vertical), (slot.CodeId, slot.UserId, slot.MediaExtra, slot.RewardName, slot.RewardAmount, slot.Orientation));
        Assert.Equal(("RewardAdInteractionListener", "AppDownloadListener"), (ad.InteractionListener.GetType().Name, ad.DownloadListener.GetType().Name));
        Assert.Equal(1, ad.ShowCount);
        Assert.Contains("奖励发放===Truerewardamount====1rewardName====金币", log, StringComparer.OrdinalIgnoreCase);
        Assert.Null(manager.rewardAd);

        manager.LoadAndroidRewardAd("code2", "user1", "");
        Assert.NotSame(ad, AdNative.LastAd);
        ad = AdNative.LastAd;
        // Once an ad is stored, a load creates nothing new and logs the already-loaded message
        // last.
        manager.rewardAd = ad;
        manager.LoadAndroidRewardAd("code3", "user1", "");
        Assert.Same(ad, AdNative.LastAd);
        Assert.Equal("广告已经加载", log[log.Count - 1]);

        manager.rewardAd = null;
        // An empty code id ends with the error message logged and no ad stored.
        manager.LoadAndroidRewardAd("", "user1", "");
        Assert.Contains("=======message=======code id is empty", log);
        Assert.Null(manager.rewardAd);
    }

    [Fact]
    public void AnIOSRewardAdIsShownAndLetGoSoTheNextLoadIsTaken()
    {
        NewSceneWithLog();
        var manager = new GameObject("ads").AddComponent<PangolinManager>();
        manager.LoadiOSRewardAd("ios1", "user", "x");
        RewardVideoAd first = AdNative.LastAd;
        Assert.IsType<ExpressRewardVideoAd>(first);
        Assert.Equal(1, first.ShowCount);
        // Because expressRewardAd is cleared after showing, the next load builds and shows a fresh
        // ad.
        Assert.Null(manager.expressRewardAd);
        manager.LoadiOSRewardAd("ios2", "user", "x");
        Assert.NotSame(first, AdNative.LastAd);
        Assert.Equal(1, AdNative.LastAd.ShowCount);
    }

    [Fact]
    public void WebViewListenersAreRecordedAndTakenBackExactly()
    {
        NewSceneWithLog();
        var view = new GameObject("web").AddComponent<CustomUniWebView>();
        var heard = new List<string>();
        view.AddPageStartedListener((v, url) => heard.Add("started " + url));
        view.AddPageFinishedListener((v, code, url) => heard.Add("finished " + code));
        view.AddPageErrReceivedListener((v, code, message) => heard.Add("error " + code));
        view.AddMessageReceivedListener((v, message) => heard.Add("message " + view.GetValueByKey(message, "room")));
        view.AddKeyCodeReceivedListener((v, key) => heard.Add("key " + key));
        view.AddOrientationChangedListener((v, o) => heard.Add("turned " + o));
        view.AddShouldCloseListener(v => { heard.Add("close?"); return false; });
        // This handler is attached straight to the event, not through an Add method, so the
        // RemoveAll calls do not detach it; it is the only entry on the second run.
        view.OnPageFinished += (v, code, url) => heard.Add("direct " + code);

        Action raiseAll = () =>
        {
            view.Load("http://game.example/page");
            // A string that is not a URL raises started, then an error with code -1002, and no
            // finished event.
            view.Load("not a url");
            view.Load("uniwebview://join?room=88&x=1");
            view.PressKey(4);
            view.Rotate(ScreenOrientation.LandscapeLeft);
            view.Close();
        };
        raiseAll();
        Assert.Equal(new[] { "started http://game.example/page", "finished 200", "direct 200", "started not a url", "error -1002",
            "message 88", "key 4", "turned LandscapeLeft", "close?" }, heard);
        // The close listener returned false, so the view still exists after Close.
        Assert.NotNull((object)view.gameObject);

        heard.Clear();
        view.RemoveAllStartedListener();
        view.RemoveAllPageFinishedListener();
        view.RemoveAllPageErrReceivedListener();
        view.RemoveAllMessageReceivedListener();
        view.RemoveAllKeyCodeReceivedListener();
        view.RemoveAllOrientationChangedListener();
        view.RemoveAllShouldCloseListener();
        raiseAll();
        Assert.Equal(new[] { "direct 200" }, heard);
        // With no close listener left, Close destroys the view, and Unity's overloaded equality
        // then reports it as null.
        Assert.True(view == null);

        // A missing key throws instead of returning null. GenUUID gives 32 lowercase hex digits
        // and differs on each call.
        Assert.Throws<KeyNotFoundException>(() => view.GetValueByKey(new UniWebViewMessage("uniwebview://a?b=1"), "c"));
        string id = view.GenUUID();
        Assert.Matches("^[0-9a-f]{32}$", id);
        Assert.NotEqual(id, view.GenUUID());
    }
}
