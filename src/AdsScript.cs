/*
 * Sets up AdMob, Unity Ads and Heyzap in Start and exposes public methods that show AdMob banners
 * and interstitials. Start stores the component in the static Instance so other scripts can call
 * it without holding a reference. FailedAds, CompletedAds and PausedAds have identical bodies:
 * they play a Unity Ads video when one is ready, and otherwise fall back to a loaded AdMob
 * interstitial.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsScript : MonoBehaviour
{

    public static AdsScript Instance;

    // Use this for initialization
    void Start()
    {
        // Instance stays null for any caller that runs before this Start, and a second instance
        // would overwrite it.
        Instance = this;
        admob.Admob.Instance().initAdmob(
      "YOUR_ADMOB_BANNER_ID",
      "YOUR_ADMOB_INTERSTITIAL_ID"
  );
        // Preloads the first interstitial so that isInterstitialReady can become true before the
        // first show request.
        admob.Admob.Instance().loadInterstitial();

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZInterstitialAd.Fetch();
    }



    // Update is called once per frame
    void Update()
    {

    }

    public void admobInterstitial()
    {
        // When no interstitial is loaded, nothing is shown and nothing is retried.
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            // Requests the next interstitial right after showing, so a later call has one ready to
            // show.
            admob.Admob.Instance().loadInterstitial();
        }

    }

    public void ShowBannerAtTop()
    {
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 0);
    }


    public void ShowMediumBannerAtMiddleRight()
    {
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_RIGHT, 0);
    }

    public void HideBanner()
    {
        admob.Admob.Instance().removeBanner();
    }



    public void FailedAds()
    {

        // Unity Ads takes priority, and AdMob is tried only when Unity Ads has nothing ready. If
        // neither is ready, the call shows nothing.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
        }

    }

    public void CompletedAds()
    {

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
        }

    }

    public void PausedAds()
    {

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            if (admob.Admob.Instance().isInterstitialReady())
            {
                admob.Admob.Instance().showInterstitial();
                admob.Admob.Instance().loadInterstitial();
            }
        }

    }
}
