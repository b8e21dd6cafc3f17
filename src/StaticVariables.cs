/// <summary>
/// Which panel of the menu takes input; None while a panel animates.
/// </summary>
public enum ePOPUP { None, Menu, LevelSelection, Settings, Shop, Store }

/// <summary>
/// State kept across scene loads for the whole session. isLS makes the menu reopen level
/// selection when the player comes back from a level.
/// </summary>
public class StaticVariables
{
    public static ePOPUP mPopUpState;
    public static bool isLS;
}
