/*
 * Checks the start-up path: the loading screen shows one of the first twenty weapon images with a
 * heading and details, a first launch passes through Intro to Menu, a second run on the same prefs
 * goes straight to Menu, and the Video start scene fills its bar before the menu loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void LoadingShowsAWeaponFactAndAKeptRunGoesStraightToTheMenu()
    {
        using Play play = new Play();
        LoadingData loading = Play.Get<LoadingData>("LoadingData");
        // IndexOf gives -1 for a sprite outside gunsImages, so the range also proves the image
        // came from that array.
        Assert.InRange(System.Array.IndexOf(loading.gunsImages, loading.speiteImage.sprite), 0, 19);
        Assert.True(loading.headingText.text.Length > 0 && loading.detailsText.text.Length > 0);
        play.Menu().Again();
        string second = play.Do("wait 1");
        Assert.DoesNotContain("Intro", second);
        Assert.Contains("Scene loaded: Menu", second);
    }

    [Fact]
    public void FirstLaunchGoesThroughTheIntroToTheMenu()
    {
        using Play play = new Play();
        Assert.Contains("Scene loaded: Intro\nScene loaded: Menu", play.Do("wait 1").Replace("\r", ""));
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void VideoIntroFillsItsBarThenTheMenuComes()
    {
        using Play play = new Play(scene: 4);
        Image bar = Play.Get<Image>("SceneLoadingBar");
        Assert.Equal("Video", SceneManager.GetActiveScene().name);
        // Skipping the video still ends with a full bar and the menu.
        Assert.Contains("Scene loaded: Menu", play.Do("wait 0.02", "click videoplayerIn skip", "wait 0.1"));
        Assert.Equal(1, bar.fillAmount);
    }
}
