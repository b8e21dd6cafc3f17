/*
 * Registers a builder with Engine for each scene name, so that loading a scene runs that builder,
 * which creates the objects and fills the fields the game scripts read. The builders share the
 * helpers at the end: Make creates and positions objects, Label, Art and Audio add components, and
 * Animated, Panel and Slot build the menus' button groups. Managers are built only when Splash
 * finds none, which keeps one set of self-registering singletons for the session. Each scene that
 * plays sound builds its own SoundController through Sound.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code with the objects and inspector values that each script reads; art is
/// a blank placeholder. The managers object comes with Splash, the first scene, and is kept across
/// loads. Scenes outside this code are empty stand-ins; the gameplay ones hold only a
/// LevelFailCounter.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("MenuScene", Menu);
        // Loading holds only its script, which loads the scene named in Loading.LevelToLoad when
        // it starts.
        Engine.RegisterScene("Loading", () => Make("Loading").AddComponent<Loading>());
        Engine.RegisterScene("LevelSelection", Map);
        Engine.RegisterScene("LevelComplete", LevelComplete);
        Engine.RegisterScene("LevelFail", LevelFail);
        // CharSel builds nothing.
        Engine.RegisterScene("CharSel", () => { });
        // The names Level1 to Level20, AssistantLevel1 to AssistantLevel4 and BossLevel, 25 in
        // all, share one builder.
        IEnumerable<string> gameplay = Enumerable.Range(1, 20).Select(i => "Level" + i)
            .Concat(Enumerable.Range(1, 4).Select(i => "AssistantLevel" + i)).Append("BossLevel");
        foreach (string level in gameplay)
            Engine.RegisterScene(level, () => Make("Gameplay").AddComponent<LevelFailCounter>().LevelFailCounteValue = 5);
    }

    static void Splash()
    {
        // Because the first Managers object survives scene loads, this check keeps a second one
        // from being built when Splash loads again.
        if (!GameObject.Find("Managers")) Managers();
        GameObject ad = Make("MenuAd");
        // The ad background is a child of MenuAd; AdsManager.Start looks the handler up through
        // MenuAdHandler.Instance to give it a texture.
        ad.AddComponent<MenuAdHandler>().menuAdBg = Make("MenuAdBg", ad).AddComponent<Image>();
    }

    static void Managers()
    {
        GameObject go = Make("Managers");
        // Surviving scene loads keeps the static Instance fields that these components set in
        // Awake pointing at live objects.
        Object.DontDestroyOnLoad(go);
        AdsManager ads = go.AddComponent<AdsManager>();
        // GameName and shareUrl come from the values Boot sets, so Boot has to set them before
        // Splash loads.
        ads.GameName = Application.productName;
        ads.shareUrl = "https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier;
        ads.menuAdMarketUrl = "market://details?id=com.example.housead";
        ads.moreGamespub = "Example Game Studio";
        ads.MoreGamesPackageIDs = new[] { "com.example.racer", "com.example.puzzle", "com.example.shooter" };
        // Order matters: Purchaser looks products up by index here, so index 3 buys coin_pack_1
        // and grants CoinPack1, and index 7 buys coin_pack_5 and grants CoinPack5.
        ads.productIds = new[] { "unlock_all_levels", "unlock_all_characters", "unlock_all", "coin_pack_1", "coin_pack_2", "coin_pack_3", "coin_pack_4", "coin_pack_5" }
            .Select(id => new ProductID { id = id }).ToArray();
        ads.rateLevels = new List<int> { 2, 5, 8 };
        ads.shareLevels = new List<int> { 3, 6, 9 };
        // AdsManager declares these settings as strings, so they are given as text even where they
        // hold a flag or a number.
        ads.Is_DPopUpNeed = "true";
        ads.DPopupNeedAt = "3";
        ads.DownLoadGameReward = "5000";
        ads.DownloadGamesCount = "3";
        // AdIDs.CurrentDownloadGame is a 1-based slot in this array, and NativePopUp reads it as
        // CurrentDownloadGame - 1, so slot 1 is the first entry.
        ads.DownloadGamesBundleIds = new[] { "com.example.runner", "com.example.sniper", "com.example.drift" };
        ads.nextSceneLoadingDelay = 1f;
        ads.levelCompleteAdDelay = 1.5f;
        ads.levelFailAdDelay = 1.5f;
        go.AddComponent<MyAdsManager>();
        go.AddComponent<FirebaseAnalyticsHandler>();
        go.AddComponent<GPlusButtonHandler>();
        go.AddComponent<FacebookHandler>();
        go.AddComponent<AppInstallCheck>();
        go.AddComponent<NativePopUp>();
        go.AddComponent<Purchaser>();
        go.AddComponent<BtnAct_AdsRelated>();
        PlayGameServicesHandler games = go.AddComponent<PlayGameServicesHandler>();
        games.LeaderboardId = "leaderboard_total_cash";
        // There are six ids; COGA below uses indexes 0 to 2 and AchievementUnlockHandler uses 3 to
        // 5, so each of those indexes has to stay inside this array.
        games.AchievementIds = new[] { "achievement_rich", "achievement_richer", "achievement_richest", "achievement_5_levels", "achievement_10_levels", "achievement_all_levels" };
        COGA cash = go.AddComponent<COGA>();
        // TotalScore targets 10000, 50000 and 100000 pair by position with achievements 0, 1 and
        // 2.
        cash.Targets = new[] { 10000, 50000, 100000 };
        cash.AchievementIndexes = new[] { 0, 1, 2 };
        AchievementUnlockHandler levels = go.AddComponent<AchievementUnlockHandler>();
        // UnlockReached walks Targets by index and reads AchievementIndexes at the same index, so
        // the second array needs at least as many entries; here 5, 10 and 15 levels pair with 3, 4
        // and 5.
        levels.Targets = new[] { 5, 10, 15 };
        levels.AchievementIndexes = new[] { 3, 4, 5 };
    }

    static void Menu()
    {
        Sound();
        GameObject canvas = Make("Canvas");
        MenuHandler menu = canvas.AddComponent<MenuHandler>();
        // The slide buttons and the scale buttons go into separate arrays; the next lines rely on
        // obj_ScaleBtns[0] being SignIn and obj_ScaleBtns[4] being FreeCash.
        MenuAnimationHandler page = Animated(canvas, "MenuPanel", new[] { "Play", "Settings", "Store", "Shop" }, new[] { "SignIn", "Ach", "LB", "MG", "FreeCash" });
        page.obj_Title = Make("Title", page.gameObject);
        Label("SignInText", page.obj_ScaleBtns[0]);
        // Only the FreeCash button carries a FreeCashHandler, and its free-cash offer is switched
        // on.
        page.obj_ScaleBtns[4].AddComponent<FreeCashHandler>().Is_FreeCashNeed = true;
        menu.obj_Menu = page.gameObject;

        // Panel adds the buttons as children in the order given, so child 4 of this panel is
        // UnlockLevels.
        menu.obj_LS = Panel(canvas, "LevelSelectionPanel", "Back", "Shop", "WatchVideo", "MG", "UnlockLevels");
        menu.LS_UnlockLvls = menu.obj_LS.transform.GetChild(4).gameObject;
        menu._SliderContent = Make("SliderContent", menu.obj_LS);
        // Fifteen slots, Slot1 to Slot15, are built inside the slider content.
        menu.obj_LevelObj = Enumerable.Range(1, 15).Select(i => Slot(menu._SliderContent, i)).ToArray();

        menu.obj_Settings = Panel(canvas, "SettingsPanel", "Sound", "Music", "Back", "Shop", "WatchVideo", "MG");
        // Child 0 is Sound and child 1 is Music, following the order of the Panel call above.
        GameObject sound = menu.obj_Settings.transform.GetChild(0).gameObject, music = menu.obj_Settings.transform.GetChild(1).gameObject;
        menu._Sound = sound.AddComponent<Image>();
        menu._Music = music.AddComponent<Image>();
        menu.txt_Sound = Label("SoundText", sound);
        menu.txt_Music = Label("MusicText", music);
        // Each on and off state gets its own named sprite.
        menu._SoundOn = Art("SoundOn");
        menu._soundOff = Art("SoundOff");
        menu._MusicOn = Art("MusicOn");
        menu._MusicOff = Art("MusicOff");

        menu.obj_Store = Panel(canvas, "StorePanel", "Back", "MG");
        menu.obj_Shop = Panel(canvas, "ShopPanel", "Back", "MG");
        menu._img = Make("Fade", canvas).AddComponent<Image>();
    }

    /// <summary>The 3D map: a camera, and icons Level1.. ten units apart on x with box colliders,
    /// each behind a lock icon until LevelSelection opens it.</summary>
    static void Map()
    {
        Sound();
        // The camera is placed 10 units back on z from the icons, which all lie at z 0.
        Make("Main Camera").AddComponent<Camera>().transform.localPosition = new Vector3(0, 0, -10);
        LevelSelection map = Make("Map").AddComponent<LevelSelection>();
        // Icon i sits at x = i * 10, so Level1 is at 10 and Level15 at 150; the icons are built
        // inactive.
        map.AllLevels = Enumerable.Range(1, 15).Select(i => Make("Level" + i, null, false, i * 10)).ToArray();
        foreach (GameObject icon in map.AllLevels) icon.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
        // Each lock shares its level's x, so Locked3 sits on Level3 at 30; both arrays hold 15
        // entries in the same order, and the locks start active.
        map.LockedLevels = Enumerable.Range(1, 15).Select(i => Make("Locked" + i, null, true, i * 10)).ToArray();
    }

    static void LevelComplete()
    {
        Sound();
        GameObject root = Make("LevelComplete");
        LevelCompleteScript screen = root.AddComponent<LevelCompleteScript>();
        screen.WellDoneObj = Make("WellDone", root);
        screen.LevelCompleteObj = Make("LevelCompletePanel", root);
        screen.TotalCash = Label("TotalCash", root);
        screen.LevelCash = Label("LevelCash", root);
        screen.EnemiesText = Label("Enemies", root);
        screen.PropertyDamageText = Label("PropertyDamage", root);
        screen.SwagText = Label("Swag", root);
        // Next, Menu and Retry are the slide buttons; WatchVideo, MG, Share and Like are the scale
        // buttons.
        screen.obj_LC = Animated(root, "Buttons", new[] { "Next", "Menu", "Retry" }, new[] { "WatchVideo", "MG", "Share", "Like" }).gameObject;
    }

    static void LevelFail()
    {
        Sound();
        GameObject root = Make("LevelFail");
        LevelFailScript screen = root.AddComponent<LevelFailScript>();
        screen.TotalCash = Label("TotalCash", root);
        screen.LevelCash = Label("LevelCash", root);
        // NextBtn is a direct child of the root, outside the animated button group.
        screen.NextBtn = Make("Next", root);
        screen.obj_LF = Animated(root, "Buttons", new[] { "Retry", "Menu" }, new[] { "WatchVideo", "MG" }).gameObject;
    }

    static void Sound()
    {
        // Each call makes a new SoundController in the scene being built, and its Awake makes it
        // SoundController.Static, taking the place of the previous scene's controller.
        GameObject go = Make("SoundController");
        SoundController sounds = go.AddComponent<SoundController>();
        sounds.BgMusic = Audio(go, "background music");
        sounds.ClickSound = Audio(go, "click");
        sounds.FinalLcSound = Audio(go, "level complete");
    }

    static AudioSource Audio(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        // The clip carries only a name.
        source.clip = new AudioClip { name = clip };
        return source;
    }

    static MenuAnimationHandler Animated(GameObject parent, string name, string[] slide, string[] scale)
    {
        // The handler sits on the group object itself, and every button is a child of it, slide
        // buttons first.
        MenuAnimationHandler anim = Make(name, parent).AddComponent<MenuAnimationHandler>();
        anim.obj_SlideBtns = slide.Select(b => Make(b, anim.gameObject)).ToArray();
        anim.obj_ScaleBtns = scale.Select(b => Make(b, anim.gameObject)).ToArray();
        return anim;
    }

    /// <summary>A hidden popup panel whose buttons pop in.</summary>
    static GameObject Panel(GameObject parent, string name, params string[] buttons)
    {
        // Panels start inactive, and their buttons are children in the order given; callers use
        // that order for their GetChild indexes.
        GameObject panel = Make(name, parent, false);
        panel.AddComponent<MenuPopUPAnimations>().obj_ScaleBtns = buttons.Select(b => Make(b, panel)).ToArray();
        return panel;
    }

    /// <summary>A level button: its number, its stars and, as child 2, its lock.</summary>
    static GameObject Slot(GameObject slider, int number)
    {
        // Slot n sits at x = (n - 1) * 300, so Slot1 is at 0 and Slot15 at 4200.
        GameObject slot = Make("Slot" + number, slider, true, (number - 1) * 300);
        slot.AddComponent<Button>();
        slot.AddComponent<Image>();
        slot.AddComponent<CanvasGroup>();
        // The order of creation fixes the child indexes: Number is 0, Stars 1 and Lock 2.
        Label("Number", slot).text = number.ToString();
        Make("Stars", slot);
        Make("Lock", slot);
        return slot;
    }

    /// <summary>
    /// Each label is a Text on its own new child object.
    /// </summary>
    static Text Label(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    static Sprite Art(string name)
    {
        // Each call makes its own 64 by 64 texture, so no two sprites share one.
        Sprite sprite = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), Vector2.zero);
        sprite.name = name;
        return sprite;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the scene root.
        if (parent) go.transform.parent = parent.transform;
        // Only x is set, relative to the parent; y and z stay 0.
        go.transform.localPosition = new Vector3(x, 0, 0);
        // This sets only the object's own flag; an object under an inactive panel stays hidden in
        // the hierarchy even when its own flag is true.
        go.SetActive(active);
        return go;
    }
}
