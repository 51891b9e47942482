// The game's five scenes, built in code as Unity would load them from scene files: the project's
// own scripts on named objects, their fields wired as an inspector would. Blank objects stand in for
// art; a popup or panel carries a label with its title, so the screen shows when it is open.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityChan;

public static class Scenes
{
    public static void Register()
    {
        // Each name is paired with the method that builds its objects; Commands' "load" passes one
        // of these names to SceneManager.LoadScene.
        SceneManager.Register("Scene_Title", Title);
        SceneManager.Register("Scene_MainMenu", MainMenu);
        SceneManager.Register("Scene_Battle", Battle);
        SceneManager.Register("Scene_Conversation", ConversationScene);
        SceneManager.Register("Scene_Ending", Ending);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        // The GameObject constructor adds the object to SceneManager.objects, so creating it is
        // all it takes for Find and Show to see it.
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        // An object built inactive hides its children too, since activeInHierarchy checks every
        // parent; Find and Show skip them all until it is opened.
        o.SetActive(active);
        return o;
    }

    static UILabel Label(string name, GameObject parent, string text, bool active = true)
    {
        // The label sits on its own object of the same name, so Show prints it under that name.
        var label = Obj(name, parent, active).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    /// <summary>A popup: closed, with its title, and fading and sliding in as NGUI popups do.</summary>
    static GameObject Popup(string name, GameObject parent, string title)
    {
        // Built inactive, so the popup starts closed; its title is the label text Show prints once
        // it is opened.
        var popup = Label(name, parent, title, false).gameObject;
        popup.AddComponent<TweenAlpha>();
        popup.AddComponent<TweenPosition>();
        return popup;
    }

    static GameObject Toggle(string name, GameObject parent)
    {
        var o = Obj(name, parent);
        // Show prints this object as on or off from the UIToggle's value.
        o.AddComponent<UIToggle>();
        return o;
    }

    static Player_Controller Player()
    {
        var o = Obj("Player");
        // The Player tag is how Commands' "touch" finds this object and takes its Collider.
        o.tag = "Player";
        o.AddComponent<Collider>();
        var player = o.AddComponent<Player_Controller>();
        // The Animator goes on the same object and into anim, which Hit and the other hit methods
        // set triggers on.
        player.anim = o.AddComponent<Animator>();
        return player;
    }

    /// <summary>The options popup and the pad/VR pause layer, as the title, menu and battle scenes have them.</summary>
    static Option Options(UI_Controller battle, bool title)
    {
        var option = Obj("Option").AddComponent<Option>();
        // battle is null in the title and menu scenes and the GameManager's UI_Controller in
        // battle; title is true only for the title scene.
        option.UI_Battle = battle;
        option.title = title;
        // The black fade starts hidden and carries a TweenAlpha.
        option.blackFade = Obj("BlackFade", null, false);
        option.blackFade.AddComponent<TweenAlpha>();
        // The panel has no parent and starts closed; the nine toggles below are its children, so
        // they hide and show with it.
        var panel = option.OptionPanel = Popup("OptionPanel", null, "Options");
        option.Button_QualityHigh = Toggle("Button_QualityHigh", panel);
        option.Button_QualityNormal = Toggle("Button_QualityNormal", panel);
        option.Button_QualityLow = Toggle("Button_QualityLow", panel);
        option.Button_SoundOn = Toggle("Button_SoundOn", panel);
        option.Button_SoundOff = Toggle("Button_SoundOff", panel);
        option.Button_TargetLockOn = Toggle("Button_TargetLockOn", panel);
        option.Button_TargetLockOff = Toggle("Button_TargetLockOff", panel);
        option.Button_CameraLow_VR = Toggle("Button_CameraLow_VR", panel);
        option.Button_CameraHigh_VR = Toggle("Button_CameraHigh_VR", panel);
        // The pause layer is a closed label titled Paused, with the four pad toggles under it.
        var pause = option.gamePause = Label("GamePause", null, "Paused", false).gameObject;
        option.Button_SoundOn_Pad = Toggle("Button_SoundOn_Pad", pause);
        option.Button_SoundOff_Pad = Toggle("Button_SoundOff_Pad", pause);
        option.Button_TargetLockOn_Pad = Toggle("Button_TargetLockOn_Pad", pause);
        option.Button_TargetLockOff_Pad = Toggle("Button_TargetLockOff_Pad", pause);
        option.fakeButton = Obj("FakeButton");
        option.cameraPosition = Obj("CameraRig");
        // UIPosition is a child of CameraRig, so its position is the rig's plus its own.
        option.uiPosition = Obj("UIPosition", option.cameraPosition);
        return option;
    }

    static void Title()
    {
        Options(null, true);
        var title = Obj("Title").AddComponent<UI_Title>();
        // The episode name label is a child of the Title object and starts empty.
        title.episodeNameLabel = Label("EpisodeName", title.gameObject, "");
    }

    static void MainMenu()
    {
        var option = Options(null, false);
        var ui = Obj("CameraOrbitPoint").AddComponent<UI_MainMenu>();
        // option.UI and mainMenu are set only here; Options leaves them unset in the other scenes.
        option.UI = ui;
        option.mainMenu = true;
        ui.buttonOnCheck = true;
        ui.cameraArea = Obj("CameraArea");
        ui.menuButton = Obj("MenuButton");
        ui.loadOn = Obj("LoadOn");
        ui.loadOff = Label("LoadOff", null, "Loading", false).gameObject;
        ui.coinLabel = Label("Coin", null, "");
        ui.keyLabel = Label("Key", null, "");
        ui.specialCoinLabel = Label("SpecialCoin", null, "");
        // The caption and balloon objects are the labels' own objects, so showing or hiding them
        // toggles the same object that holds the text.
        ui.captionLabel = Label("Caption", null, "", false);
        ui.caption = ui.captionLabel.gameObject;
        ui.operatorBallonLabel = Label("OperatorBallon", null, "", false);
        ui.operatorBallon = ui.operatorBallonLabel.gameObject;
        ui.upgradeEffect = Label("UpgradeEffect", null, "Upgrade effect", false).gameObject;
        ui.highEffect = Label("HighEffect", null, "Extra effects", false).gameObject;

        var modes = new List<GameObject>();
        // The four mode popups are built in this order, so modes[0] to modes[3] are stage,
        // challenge, mission and staff; the same list becomes the back button's menuPopUp array.
        foreach (var name in new[] { "StagePopMenu", "ChallengePopMenu", "MissionPopMenu", "StaffPopMenu" })
        {
            var mode = Popup(name, null, name);
            mode.AddComponent<ModePopUpClose>();
            modes.Add(mode);
        }
        ui.stagePopMenu = modes[0];
        ui.challengePopMenu = modes[1];
        ui.missionPopMenu = modes[2];
        ui.staffPopMenu = modes[3];
        ui.staffPanel = Popup("StaffRoll", null, "Staff roll");
        ui.secretDocumentPopMenu = Popup("SecretDocumentPopMenu", null, "Secret documents");
        ui.characterChangePanel = Popup("CharacterChangePanel", null, "Characters");

        var anchor = Obj("Anchor_Right");
        // Upgrade and armor popups are children of Anchor_Right; the shop menu is a plain label,
        // not a popup, so it starts open and has no tweens.
        ui.upgradePopMenu = Popup("UpgradePopMenu", anchor, "Upgrade");
        ui.armorPopMenu = Popup("ArmorPopMenu", anchor, "Armor");
        ui.shopPopMenu = Label("ShopPopMenu", anchor, "Shop").gameObject;
        var shopInfo = Obj("ShopItemInfo").AddComponent<ShopItemInfo>();
        shopInfo.UI = ui;
        shopInfo.blackFade = Obj("ShopBlackFade", null, false);
        shopInfo.blackFade.AddComponent<TweenAlpha>();
        // The buy popup starts closed, with empty name and effect labels as its children.
        shopInfo.ShopBuyPopUp = Popup("ShopBuyPopUp", null, "Buy");
        shopInfo.itemName = Label("ShopBuyItemName", shopInfo.ShopBuyPopUp, "");
        shopInfo.itemEffect = Label("ShopBuyItemEffect", shopInfo.ShopBuyPopUp, "");
        var buttons = new List<GameObject>();
        foreach (var name in new[] { "Key", "SpecialCoin", "Coin", "Money1", "Money2", "Money3" })
        {
            // Each item's objects are named from its word: "Key" gives ShopKey with children
            // ShopKeyLock, ShopKeyName and ShopKeyPrice.
            var item = Obj("Shop" + name, ui.shopPopMenu).AddComponent<ShopItemSelect>();
            item.itemName = name;
            item.UI = ui;
            item.shopInfo = shopInfo;
            item.itemLock = Obj("Shop" + name + "Lock", item.gameObject);
            item.itemNameLabel = Label("Shop" + name + "Name", item.gameObject, "");
            item.coinPriceLabel = Label("Shop" + name + "Price", item.gameObject, "");
            // The Collider2D makes the item a button in Show's terms, reported as off when
            // disabled.
            item.gameObject.AddComponent<Collider2D>();
            buttons.Add(item.gameObject);
        }
        // shopbtns lists the six items in the order of the names above.
        shopInfo.shopbtns = buttons.ToArray();

        ui.fanartPopMenu = Label("FanArtPopMenu", null, "Fan art").gameObject;
        var fanArtInfo = Obj("FanArtInfo").AddComponent<FanArtInfo>();
        fanArtInfo.UI = ui;
        fanArtInfo.popUp = Popup("FanArtBuyPopUp", null, "Fan art");
        fanArtInfo.artistNameLabel = Label("FanArtArtist", fanArtInfo.popUp, "");
        fanArtInfo.priceLabel = Label("FanArtBuyPrice", fanArtInfo.popUp, "");
        fanArtInfo.buyButton = Label("FanArtBuyButton", fanArtInfo.popUp, "Unlock").gameObject;
        // n runs 1 to 3, giving FanArt1 to FanArt3 with fanArtNumber 1 to 3; each has artist, lock
        // and unlocked labels as children, all built active.
        for (int n = 1; n <= 3; n++)
        {
            var art = Obj("FanArt" + n, ui.fanartPopMenu).AddComponent<FanArtSelect>();
            art.fanArtNumber = n;
            art.UI = ui;
            art.fanArtInfo = fanArtInfo;
            art.artistNameLabel = Label("FanArt" + n + "Artist", art.gameObject, "");
            art.fanArtLock = Label("FanArt" + n + "Lock", art.gameObject, "Locked").gameObject;
            art.unlockEffect = Label("FanArt" + n + "Unlocked", art.gameObject, "Unlocked!").gameObject;
        }
        var price = Obj("FanArtPrice", ui.fanartPopMenu).AddComponent<FanartPrice>();
        price.price = price.gameObject.AddComponent<UILabel>();

        // Each Game Center or Google Play object gets an IOS child and Google labels; achievements
        // and leaderboard carry a second label for the signed-out state.
        var connect = Obj("GoogleConnect").AddComponent<GameCenterConnect>();
        connect.IOS = Obj("GameCenterConnectIOS", connect.gameObject);
        connect.google = Label("GoogleConnectButton", connect.gameObject, "Google Play").gameObject;
        var achievement = Obj("GoogleAchievement").AddComponent<GameCenter_Achievement>();
        achievement.IOS = Obj("GameCenterAchievementIOS", achievement.gameObject);
        achievement.google = Label("AchievementOn", achievement.gameObject, "Achievements").gameObject;
        achievement.google_off = Label("AchievementOff", achievement.gameObject, "Achievements (signed out)").gameObject;
        var board = Obj("GoogleLeaderBoard").AddComponent<GameCenter_LeaderBoard>();
        board.IOS = Obj("GameCenterLeaderBoardIOS", board.gameObject);
        board.google = Label("LeaderBoardOn", board.gameObject, "Leaderboard").gameObject;
        board.google_off = Label("LeaderBoardOff", board.gameObject, "Leaderboard (signed out)").gameObject;

        Label("FPS", null, "").gameObject.AddComponent<FPS>();
        Player();

        var back = Obj("BackButton").AddComponent<AndroidBackButton>();
        back.backButtonPopUp = Popup("QuitPopUp", null, "Quit the game?");
        // The back button is handed each popup together with the script on it or controlling it;
        // menuPopUp is the same four mode popups in the same order.
        back.menuPopUp = modes.ToArray();
        back.optionPanel = option.OptionPanel;
        back.optionPopUp = option;
        back.staffPanel = ui.staffPanel;
        back.staffPopUp = ui;
        back.costumeBuyPanel = Popup("CostumeBuyPopUp", null, "Costume");
        // The costume, upgrade and secret popups carry their info scripts on the popup object
        // itself, so panel and script share one object.
        back.costumeBuyPopUp = back.costumeBuyPanel.AddComponent<ChangeCharacterCostumeInfo>();
        back.upgradeBuyPanel = Popup("UpgradeBuyPopUp", null, "Upgrade");
        back.upgradeBuyPopUp = back.upgradeBuyPanel.AddComponent<CharacterUpGradePopInfo>();
        // The shop and fan-art entries reuse the buy popups built above, so the back button holds
        // the same objects ShopItemInfo and FanArtInfo hold.
        back.shopBuyPanel = shopInfo.ShopBuyPopUp;
        back.shopBuyPopUp = shopInfo;
        back.secretBuyPanel = Popup("SecretBuyPopUp", null, "Secret document");
        back.secretBuyPopUp = back.secretBuyPanel.AddComponent<SecretDocumentInfo>();
        back.fanartBuyPanel = fanArtInfo.popUp;
        back.fanartBuyPopUp = fanArtInfo;
    }

    /// <summary>A conversation under way: its two panels, on an object that carries Conversation.</summary>
    static Conversation Talk()
    {
        var talk = Obj("Conversation").AddComponent<Conversation>();
        // panels[0] and panels[1] become the back buttons' conversationPanel and
        // conversationPanel2 in the battle and conversation scenes.
        talk.panels = new[]
        {
            Label("ConversationPanel", talk.gameObject, "Operator: the stage is ready.").gameObject,
            Label("ConversationPanel2", talk.gameObject, "Tap to go on").gameObject,
        };
        return talk;
    }

    static void Battle()
    {
        // The conversation is built first, so its panels exist when the battle back button is
        // wired below.
        var talk = Talk();
        var manager = Obj("GameManager").AddComponent<UI_Controller>();
        manager.loadOn = Obj("LoadOn");
        manager.loadOff = Label("LoadOff", null, "Loading", false).gameObject;
        manager.highEffect = Label("HighEffect", null, "Extra effects", false).gameObject;
        manager.ballonLabel = Label("Ballon", null, "", false);
        manager.ballon = manager.ballonLabel.gameObject;
        // The enemy bar starts hidden and its name and hp labels are its children, so they appear
        // only once EnemyHpUIUpdate sets the bar active.
        manager.enemyHpBar = Obj("EnemyHpBar", null, false);
        manager.enemyNameLabel = Label("EnemyName", manager.enemyHpBar, "");
        manager.enemyHpLabel = Label("EnemyHp", manager.enemyHpBar, "");

        var option = Options(manager, false);
        // Only the battle scene adds the button-size toggles, under the same options panel, and
        // the plain controller and button objects.
        option.Button_ButtonSize_Normal = Toggle("Button_ButtonSize_Normal", option.OptionPanel);
        option.Button_ButtonSize_Small = Toggle("Button_ButtonSize_Small", option.OptionPanel);
        option.Button_Controller = Obj("Controller");
        option.Button_BasicButton = Obj("BasicButton");
        option.Button_SkillButton = Obj("SkillButton");

        var back = Obj("BackButton").AddComponent<AndroidBackButton_Battle>();
        back.backButtonPopUp = Popup("QuitPopUp", null, "Quit the game?");
        back.conversationPanel = talk.panels[0];
        back.conversationPanel2 = talk.panels[1];
        back.optionPanel = option.OptionPanel;
        back.optionPopUp = option;

        Player();
        Obj("StageLightSet").AddComponent<Mode_StageLightSet>().stageDark = true;
        var pool = Obj("PoolBoss").AddComponent<PoolBoss>();
        // The key is the same name MezObject gives the object it builds for the pool.
        pool.builders["StageGimmick_MezObject_01_Prefab"] = MezObject;

        var bar = Obj("ElectronicBar");
        // With no parent, setting position sets localPosition, so Show prints this bar at (3, 0,
        // 0).
        bar.transform.position = new Vector3(3f, 0f, 0f);
        bar.AddComponent<Collider>();
        bar.AddComponent<ObjectShake>();
        var gimmick = bar.AddComponent<StageGimmick_ElectronicBar>();
        gimmick.power = 10f;
        gimmick.armorPower = 20f;
        gimmick.redLight = Label("RedLight", bar, "Red light", false).gameObject;

        var fire = Obj("FireZone");
        fire.AddComponent<Collider>();
        // SetFireZone runs as the scene is built, before any frame has run on the fire zone.
        fire.AddComponent<StageGimmick_FireZone>().SetFireZone(5f);
        Obj("MezSpawner").AddComponent<StageGimmick_Mez>();
        Obj("MezZone").AddComponent<StageGimmick_MezZone>();
        var spring = Obj("SpringCollider").AddComponent<SpringCollider>();
        // The component's transform is the SpringCollider object's own, so this puts that object
        // at (0, 1.2, 0).
        spring.transform.position = new Vector3(0f, 1.2f, 0f);
    }

    /// <summary>The EMP object that PoolBoss spawns.</summary>
    static GameObject MezObject()
    {
        var o = Obj("StageGimmick_MezObject_01_Prefab");
        // Tagged Mez, so FindGameObjectsWithTag("Mez") finds every active copy.
        o.tag = "Mez";
        o.AddComponent<Collider>();
        o.AddComponent<ObjectShake>();
        var mez = o.AddComponent<StageGimmick_MezObject>();
        // The blinking body carries a Renderer; the hacking effect starts hidden while the EMP
        // effect and sign start shown.
        mez.hitBlinkObject = Obj("MezBody", o);
        mez.hitBlinkObject.AddComponent<Renderer>();
        mez.empEffect = Obj("EmpEffect", o);
        mez.hackingEffect = Obj("HackingEffect", o, false);
        mez.sign = Obj("HackingSign", o);
        return o;
    }

    static void ConversationScene()
    {
        var talk = Talk();
        var back = Obj("BackButton").AddComponent<AndroidBackButton_Conversation>();
        // This scene's back button is given a pause popup titled Paused instead of a quit popup.
        back.backButtonPopUp = Popup("PausePopUp", null, "Paused");
        back.conversationPanel = talk.panels[0];
        back.conversationPanel2 = talk.panels[1];
    }

    static void Ending()
    {
        Obj("MasterAudio");
        Obj("Loading").AddComponent<Animator>();
        var ending = Obj("Ending").AddComponent<UI_Ending>();
        // Three ending scenes, EndingScene1 to EndingScene3, all built active with labels "Ending
        // scene 1" to "Ending scene 3".
        ending.sceneNumber = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ending.sceneNumber[i] = Label("EndingScene" + (i + 1), null, "Ending scene " + (i + 1)).gameObject;
        }
        ending.skipText = Label("SkipText", null, "");
        ending.conversationButton = Label("NextButton", null, "Next").gameObject;
        ending.skipButton = Label("SkipButton", null, "Skip").gameObject;
        ending.loadOn = Obj("LoadOn");
        ending.loadOff = Label("LoadOff", null, "Loading", false).gameObject;
    }
}
