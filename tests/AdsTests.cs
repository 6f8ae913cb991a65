/*
 * Checks the game's ad flow through Play, whose Do returns what the host prints. Banner,
 * interstitial, plain and rewarded videos are recognised by their printed lines, and rewards by
 * GameValues.cash and the popup text. Buying ad removal through updateAdPurchased hides the banner
 * and stops the interstitial and plain video, while the rewarded video still pays. The static
 * Advertisement.outcome and Host.Ads.entry steer what the ad service reports and what the ad
 * server sends.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class AdsTests
{
    [Fact]
    public void BannerInterstitialVideoRewardAndRemovedAds()
    {
        using Play play = new Play();
        // Carriage returns are dropped so the two lines match whether they end in \r\n or \n.
        Assert.Contains("Ad: banner loaded\nAd: banner shown", play.Do("wait 1").Replace("\r", ""));
        Assert.Contains("Ad: interstitial shown (unit test-interstitial-id)", play.Do("wait 10"));
        Assert.Contains("Ad: video shown", play.Do("click MainMenu showVideoAd"));
        play.Do("click MainMenu showRewardedAd");
        // 3000 starting cash plus the 300 of a finished rewarded video gives 3300.
        Assert.Equal((3300, "You have been rewarded 300 cash."), (GameValues.cash, Play.Text("popupText")));
        string removed = play.Do("click MainMenu updateAdPurchased true", "click MainMenu showVideoAd", "click MainMenu showBanner", "click MainMenu showRewardedAd");
        // After ad removal the banner is hidden, the plain video and banner requests print
        // nothing, and only the rewarded video plays, with its popup sound.
        Assert.Equal("Ad: banner hidden\nAd: rewardedVideo shown\nSound: Popup\n", removed.Replace("\r", ""));
        // The rewarded video still pays: 3300 + 300 = 3600.
        Assert.Equal(3600, GameValues.cash);
    }

    [Fact]
    public void RemovedAds_SuppressTheFirstInterstitial()
    {
        using Play play = new Play();
        // Removing ads within the first second stops the interstitial that the previous test sees
        // within ten more seconds.
        Assert.DoesNotContain("Ad: interstitial shown", play.Do("wait 1", "click MainMenu updateAdPurchased true", "wait 10"));
    }

    [Theory]
    [InlineData(ShowResult.Skipped, "Ad video is skipped, no reward is collected.")]
    [InlineData(ShowResult.Failed, "Ad video failed to load, try again later.")]
    public void RewardedAd_PaysOnlyWhenFinishedAndTellsTheMenuOfAfterAMission(ShowResult outcome, string popup)
    {
        using Play play = new Play().Menu().Mission();
        play.Do("click GameManager backToMenu", "wait 1");
        // Set only after the menu is back, so the rewarded ad sees a skip or failure, which leaves
        // cash at 3000 and sets only the popup.
        Advertisement.outcome = outcome;
        play.Do("click MainMenu showRewardedAd");
        Assert.Equal((3000, popup), (GameValues.cash, Play.Text("popupText")));
    }

    [Fact]
    public void PromotedGameOnEverySlotAndATapOpensItsPage()
    {
        using Play play = new Play();
        Assert.Contains("Ad server: GET /api/GameAds/getGameAds.php for user USERNAME", play.Do("wait 1"));
        foreach (string slot in new[] { "AdImages0", "AdImages1" })
        {
            // Both slots get the image the server named, are shown, and accept taps.
            Assert.EndsWith("/ad.png", Play.Get<RawImage>(slot).texture.name);
            Assert.True(Play.Get<RawImage>(slot).enabled && Play.Get<Button>(slot).interactable);
        }
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.othergame", play.Do("click AdImages1 AdsLoader.onImageClick"));
    }

    [Theory]
    [InlineData("{\"pkg\":\"" + Scenes.OwnPackage + "\",\"image\":\"ad.png\"}")]
    [InlineData("")]
    public void OwnPackageOrAShortReply_LeavesTheSlotsAlone(string entry)
    {
        // Host.Ads.entry is shared static state, so the promoted entry is saved here and put back
        // in finally even when an assertion fails.
        string promoted = Host.Ads.entry;
        Host.Ads.entry = entry;
        try
        {
            using Play play = new Play().Menu();
            // Neither the game's own package nor an empty reply loads a texture, and the slot's
            // button stays disabled.
            Assert.Null(Play.Get<RawImage>("AdImages0").texture);
            Assert.Contains("AdImages0 is not interactable", play.Do("click AdImages0 AdsLoader.onImageClick"));
        }
        finally
        {
            Host.Ads.entry = promoted;
        }
    }
}
