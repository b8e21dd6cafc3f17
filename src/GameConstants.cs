/*
 * Const string names kept in one place so callers share identical spellings. They are read as
 * GameConstants.NAME without an instance.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour
{
    public const string GAME_OPENED_FIRST_TIME = "GameOpenedForFirstTime";
    public const string PLAYER_AUTHENTICATED = "PlayerAuthenticated";
    public const string HIGHSCORE_PGS = "PlayGameServicesHighScore";
    public const string COINS_PLAYERPREF = "CoinsHave";
    public const string INSTALLCOUNT_INCREASE = "CountIncreasedOnInstall";
    public const string NOADS = "NoAdsRequired";
}
