/*
 * Handles the result of loading a reward video ad. On success it attaches an interaction listener
 * and a download listener to the loaded ad, stores the ad in the matching slot of the
 * PangolinManager singleton, and asks the manager to show it straight away. Load errors are only
 * logged, with their code and message.
 */
using ByteDance.Union;
using UnityEngine;
class RewardVideoAdListener : IRewardVideoAdListener
{
    PangolinManager pangolinManager;
    public RewardVideoAdListener(PangolinManager pangolinManager)
    {
        this.pangolinManager = pangolinManager;
    }

    public void OnError(int code, string message)
    {
        Debug.Log("======code======"+ code);
        Debug.Log("=======message======="+message);
    }

    public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
    {

        Debug.Log("加载广告=========4");
        ad.SetRewardAdInteractionListener(new RewardAdInteractionListener(PangolinManager.Instance));
        ad.SetDownloadListener(new AppDownloadListener(PangolinManager.Instance));
        // The slot is filled before ShowRewardAd is called, so the ad is already held by the
        // manager when showing is requested.
        PangolinManager.Instance.expressRewardAd = ad;
        PangolinManager.Instance.ShowRewardAd();
       
    }

    public void OnRewardVideoAdLoad(RewardVideoAd ad)
    {
        Debug.Log("加载广告=========5");
        ad.SetRewardAdInteractionListener(new RewardAdInteractionListener(PangolinManager.Instance));
        ad.SetDownloadListener(new AppDownloadListener(PangolinManager.Instance));
        PangolinManager.Instance.rewardAd = ad;
        PangolinManager.Instance.ShowRewardAd();

    }

    public void OnRewardVideoCached()
    {
    }
}
