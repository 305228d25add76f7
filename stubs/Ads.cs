// Stand-in for the interstitial and AdMob rewarded-video services: they log what they show.
using UnityEngine;

public class AdsCalling : MonoBehaviour
{
    public void ShowInterstialAd()
    {
        Debug.Log("Interstitial ad shown");
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    bool rewardedVideoLoaded;

    void Start()
    {
        rewardedVideoLoaded = true;
    }

    public bool IsRewardedVideoHasBeenLoaded()
    {
        return rewardedVideoLoaded;
    }

    public void ShowRewardedVideo()
    {
        rewardedVideoLoaded = false;
        Debug.Log("AdMob rewarded video shown");
    }
}
