/*
 * Checks in-app purchases, restore, ad calls, and two state effects that need no purchase.
 * Purchases are run with test payment off and on, and the whole of PlayerPrefs is compared as
 * key=value text afterwards. The ad test plays a fixed route through pause, fail, home, complete
 * and next, and collects the Ad: lines from console output. It then repeats the route with
 * Remove_Ads set. The last two tests check the menu after ten completed missions and the controls
 * after a fail.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class StoreAndAdsTests : Play
{
    /// <summary>
    /// The pairs are joined with spaces in the order PlayerPrefs.All gives them, and the expected
    /// strings place Token last.
    /// </summary>
    static string Prefs() => string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value));

    [Fact]
    public void PurchasesGrantNothingUnpaidAndExactlyTheirKeysWhenPaid()
    {
        ToMenu();
        var shop = Script<IAPManager>();
        var purchases = new (Action buy, string keys)[]
        {
            (shop.BuyGun2, "Gun2Buy=1 "), (shop.BuyGun3, "Gun3Buy=1 "), (shop.BuyGun4, "Gun4Buy=1 "),
            (shop.BuyGunAll, "Gun2Buy=1 Gun3Buy=1 Gun4Buy=1 "), (shop.RemoveAds, "Remove_Ads=1 "), (shop.Get100Tokens, ""),
        };
        foreach (bool paid in new[] { false, true })
            foreach (var (buy, keys) in purchases)
            {
                UnityPurchasing.PayForTests = paid;
                // Each purchase starts from prefs holding only Token=5, so a purchase's keys show
                // up alone in front of it.
                PlayerPrefs.Use(null);
                PlayerPrefs.SetInt("Token", 5);
                buy();
                // Example: a paid Get100Tokens leaves "Token=105" alone, and a paid BuyGunAll
                // leaves the three gun keys plus "Token=5". Unpaid, every purchase leaves
                // "Token=5".
                Assert.Equal(paid ? keys + (keys == "" ? "Token=105" : "Token=5") : "Token=5", Prefs());
            }
        // Each of the six unpaid purchases logs one failure, and the paid ones log none.
        Assert.Equal(6, Said().Split("OnPurchaseFailed: FAIL").Length - 1);
    }

    [Fact]
    public void RestoreOnThisPlatformRestoresNothing()
    {
        ToMenu();
        string before = Prefs();
        Script<IAPManager>().RestorePurchases();
        // On this platform restore only logs that it is not supported and changes no pref.
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = LinuxPlayer", Said());
        Assert.Equal(before, Prefs());
    }

    [Fact]
    public void AdsShowAtEachPointUntilRemoveAds()
    {
        string[] Run()
        {
            Output.GetStringBuilder().Clear();
            ToMission(0);
            var stat = Script<GameStat>();
            stat.PauseFun();
            stat.ResumeFun();
            stat.FailFun();
            stat.HomeFun();
            Wait(0.04f);
            Script<MainMenu>().PlayGame();
            // 1.8 s matches ToMission's 0.7 s plus TapAndWait's 1.1 s, so the tap is sent at the
            // same point.
            Wait(1.8f);
            Script<GameStat>().TapToContinue();
            Script<GameStat>().CompleteFun();
            Wait(3.1f);
            Script<GameStat>().NextFun();
            Wait(0.04f);
            return Said().Split('\n').Where(l => l.StartsWith("Ad: ")).Select(l => l.Substring(4)).ToArray();
        }
        string top = "AdMob banner Banner at top", middle = "AdMob banner MediumRectangle at middle right", remove = "AdMob remove banner";
        string[] interstitial = { "AdMob interstitial", "AdMob load interstitial" }, splash = { "AdMob load interstitial", "Heyzap fetch interstitial" };
        // The expected order follows the route: the two splash requests, then banners,
        // interstitials and videos at each pause, fail, home, complete and next.
        Assert.Equal(splash.Concat(new[] { top }).Concat(interstitial).Concat(new[] { remove, middle, remove, "Unity Ads video", middle })
            .Concat(interstitial).Concat(new[] { top }).Concat(interstitial).Concat(new[] { remove, "Unity Ads video", middle })
            .Concat(interstitial).Concat(new[] { top }), Run());
        PlayerPrefs.SetInt("Remove_Ads", 1);
        Engine.Load(0);
        // With Remove_Ads set, only the two splash requests remain.
        Assert.Equal(splash, Run());
    }

    [Fact]
    public void MenuOpensOnTheLastMissionAfterAllTen()
    {
        // With all ten missions completed, no lock shows, the tenth mission is highlighted and
        // level_num stays at the last index, 9.
        PlayerPrefs.SetInt("Level_Complete", 10);
        ToMenu();
        Assert.DoesNotContain(Enumerable.Range(1, 10), i => Obj("Lock" + i).activeSelf);
        Assert.True(On("BlueRectangle10"));
        Assert.Equal("Mission 10 of 10.", Obj("MissionOutOfText").GetComponent<Text>().text);
        Assert.Equal(9, PlayerPrefs.GetInt("level_num"));
    }

    [Fact]
    public void FailingHidesTheFireAndLungsButtonsAndDropsTheZoom()
    {
        ToMission(0);
        Begin();
        Assert.True(On("FireButton") && On("LungsButton"));
        // Failing hides the fire and lungs buttons and sets the zoom slider to 0 within two
        // frames.
        Script<GameStat>().FailFun();
        Wait(0.04f);
        Assert.False(On("FireButton") || On("LungsButton"));
        Assert.Equal(0, Obj("ZoomSlider").GetComponent<Slider>().value);
    }
}
