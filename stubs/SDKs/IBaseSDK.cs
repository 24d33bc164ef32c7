// Stand-in for the native ad and analytics SDK's bridge interface (the plug-in is not available
// here): the members SDKControl calls.
namespace SDKs
{
    public interface IBaseSDK
    {
        void ShowAd(AdType type, string adId);
        void HideAd(AdType type);
        void DoVibration(int time);
        void DoShare(string msgs);
        void DoPay(string payId);
        void DoStatistics(string id, string eventName);
        void DoStartLevel(string level);
        void DoFinishLevel(string level);
        void DoFailLevel(string level);
    }
}
