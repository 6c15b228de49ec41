/*
 * Wraps a reward-video ad SDK. The Android and iOS load methods build the same ad slot request and
 * hand it to the SDK with a listener that receives this manager. ShowRewardAd plays whichever of
 * rewardAd or expressRewardAd has been set. The instance is published in Awake, and OnDestroy
 * clears both stored ads.
 */
using UnityEngine;
using ByteDance.Union;

public class PangolinManager : MonoBehaviour
{
    public RewardVideoAd rewardAd;
    public ExpressRewardVideoAd expressRewardAd;

    AdNative adNative = null;

    public static PangolinManager Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The ad native object is created on first access and reused after that; the permission
    /// request runs on every access.
    /// </summary>
    AdNative AdNative
    {
        get
        {
            if (adNative == null)
            {
                adNative = SDK.CreateAdNative();

            }

            SDK.RequestPermissionIfNecessary();

            return adNative;
        }
    }

    public void LoadAndroidRewardAd(string codeID, string userID, string extra)
    {
        // Loading is refused while rewardAd is already set.
        if (rewardAd != null)
        {
            Debug.LogError("广告已经加载");
            return;
        }
        // The slot asks for a 1080x1920 template in vertical orientation with a reward amount of
        // one; the user ID and extra are passed through unchanged.
        var adSlot = new AdSlot.Builder()
            .SetCodeId(codeID)
            .SetSupportDeepLink(true) //是否支持 DeepLink , true 支持
            .SetImageAcceptedSize(1080, 1920)//期望模板广告View的size,单位dp
            .SetRewardName("金币") //奖励名称
            .SetRewardAmount(1)  //奖励数量
            .SetUserID(userID) //用户id（ 可选）
            .SetMediaExtra(extra) //附加参数（可选）
            .SetOrientation(AdOrientation.Vertical) //视频播放方向
            .Build();

        AdNative.LoadRewardVideoAd(adSlot, new RewardVideoAdListener(this));
    }

    public void LoadiOSRewardAd(string codeID, string userID, string extra)
    {
        // This is the same guard as the Android path, checked against expressRewardAd.
        if (expressRewardAd != null)
        {
            Debug.LogError("广告已经加载");
            return;
        }
        Debug.Log("加载广告=========2");

        var adSlot = new AdSlot.Builder()
           .SetCodeId(codeID)//广告位id
           .SetSupportDeepLink(true) //是否支持 DeepLink , true 支持
           .SetImageAcceptedSize(1080, 1920)//期望模板广告View的size,单位dp
           .SetRewardName("金币") //奖励名称
           .SetRewardAmount(1)  //奖励数量
           .SetUserID(userID) //用户id（ 可选）
           .SetMediaExtra(extra) //附加参数（可选）
           .SetOrientation(AdOrientation.Vertical) //视频播放方向
           .Build();

        Debug.Log("加载广告=========3");
        AdNative.LoadExpressRewardAd(adSlot, new RewardVideoAdListener(this));
    }

    public void ShowRewardAd()
    {
        // Loading is asynchronous, so showing is refused until rewardAd (Android) or
        // expressRewardAd (iOS) has been set.
        if (rewardAd == null && expressRewardAd == null)
        {
            Debug.Log("请先加载广告");
            return;
        }
        // When both ads are set, rewardAd is the one shown.
        if (rewardAd != null)
        {
            rewardAd.ShowRewardVideoAd();
        }
        else
        {
            expressRewardAd.ShowRewardVideoAd();
        }
    }

    string GetChannel_Name()
    {
        return PlatformWrapper.Instance.GetChannelName();
    }

    void OnDestroy()
    {
        rewardAd = null;
        expressRewardAd = null;
    }

}
