// Stand-in for the ad service's TsAdsManager: it writes to the log what it was asked to do, and
// nothing more. Its rate-us call opens no store.
using UnityEngine;

public static class TsAdsManager
{
    public static void showBanner() => Debug.Log("TsAdsManager.showBanner");
    public static void hideBanner() => Debug.Log("TsAdsManager.hideBanner");
    public static void showfb() => Debug.Log("TsAdsManager.showfb");
    public static void RateUs() => Debug.Log("TsAdsManager.RateUs");
}
