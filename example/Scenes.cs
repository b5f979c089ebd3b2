using System;
using UnityEngine;

/// <summary>
/// The scenes as the Unity editor would hold them: named objects, their components and inspector
/// fields. Clips and atlas sprites are blank placeholders (names with no data).
/// </summary>
public static class Scenes
{
    const string LeaderBoardID = "survival-board";

    static readonly string[] AtlasSprites = {
        "10-1gradeA", "10-2gradeB", "10-2gradeC", "10-2gradeD", "10-2gradeF",
        "Tutorial1", "Tutorial2", "Tutorial3", "Tutorial4", "Tutorial5", "Tutorial6",
        "6-6avertical", "6-6ahorizontal", "6-6Reverse", "6-6sRight", "6-6sLeft" };

    public static void Register()
    {
        Engine.RegisterScene("Splash", () => Add<SplashImage>(Add<UISprite>("Splash").gameObject).splashSound = new AudioClip("splash"));
        Engine.RegisterScene("UserLogin", () => Add<UserLogin>(Obj("UserLogin")));
        Engine.RegisterScene("MainMenu", BuildMainMenu);
        Engine.RegisterScene("start_scene", BuildMainMenu);
        Engine.RegisterScene("PlayScene", BuildPlayScene);
        Engine.RegisterScene("Survival", BuildPlayScene);
        Engine.RegisterScene("Logo", () => Add<ScirptLogo>(Add<UISprite>("Logo").gameObject));
        Engine.RegisterScene("login_scene", () => Add<ScriptLogin>(Button("LoginButton", null, null, "ChangePlayScene")));
        Engine.RegisterScene("Inventory", BuildInventory);
    }

    public static void BuildGameManager()
    {
        GameObject go = Obj("GameManager");
        Add<AudioSource>(go);
        Add<AudioManager>(go).playSceneBgm = new[] { new AudioClip("bgm-test"), new AudioClip("bgm-classic"), new AudioClip("bgm-survival") };
        Wire(Add<AdManager>(go), "key", "ad-unit", "adsTimer", 30f, "adsCounter", 3);
        Add<DataManager>(go);
        Add<UserManager>(go);
        Add<NetworkManager>(go).serverUrl = Environment.GetEnvironmentVariable("LOG_SERVER_URL") ?? "http://localhost:5000/";
        Add<GameManager>(go);
    }

    static void BuildMainMenu()
    {
        MainMenu menu = Add<MainMenu>(Obj("MainMenu"));
        UIAtlas atlas = Add<UIAtlas>("Atlas");
        foreach (string sprite in AtlasSprites)
            atlas.spriteList.Add(new UISpriteData { name = sprite });

        GameObject gameMenu = Obj("GameMenu");
        GameObject playButton = Button("PlayButton", gameMenu, menu, "OpenModeSelectMenu");
        GameObject rankButton = Button("RankButton", gameMenu, menu, "ShowLeaderBoard");
        GameObject tutorialButton = Button("TutorialButton", gameMenu, menu, "OpenTutorialPage");
        Bind(tutorialButton, Add<ScriptTutorialButton>(tutorialButton), "ClickTutorialButton");
        GameObject optionButton = Button("OptionButton", gameMenu, null, "ClickOptionButton");

        GameObject modeSelect = Obj("ModeSelect", null, false);
        GameObject classicButton = Button("ClassicButton", modeSelect, menu, "OpenStageSelectMenu");
        Bind(classicButton, Add<ScriptClassicButton>(classicButton), "ClickClassicButton");
        GameObject survivalButton = Button("SurvivalButton", modeSelect, menu, "PlaySurvivorMode");
        Bind(survivalButton, Add<ScriptSurvivalButton>(survivalButton), "clickSurvivalButton");

        GameObject stageSelect = Obj("StageSelect", null, false);
        UIWidget stageRoot = Add<UIWidget>("StageRoot", stageSelect);
        stageRoot.width = 600;
        stageRoot.height = 720;
        GameObject stageTutorialButton = Button("StageTutorialButton", stageSelect, menu, "OpenTutorialPage");
        GameObject stageOptionButton = Button("StageOptionButton", stageSelect, null, "ClickOptionButton");

        GameObject tutorial = Obj("Tutorial", null, false);
        Add<UISprite>("TutorialPage", tutorial);
        Button("NextButton", tutorial, menu, "NextTutorialPage");
        Button("PrevButton", tutorial, menu, "PrevTutorialPage");
        Button("CloseButton", tutorial, menu, "BactToMainMenu");
        UISprite loading = Add<UISprite>("Loading");

        GameObject playBackground = Obj("PlayBackground");
        Add<BoxCollider>(playBackground).enabled = false;
        ScriptPlayBackground menuBackground = Add<ScriptPlayBackground>(playBackground);
        ScriptPlayBackground stageBackground = Add<ScriptPlayBackground>(playBackground);
        Bind(playBackground, menuBackground, "ClickPlayBackground");
        Bind(playBackground, stageBackground, "ClickPlayBackground");

        GameObject blackSource = Add<UISprite>("BlackSource", null, false).gameObject;
        GameObject optionBackground = Add<UISprite>("OptionBackground", null, false).gameObject;
        GameObject soundSlider = Button("SoundSlider", null, menu, "ChangeVolume", false);
        Bind(soundSlider, Add<ScriptSoundSlider>(soundSlider), "moveSoundSlider");
        GameObject creditButton = Button("CreditButton", null, null, "ClickCreditButton", false);
        GameObject logoutButton = Button("LogoutButton", null, null, "ClickLogoutButton", false);
        GameObject creditImage = Button("CreditImage", null, null, "ClickCreditImage", false);
        GameObject blacksource2 = Button("Blacksource_2", null, null, "ClickLogoutBlacksource", false);
        GameObject logoutBackground = Button("LogoutBackground", null, null, "ClickLogoutBackgroud", false);
        GameObject logoutText = Add<UILabel>("LogoutText", null, false).gameObject;
        GameObject logoutYesButton = Button("LogoutYesButton", null, null, "ClickLogoutYesButton", false);
        GameObject logoutNoButton = Button("LogoutNoButton", null, null, "ClickLogoutNoButton", false);

        GameObject prefabs = Obj("Prefabs", null, false);
        GameObject stageButton = Button("StageButton", prefabs, null, "LoadLevel");
        Add<UISprite>(stageButton);
        Add<EachStage>(stageButton).iconAtlas = atlas;
        Add<UILabel>("Label", stageButton);
        Add<UISprite>("GradeIcon", stageButton);
        GameObject lockStage = Add<UISprite>("LockStage", prefabs).gameObject;

        Wire(menu, "gameMenu", gameMenu, "modeSelectMenu", modeSelect, "stageSelectMenu", stageSelect, "loadingObject", loading.gameObject,
            "mainMenuSound", new AudioClip("main-menu"), "sfx1", new AudioClip("sfx1"), "sfx2", new AudioClip("sfx2"), "tutorialPage", tutorial,
            "nemoAtlas", atlas, "stageButtonPrefab", stageButton, "lockStagePrefab", lockStage, "stageRoot", stageRoot.gameObject,
            "optionPopup", blackSource, "leaderBoardID", LeaderBoardID);
        object[] overlay = { "blackSource", blackSource, "OptionBackground", optionBackground, "SoundSlider", soundSlider,
            "CreditButton", creditButton, "LogoutButton", logoutButton };
        Wire(Add<ScriptOptionButton>(optionButton), overlay);
        Wire(optionButton.GetComponent<ScriptOptionButton>(), "sfx2", new AudioClip("sfx2"), "playBackground", playBackground,
            "ClassicButton", playButton, "SurvivalButton", rankButton, "TutorialButton", tutorialButton, "OptionButton", optionButton);
        Wire(Add<ScriptOptionButton_stage>(stageOptionButton), overlay);
        Wire(stageOptionButton.GetComponent<ScriptOptionButton_stage>(), "TutorialButton", stageTutorialButton, "OptionButton", stageOptionButton);
        Wire(menuBackground, overlay);
        Wire(menuBackground, "playBackground", playBackground, "playButton", playButton, "rankButton", rankButton,
            "TutorialButton", tutorialButton, "OptionButton", optionButton);
        Wire(stageBackground, overlay);
        Wire(stageBackground, "playBackground", playBackground, "playButton", stageTutorialButton, "rankButton", stageOptionButton,
            "TutorialButton", stageTutorialButton, "OptionButton", stageOptionButton);

        object[] logoutDialog = { "LogoutBackground", logoutBackground, "LogoutText", logoutText, "LogoutYesButton", logoutYesButton };
        Add<ScriptCreditButton>(creditButton).CreditImage = creditImage;
        Add<ScriptCreditImage>(creditImage).CreditImage = creditImage;
        Add<ScriptScrollCredit>(creditImage);
        Wire(Add<ScriptLogoutButton>(logoutButton), logoutDialog);
        Wire(logoutButton.GetComponent<ScriptLogoutButton>(), "LogoutButton", logoutButton, "CreditButton", creditButton,
            "SoundSlider", soundSlider, "Blacksource_2", blacksource2, "LogoutNoBUtton", logoutNoButton);
        Wire(Add<ScriptLogoutBlacksource>(blacksource2), logoutDialog);
        Wire(blacksource2.GetComponent<ScriptLogoutBlacksource>(), "LogoutBlacksource", blacksource2, "LogoutNoButton", logoutNoButton);
        Add<ScriptLogoutBackground>(logoutBackground);
        Add<ScriptLogoutYesButton>(logoutYesButton);
        Wire(Add<ScriptLogoutNoButton>(logoutNoButton), logoutDialog);
        Wire(logoutNoButton.GetComponent<ScriptLogoutNoButton>(), "LogoutBlacksource", blacksource2, "LogoutNoButton", logoutNoButton);
    }

    static void BuildPlayScene()
    {
        PlayScene play = Add<PlayScene>(Obj("PlayScene"));
        GameObject managers = Obj("StageManager");
        StageManager stage = Add<StageManager>(managers);
        Add<GradeManager>(managers);
        MissionManager mission = Add<MissionManager>(managers);

        stage.blocks = new GameObject[4];
        for (int i = 0; i < stage.blocks.Length; i++)
        {
            stage.blocks[i] = Button("Block" + i, null, null, "ButtonDown");
            Add<UISprite>(stage.blocks[i]);
            Add<Block>(stage.blocks[i]).sfx12 = new AudioClip("sfx12");
            Add<UILabel>("Label", stage.blocks[i]);
        }
        mission.missionIcons = new UISprite[5];
        for (int i = 0; i < mission.missionIcons.Length; i++)
            mission.missionIcons[i] = Add<UISprite>("Mission" + i, null, false);
        Add<StageLabel>(Add<UILabel>("StageLabel").gameObject);
        Add<ShowOrderLength>(Add<UILabel>("OrderLength").gameObject);
        GameObject goButton = Button("GoButton", null, play, "Go");
        Button("PauseButton", null, play, "PauseAndResumeGame");

        GameObject result = Obj("ResultPopup", null, false);
        Add<UILabel>("GradeLabel", result);
        Button("NextStageButton", result, play, "NextStage");
        GameObject restartButton = Button("RestartButton", result, play, "RestartGame");
        Button("RetryButton", result, play, "RestartSurivivalMode");
        Button("MainMenuButton", result, play, "MoveToMainMenu");
        Button("RankButton", result, play, "ShowLeaderBoard");
        GameObject pass = Obj("PassPopup", null, false);
        GameObject fail = Obj("FailPopup", null, false);
        GameObject pause = Obj("PausePopup", null, false);
        Button("ResumeButton", pause, play, "PauseAndResumeGame");

        GameObject testUI = Obj("TestUI", null, false);
        Parameters parameters = Wire(Add<Parameters>(testUI), "vertical", PatternType.Vertical, "horizontal", PatternType.Horizontal,
            "reverse", PatternType.Reverse, "clockWise", PatternType.ClockWise, "counterClockWise", PatternType.CounterClockWise);
        Bind(Button("VerticalButton", testUI, null, null), stage, "AddTestPattern", parameters.vertical);
        Bind(Button("HorizontalButton", testUI, null, null), stage, "AddTestPattern", parameters.horizontal);
        Bind(Button("ReverseButton", testUI, null, null), stage, "AddTestPattern", parameters.reverse);
        Bind(Button("ClockWiseButton", testUI, null, null), stage, "AddTestPattern", parameters.clockWise);
        Bind(Button("CounterClockWiseButton", testUI, null, null), stage, "AddTestPattern", parameters.counterClockWise);
        Button("LengthButton", testUI, stage, "IncreaseTestOrderLength");
        Button("ResetButton", testUI, stage, "ResetTestLevel");
        Button("PlayButton", testUI, stage, "PlayTestLevel");

        Wire(play, "popupPass", pass, "popupFail", fail, "resultPopup", result, "pausePopup", pause, "goButton", goButton,
            "sfx2", new AudioClip("sfx2"), "leaderBoardID", LeaderBoardID);
        Wire(stage, "sfx5", new AudioClip("sfx5"), "sfxRight", new AudioClip("sfx-right"), "sfxWrong", new AudioClip("sfx-wrong"),
            "testUI", testUI, "restartButton", restartButton);
    }

    static void BuildInventory()
    {
        InvDatabase database = Add<InvDatabase>("Database");
        database.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon });
        database.items.Add(new InvBaseItem { id = 2, name = "Shield", slot = InvBaseItem.Slot.Shield });
        database.items.Add(new InvBaseItem { id = 3, name = "Armor", slot = InvBaseItem.Slot.Body });
        GameObject player = Obj("Player");
        InvEquipment equipment = Add<InvEquipment>(player);
        Add<EquipItems>(player).itemIDs = new[] { 1, 3, 7 };
        Add<EquipRandomItem>(Button("RandomButton", null, null, null)).equipment = equipment;
        foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body })
        {
            GameObject go = Button(slot + "Slot", null, null, null);
            Wire(Add<UIEquipmentSlot>(go), "equipment", equipment, "slot", slot, "label", Add<UILabel>("Label", go));
        }
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new()
    {
        return go.AddComponent<T>();
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>A button: a collider and, when a method is named, a click binding to it.</summary>
    static GameObject Button(string name, GameObject parent, Component target, string method, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        Add<BoxCollider>(go);
        if (method != null)
            Bind(go, target, method);
        return go;
    }

    static void Bind(GameObject go, Component target, string method, object argument = null)
    {
        Wire(Add<Click>(go), "target", target, "method", method, "argument", argument);
    }

    /// <summary>Sets inspector fields by name, as a scene file does: name, value, name, value...</summary>
    static T Wire<T>(T component, params object[] fields) where T : Component
    {
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i]).SetValue(component, fields[i + 1]);
        return component;
    }
}
