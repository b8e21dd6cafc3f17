/// <summary>
/// Requests from the game's screens to the ads, sign-in, purchase and sharing layer.
/// </summary>
public enum eBUTTON_CALL_STATE
{
    None,
    FirstTimeSignIn, SignIn, FBConnect, HideGPlus, ShowGPlus, PromoCode,
    ResumeVideoAds, RewardVideoAds, CoinVideoAds, CharacterUnlockVideoAds,
    CoinPack1, CoinPack2, CoinPack3, CoinPack4, CoinPack5, CoinPack6, CoinPack7, CoinPack8, CoinPack9, CoinPack10,
    RemoveAds, UnlockAllCharacter, UnlockAllLevels, UnlockAllLevels_Character, ResumeInApp, Discount,
    DownloadGame_FreeCash, MoreGames, FBShare, FBLike, UnlockLevels_Native, UnlockCharacters_Native,
    ShowAchievement, ShowLeaderboard, SubmitScore, SubmitAchievement
}

/// <summary>
/// The page an interstitial ad is requested for.
/// </summary>
public enum eADS_STATE { GamePlay, LevelComplete, LevelFailed, Menu }

/// <summary>
/// What a rewarded video pays: 500 coins, 1000 coins, resuming a level or unlocking a character.
/// </summary>
public enum RewardType { Coins, DoubleReward, WatchToResume, Unlock }
