/*
 * Logs each playback event of a reward video ad. On show, close, completion and error it clears
 * both reward-ad slots on the PangolinManager singleton, so the manager holds no reward ad
 * afterwards. Click and reward-verify events are only logged, so the verify flag, amount and name
 * go nowhere else.
 */
using ByteDance.Union;
using UnityEngine;
/// <summary>
/// 激励广告互动
/// </summary>
class RewardAdInteractionListener : IRewardAdInteractionListener
{
    PangolinManager instance;
    public RewardAdInteractionListener(PangolinManager instance)
    {
        this.instance = instance;
    }
    public void OnAdClose()
    {
        Debug.Log("关闭广告");
        // Both slots are cleared because the same listener type is attached to plain and express
        // reward ads alike, and it does not track which one it belongs to.
        PangolinManager.Instance.rewardAd = null;
        PangolinManager.Instance.expressRewardAd = null;
    }

    public void OnAdShow()
    {
        Debug.Log("广告展示");
        // rewardAd and expressRewardAd are cleared on show, close, completion and error, so after
        // any of these events the manager holds no reward ad.
        PangolinManager.Instance.rewardAd = null;
        PangolinManager.Instance.expressRewardAd = null;
    }

    public void OnAdVideoBarClick()
    {
        Debug.Log("视频被点击");
    }

    public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
    {
        Debug.Log("奖励发放==="+ rewardVerify+ "rewardAmount===="+ rewardAmount+ "rewardName===="+ rewardName);
    }

    public void OnVideoComplete()
    {
        Debug.Log("视频播放完毕");
        PangolinManager.Instance.rewardAd = null;
        PangolinManager.Instance.expressRewardAd = null;
    }

    public void OnVideoError()
    {
        Debug.Log("视频播放错误");
        PangolinManager.Instance.rewardAd = null;
        PangolinManager.Instance.expressRewardAd = null;
    }
}
