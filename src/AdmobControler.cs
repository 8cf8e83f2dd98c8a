/*
 * Loads a rewarded video and an interstitial as soon as its object wakes, shows the video only
 * once it has loaded, and turns the video's reward and close events into Add4Bird and Adsclosed
 * calls on the Menu component of the object named Menu, so that object must exist when either
 * event fires.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobControler : MonoBehaviour
{
    const string RewardVideoId = "ca-app-pub-0000000000000000/0000000001";
    const string InterstitialId = "ca-app-pub-0000000000000000/0000000002";

    public RewardBasedVideoAd rewardBasedVideo;
    InterstitialAd interstitial;

    void Awake()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewarded;
        rewardBasedVideo.OnAdClosed += HandleClosed;
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), RewardVideoId);

        interstitial = new InterstitialAd(InterstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    void OnDestroy()
    {
        // The video ad outlives the scene, so a scene loaded again does not reward twice.
        rewardBasedVideo.OnAdRewarded -= HandleRewarded;
        rewardBasedVideo.OnAdClosed -= HandleClosed;
    }

    public void ShowAdRewardVideo()
    {
        // A tap before the video has loaded does nothing.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }

    public void DestroyInterstitial()
    {
        interstitial.Destroy();
    }

    void HandleRewarded(object sender, Reward args)
    {
        GameObject.Find("Menu").GetComponent<Menu>().Add4Bird();
    }

    void HandleClosed(object sender, EventArgs args)
    {
        GameObject.Find("Menu").GetComponent<Menu>().Adsclosed();
    }
}
