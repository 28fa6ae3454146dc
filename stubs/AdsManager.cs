// Stand-in for the rewarded-ad service, which is not rebuilt: an ad is "watched" at once when
// isAdReady is set, as it is by default.
using System;

public class AdsManager
{
    public static AdsManager ins = new AdsManager();
    public bool isAdReady = true;

    public void ShowRewardedAd(Action onRewarded, Action onFailed)
    {
        if (isAdReady)
        {
            onRewarded();
        }
        else
        {
            onFailed();
        }
    }
}
