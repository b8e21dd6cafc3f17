/*
 * Walks the screens through the host: menu entry delay and saved settings, panels and the popup
 * state, level slots, Loading, the 3D map, result-screen pay and unlocks, the fail counter and the
 * gameplay countdown. Wait lengths fall just before or after each delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Menu, level selection, Loading, the 3D map and the result screens.</summary>
public class ScreenTests : GameTest
{
    const string Click = "MenuHandler.OnButtonClick ";

    [Fact]
    public void MenuOpensWithDefaultsAndTakesInputOnlyAfterItsEntryAnimation()
    {
        // At 1.1 seconds after the ad closes, the menu still ignores Play, logs a None state and
        // keeps level selection shut; ToMenu's 4-second wait goes past this.
        string log = Run("MenuAdHandler.Close", "wait 1.1", Click + "Play", "wait 0.5");
        Assert.Contains("Button :Play::State::None", log);
        Assert.False(Active("LevelSelectionPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundBool"));
        Assert.Equal(1, PlayerPrefs.GetInt("MusicBool"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnLockedLevels"));
        // Music turned off here must outlast the restart, so the next menu start plays no music
        // and does not reset the value to 1.
        Run("wait 3", Click + "Settings", "wait 2", Click + "Music");

        Restart();
        log = ToMenu();
        Assert.Equal(0, PlayerPrefs.GetInt("MusicBool"));
        Assert.DoesNotContain("background music plays", log);
        Assert.Equal("Sign Out", TextOf("SignInText"));
    }

    [Fact]
    public void PanelsOpenAndCloseAndIgnoreClicksWhileTheyAnimate()
    {
        ToMenu();
        // Settings is pressed while the Play panel is still opening and is dropped, so only level
        // selection shows.
        Run(Click + "Play", Click + "Settings", "wait 2");
        Assert.True(Active("LevelSelectionPanel"));
        Assert.False(Active("MenuPanel") || Active("SettingsPanel"));

        // Back from the shop returns to the panel it was opened from: level selection here,
        // Settings further down.
        Run(Click + "Shop", "wait 1.5");
        Assert.Equal(ePOPUP.Shop, StaticVariables.mPopUpState);
        Run(Click + "Back", "wait 1");
        Assert.False(Active("ShopPanel"));
        Assert.Equal(ePOPUP.LevelSelection, StaticVariables.mPopUpState);

        Run(Click + "Back", "wait 3");
        Assert.True(Active("MenuPanel") && !Active("LevelSelectionPanel"));
        Run(Click + "Store", "wait 2");
        Assert.True(Active("StorePanel") && !Active("MenuPanel"));
        Run(Click + "Back", "wait 3", Click + "Settings", "wait 2", Click + "Shop", "wait 1.5", Click + "Back", "wait 1");
        Assert.Equal(ePOPUP.Settings, StaticVariables.mPopUpState);
        Run(Click + "Back", "wait 3");
        Assert.Equal(ePOPUP.Menu, StaticVariables.mPopUpState);
        Assert.False(Active("SettingsPanel") || Active("StorePanel"));
    }

    [Fact]
    public void SettingsToggleSoundAndMusic()
    {
        ToMenu();
        Run(Click + "Settings", "wait 2");
        Assert.Contains("background music stops", Run(Click + "Music"));
        Assert.Equal("Music Off", TextOf("MusicText"));
        Assert.Equal("MusicOff", GameObject.Find("Music").GetComponent<Image>().sprite.name);
        Assert.Contains("background music plays", Run(Click + "Music"));
        Assert.Equal("Music On", TextOf("MusicText"));

        Run(Click + "Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("SoundBool"));
        Assert.Equal("Sound Off", TextOf("SoundText"));
        Assert.Equal("SoundOff", GameObject.Find("Sound").GetComponent<Image>().sprite.name);
        Assert.DoesNotContain("click plays", Run(Click + "Sound"));
        Assert.Equal("Sound On", TextOf("SoundText"));
    }

    [Fact]
    public void LevelSelectionOpensTheUnlockedSlotsAndGoesThroughLoadingToCharacterSelection()
    {
        // With 3 unlocked, slots 1 to 3 are enabled at full alpha; the rest fade to 0.25 with
        // their third child shown. The slider starts at x = -300.
        PlayerPrefs.SetInt("UnLockedLevels", 3);
        ToMenu();
        Run(Click + "Play", "wait 2");
        for (int i = 1; i <= 15; i++)
        {
            GameObject slot = GameObject.Find("Slot" + i);
            Assert.Equal(i <= 3, slot.GetComponent<Button>().interactable);
            Assert.Equal(i <= 3 ? 1f : 0.25f, slot.GetComponent<CanvasGroup>().alpha);
            Assert.Equal(i > 3, slot.transform.GetChild(2).gameObject.activeSelf);
        }
        Assert.Equal(-300f, GameObject.Find("SliderContent").transform.localPosition.x);
        Assert.True(Active("UnlockLevels"));

        // Slot 3 saves ClickedLevel 3 and a dummy Loading target of Level4, then opens CharSel.
        Run(Click + "3", "wait 1");
        Assert.Equal("CharSel", Engine.SceneName);
        Assert.Equal(3, PlayerPrefs.GetInt("ClickedLevel"));
        Assert.Equal("Level4", Loading.LevelToLoadDummy);
        // Coming back to the menu reopens level selection rather than the main panel.
        Run("load MenuScene", "wait 2");
        Assert.True(Active("LevelSelectionPanel"));
    }

    [Fact]
    public void LoadingLoadsItsTarget()
    {
        // Loading moves to the scene LevelToLoad names within a tenth of a second.
        Loading.LevelToLoad = "LevelFail";
        Run("load Loading", "wait 0.1");
        Assert.Equal("LevelFail", Engine.SceneName);
    }

    [Fact]
    public void MapShowsUnlockedIconsAndATapLoadsTheMappedScene()
    {
        // With 6 unlocked, icon 6 shows open and icon 7 locked.
        PlayerPrefs.SetInt("UnLockedLevels", 6);
        ToMenu();
        Run("load LevelSelection");
        Assert.True(Active("Level6") && !Active("Locked6"));
        Assert.False(Active("Level7") || !Active("Locked7"));

        // A tap at x 70 leaves the map as it is. A tap at x 60 plays one click and saves
        // ClickedLevel 6, but Level5 loads only between 0.5 and 0.7 seconds later.
        Run("tap 70 0", "wait 1");
        Assert.Equal("LevelSelection", Engine.SceneName);
        Assert.Single(Run("tap 60 0", "wait 0.5").Split('\n'), line => line.Contains("Sound: click plays"));
        Assert.Equal(6, PlayerPrefs.GetInt("ClickedLevel"));
        Assert.Equal("LevelSelection", Engine.SceneName);
        Run("wait 0.2");
        Assert.Equal("Level5", Engine.SceneName);

        // Both the back button and Escape leave the map for CharSel.
        Run("load LevelSelection", "LevelSelection.ButtonActions BackBtn");
        Assert.Equal("CharSel", Engine.SceneName);
        Run("load LevelSelection", "key Escape", "wait 0.1");
        Assert.Equal("CharSel", Engine.SceneName);
    }

    [Theory]
    [InlineData(1, 2, "7000")]
    [InlineData(5, 6, "14000")]
    [InlineData(15, 15, "21000")]
    public void WinningTheNewestLevelUnlocksTheNextAndPaysByTier(int unlocked, int unlockedAfter, string cash)
    {
        // Winning the newest level unlocks the next, capped at 15, and pays by tier: 7000, 14000
        // or 21000. The pay splits over the three breakdown texts.
        PlayerPrefs.SetInt("UnLockedLevels", unlocked);
        PlayerPrefs.SetInt("ClickedLevel", unlocked);
        PlayerPrefs.SetInt("TotalScore", 500);
        Run("load LevelComplete");
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("UnLockedLevels"));
        Assert.Equal(cash, TextOf("LevelCash"));
        Assert.Equal((500 + int.Parse(cash)).ToString(), TextOf("TotalCash"));
        Assert.Equal(int.Parse(cash), new[] { "Enemies", "PropertyDamage", "Swag" }.Sum(t => int.Parse(TextOf(t))));
    }

    [Fact]
    public void LevelCompleteShowsWellDoneOnceAndPaysAReplay1500()
    {
        // Level 2 of 4 is a replay, so it pays 1500 and unlocks nothing. The first visit shows
        // WellDone, with its sound between 1.1 and 1.3 seconds. The second visit shows the panel,
        // and the total reaches 1500 + 1500 = 3000.
        PlayerPrefs.SetInt("UnLockedLevels", 4);
        PlayerPrefs.SetInt("ClickedLevel", 2);
        PlayerPrefs.SetInt("SoundBool", 1);
        Run("load LevelComplete");
        Assert.True(Active("WellDone") && !Active("LevelCompletePanel"));
        Assert.Equal("1500", TextOf("LevelCash"));
        Assert.Equal(4, PlayerPrefs.GetInt("UnLockedLevels"));
        Assert.DoesNotContain("level complete plays", Run("wait 1.1"));
        Assert.Contains("level complete plays", Run("wait 0.2"));

        Run("load LevelComplete");
        Assert.True(Active("LevelCompletePanel") && !Active("WellDone"));
        Assert.Equal("3000", TextOf("TotalCash"));

        // Retry loads the dummy target; Next goes to the menu and keeps isLS, while Menu clears
        // it.
        Loading.LevelToLoadDummy = "Level4";
        StaticVariables.isLS = true;
        Leave("LevelComplete", "LevelCompleteScript.LevelCompleteButtonAction Retry", "Level4");
        Leave("LevelComplete", "LevelCompleteScript.LevelCompleteButtonAction Next", "MenuScene");
        Assert.True(StaticVariables.isLS);
        Leave("LevelComplete", "LevelCompleteScript.LevelCompleteButtonAction Menu", "MenuScene");
        Assert.False(StaticVariables.isLS);
    }

    /// <summary>Loads the screen, presses the button and checks the scene it leads to.</summary>
    void Leave(string screen, string button, string scene)
    {
        // The short wait lets the scene change happen before the check.
        Run("load " + screen, button, "wait 0.1");
        Assert.Equal(scene, Engine.SceneName);
    }

    [Fact]
    public void LevelFailCountsFailuresInCyclesAndItsButtonsLeave()
    {
        // The counter runs 1 to 5 and wraps to 0 on the sixth failure.
        foreach (int count in new[] { 1, 2, 3, 4, 5, 0 })
        {
            Run("load LevelFail");
            Assert.Equal(count, PlayerPrefs.GetInt("LF_COUNT"));
        }
        // Retry loads the dummy target, Menu clears isLS, and Escape leaves to the menu too.
        Loading.LevelToLoadDummy = "Level2";
        StaticVariables.isLS = true;
        Leave("LevelFail", "LevelFailScript.LevelFailButtonAction Retry", "Level2");
        Leave("LevelFail", "LevelFailScript.LevelFailButtonAction Menu", "MenuScene");
        Assert.False(StaticVariables.isLS);
        Leave("LevelFail", "key Escape", "MenuScene");
    }

    [Fact]
    public void AGameplaySceneFailsWhenItsCountdownEnds()
    {
        // Level3 is still running at 3.5 seconds and has switched to LevelFail by 4.5.
        Run("load Level3", "wait 3.5");
        Assert.Equal("Level3", Engine.SceneName);
        Run("wait 1");
        Assert.Equal("LevelFail", Engine.SceneName);
    }
}
