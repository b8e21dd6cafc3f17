/*
 * Checks native dialogs and the store: rate or share prompts after a win, unlock offers after
 * repeated failures, what a paid or unpaid purchase writes to saved values, and the buy-button
 * label.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Native popups and in-app purchases.</summary>
public class PurchaseTests : GameTest
{
    [Theory]
    [InlineData(2, "Rate Us", "Is_RatedA", "Open URL: market://details?id=com.example.actiongame")]
    [InlineData(3, "Share", "Is_SharedA", "Facebook share: Example Action Game")]
    public void ListedLevelsPromptToRateOrShareUntilDone(int level, string dialog, string doneKey, string action)
    {
        // Level 2 prompts to rate and level 3 to share; once the done key is saved the prompt
        // stays away, and level 4 does not ask.
        PlayerPrefs.SetInt("ClickedLevel", level);
        Assert.Contains("Dialog: " + dialog, Run("load LevelComplete", "wait 0.5"));
        Assert.Contains(action, Run("answer yes"));
        Assert.True(PlayerPrefs.HasKey(doneKey));
        Assert.DoesNotContain("Dialog:", Run("load LevelComplete", "wait 0.5"));

        PlayerPrefs.SetInt("ClickedLevel", 4);
        Assert.DoesNotContain("Dialog:", Run("load LevelComplete", "wait 0.5"));
    }

    [Fact]
    public void FailuresOfferUnlocksAndTheUnpaidStoreGrantsNothing()
    {
        // Starting at 2, this load counts the third failure, which offers all levels; the unpaid
        // store logs a failed purchase and writes no levels.
        PlayerPrefs.SetInt("LF_COUNT", 2);
        Assert.Contains("Dialog: Unlock All Levels", Run("load LevelFail"));
        string log = Run("answer yes");
        Assert.Contains("Store: unlock_all_levels not paid", log);
        Assert.Contains("Analytics: event store_inapp (unlock_all_levels = failed)", log);
        Assert.Contains("Toast: Purchase failed", log);
        Assert.Equal(0, PlayerPrefs.GetInt("UnLockedLevels"));

        // Two more loads bring the count to 5, where the offer is all characters.
        Assert.Contains("Dialog: Unlock All Characters", Run("load LevelFail", "load LevelFail"));
        Assert.Contains("Store: unlock_all_characters not paid", Run("answer yes"));
        Assert.Equal(0, PlayerPrefs.GetInt("Player2Buyed"));

        // With all 15 levels owned, or characters 2 to 6 bought, the same counts bring no dialog.
        PlayerPrefs.SetInt("UnLockedLevels", 15);
        PlayerPrefs.SetInt("LF_COUNT", 2);
        Assert.DoesNotContain("Dialog:", Run("load LevelFail"));
        foreach (int i in new[] { 2, 3, 4, 5, 6 }) PlayerPrefs.SetInt("Player" + i + "Buyed", 1);
        Assert.DoesNotContain("Dialog:", Run("load LevelFail", "load LevelFail"));
    }

    [Fact]
    public void PaidPurchasesWriteTheirUnlocksAndCallTheScreenBackOnce()
    {
        // With the store paying, the level selection unlock button writes 15 levels, enables slot
        // 15 and hides itself.
        AppStore.Pays = true;
        ToMenu();
        Run("MenuHandler.OnButtonClick Play", "wait 2", "MenuHandler.OnButtonClick UnlockLevels");
        Assert.Equal(15, PlayerPrefs.GetInt("UnLockedLevels"));
        Assert.True(GameObject.Find("Slot15").GetComponent<Button>().interactable);
        Assert.False(Active("UnlockLevels"));

        // No callback is left set once the purchase has called the screen back.
        Assert.Null(ExternalInterfaceHandler.Instance.OnInterfaceCallback);

        // Levels are reset to 1 to show that the character bundle leaves them alone, while the
        // combined bundle writes both levels and characters.
        PlayerPrefs.SetInt("UnLockedLevels", 1);
        Run("ExternalInterfaceHandler.OnExternalCallFromGame UnlockAllCharacter");
        Assert.Equal(1, PlayerPrefs.GetInt("UnLockedLevels"));
        Assert.Equal(1, PlayerPrefs.GetInt("Player6Buyed"));
        PlayerPrefs.SetInt("Player2Buyed", 0);
        Run("ExternalInterfaceHandler.OnExternalCallFromGame UnlockAllLevels_Character");
        Assert.Equal(15, PlayerPrefs.GetInt("UnLockedLevels"));
        Assert.Equal(1, PlayerPrefs.GetInt("Player2Buyed"));
    }

    [Fact]
    public void BuyButtonsShowTheSavedLabelElseBuy()
    {
        // Index 3 reads the coin_pack_1 key and gives Buy until a price is saved there.
        Assert.Equal("Buy", ExternalInterfaceHandler.Instance.getStringForBuyButtons(3));
        PlayerPrefs.SetString("coin_pack_1", "$0.99");
        Assert.Equal("$0.99", ExternalInterfaceHandler.Instance.getStringForBuyButtons(3));
    }
}
