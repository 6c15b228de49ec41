// Stand-in for the Pangle ad SDK (namespace ByteDance.Union), an ad service that is not rebuilt:
// a load hands the listener an ad built from the slot, and showing it runs the interaction
// listener through show, reward and close. A load with an empty code id answers OnError.
namespace ByteDance.Union
{
    public enum AdOrientation { Vertical = 1, Horizontal = 2 }

    public sealed class AdSlot
    {
        public string CodeId { get; private set; }
        public bool SupportDeepLink { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public string RewardName { get; private set; }
        public int RewardAmount { get; private set; }
        public string UserId { get; private set; }
        public string MediaExtra { get; private set; }
        public AdOrientation Orientation { get; private set; }

        public sealed class Builder
        {
            private readonly AdSlot slot = new AdSlot();
            public Builder SetCodeId(string codeId) { slot.CodeId = codeId; return this; }
            public Builder SetSupportDeepLink(bool support) { slot.SupportDeepLink = support; return this; }
            public Builder SetImageAcceptedSize(int width, int height) { slot.Width = width; slot.Height = height; return this; }
            public Builder SetRewardName(string name) { slot.RewardName = name; return this; }
            public Builder SetRewardAmount(int amount) { slot.RewardAmount = amount; return this; }
            public Builder SetUserID(string userId) { slot.UserId = userId; return this; }
            public Builder SetMediaExtra(string extra) { slot.MediaExtra = extra; return this; }
            public Builder SetOrientation(AdOrientation orientation) { slot.Orientation = orientation; return this; }
            public AdSlot Build() { return slot; }
        }
    }

    public interface IRewardVideoAdListener
    {
        void OnError(int code, string message);
        void OnRewardVideoAdLoad(RewardVideoAd ad);
        void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad);
        void OnRewardVideoCached();
    }

    public interface IRewardAdInteractionListener
    {
        void OnAdShow();
        void OnAdVideoBarClick();
        void OnAdClose();
        void OnVideoComplete();
        void OnVideoError();
        void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName);
    }

    public interface IAppDownloadListener
    {
        void OnIdle();
        void OnDownloadActive(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadPaused(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadFailed(long totalBytes, long currBytes, string fileName, string appName);
        void OnDownloadFinished(long totalBytes, string fileName, string appName);
        void OnInstalled(string fileName, string appName);
    }

    public class RewardVideoAd
    {
        public AdSlot Slot { get; }
        public IRewardAdInteractionListener InteractionListener { get; private set; }
        public IAppDownloadListener DownloadListener { get; private set; }
        public int ShowCount { get; private set; }
        internal RewardVideoAd(AdSlot slot) { Slot = slot; }
        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener) { InteractionListener = listener; }
        public void SetDownloadListener(IAppDownloadListener listener) { DownloadListener = listener; }
        public void ShowRewardVideoAd()
        {
            // Raises show, reward and close before returning, with the reward always verified and
            // OnVideoComplete never raised; the real SDK raises them while and after the video
            // plays.
            ShowCount++;
            InteractionListener?.OnAdShow();
            InteractionListener?.OnRewardVerify(true, Slot.RewardAmount, Slot.RewardName);
            InteractionListener?.OnAdClose();
        }
    }

    public class ExpressRewardVideoAd : RewardVideoAd
    {
        internal ExpressRewardVideoAd(AdSlot slot) : base(slot) { }
    }

    public sealed class AdNative
    {
        /// <summary>The last ad handed to a listener, for a test to look at.</summary>
        public static RewardVideoAd LastAd { get; private set; }
        public void LoadRewardVideoAd(AdSlot slot, IRewardVideoAdListener listener)
        {
            // Answers within the call and never raises OnRewardVideoCached; the real SDK loads the
            // ad over the network and calls the listener later.
            if (string.IsNullOrEmpty(slot.CodeId)) listener.OnError(40004, "code id is empty");
            else listener.OnRewardVideoAdLoad((RewardVideoAd)(LastAd = new RewardVideoAd(slot)));
        }
        public void LoadExpressRewardAd(AdSlot slot, IRewardVideoAdListener listener)
        {
            if (string.IsNullOrEmpty(slot.CodeId)) listener.OnError(40004, "code id is empty");
            else listener.OnExpressRewardVideoAdLoad((ExpressRewardVideoAd)(LastAd = new ExpressRewardVideoAd(slot)));
        }
    }

    public static class SDK
    {
        public static AdNative CreateAdNative() { return new AdNative(); }
        public static void RequestPermissionIfNecessary() { }
    }
}
