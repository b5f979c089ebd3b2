/*
 * Drives the main menu scene. It switches between the game, mode-select, stage-select and tutorial
 * panels, and records the active submenu in DataManager so that returning to this scene or
 * pressing Escape restores or steps back from it. It rebuilds the stage grid on each visit to
 * stage select, locking stages beyond the next challenge. It also hides a loading overlay once
 * user data is loaded.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Values index the menuScene action table, so their order must match the assignments in Awake.
/// </summary>
public enum MainMenuScene { GameMenu=0, ModeSelect, StageSelect }

public class MainMenu : MonoBehaviour {
    public GameObject gameMenu = null;
    public GameObject modeSelectMenu = null;
    public GameObject stageSelectMenu = null;
    public GameObject loadingObject;
    public AudioClip mainMenuSound;
    public AudioClip sfx1;
    public AudioClip sfx2;
    public GameObject tutorialPage = null;
    public UIAtlas nemoAtlas = null;
    public int currentTutorialIndex;

    public GameObject stageButtonPrefab;
    public GameObject lockStagePrefab;
    public GameObject stageRoot;

    public GameObject optionPopup;

    public string leaderBoardID;

    public  bool isOptionOn;

    Action[] menuScene;
    UISprite tutorialImage;

    void Awake() {
        // Built in Awake so that Start, which dispatches through the table, always finds it
        // filled.
        menuScene = new Action[3];
        menuScene[(int)MainMenuScene.GameMenu] = OpenGameMenu;
        menuScene[(int)MainMenuScene.ModeSelect] = OpenModeSelectMenu;
        menuScene[(int)MainMenuScene.StageSelect] = OpenStageSelectMenu;
        tutorialImage = tutorialPage.transform.Find("TutorialPage").GetComponent<UISprite>();
    }

    void Start(){
        AudioManager.Instance.StopPlaying();
        AudioManager.Instance.PlaySfx(mainMenuSound);
        // Reopens whichever submenu was last shown, e.g. stage select after returning from a
        // stage.
        menuScene[(int)DataManager.Instance.lastSceneOfMainMenu]();
        StartCoroutine(LoadPlayerInfo());
    }

    public void ChangeVolume(float volume){
        AudioManager.Instance.AudioVolume(volume);
    }

    void ShowTutorial(int tutorialIndex) {
        AudioManager.Instance.PlaySfx(sfx2);
        // Stepping past either end closes the tutorial: Next on page 5 makes the index 6, and Prev
        // on page 0 makes it -1, and both return to the last submenu. OpenTutorialPage resets the
        // index to 0 next time.
        if (tutorialIndex >= GameConfig.NUMBER_OF_TUTORIAL_PAGES || tutorialIndex < 0) {
            menuScene[(int)DataManager.Instance.lastSceneOfMainMenu]();
            return;
        }
        tutorialImage.spriteName = nemoAtlas.GetSprite(GameConfig.TUTORIAL_PAGES[tutorialIndex]).name;
    }

    public void BactToMainMenu() {
        menuScene[(int)DataManager.Instance.lastSceneOfMainMenu]();
    }

    public void NextTutorialPage() {
        ShowTutorial(++currentTutorialIndex);
    }

    public void PrevTutorialPage() {
        ShowTutorial(--currentTutorialIndex);
    }

    /// <summary>
    /// Leaves lastSceneOfMainMenu unchanged, so leaving the tutorial returns to the submenu it was
    /// opened from.
    /// </summary>
    public void OpenTutorialPage() {
        AudioManager.Instance.PlaySfx(sfx2);
        currentTutorialIndex = 0;
        gameMenu.SetActive(false);
        modeSelectMenu.SetActive(false);
        stageSelectMenu.SetActive(false);
        tutorialPage.SetActive(true);
        ShowTutorial(currentTutorialIndex);
    }

    public void OpenGameMenu() {
        AudioManager.Instance.PlaySfx(sfx1);
        gameMenu.SetActive(true);
        modeSelectMenu.SetActive(false);
        stageSelectMenu.SetActive(false);
        tutorialPage.SetActive(false);
        DataManager.Instance.lastSceneOfMainMenu = MainMenuScene.GameMenu;
    }

    public void OpenModeSelectMenu() {
        AudioManager.Instance.PlaySfx(sfx1);
        gameMenu.SetActive(false);
        modeSelectMenu.SetActive(true);
        stageSelectMenu.SetActive(false);
        tutorialPage.SetActive(false);
        DataManager.Instance.lastSceneOfMainMenu = MainMenuScene.ModeSelect;
    }

    public void OpenStageSelectMenu() {
        AudioManager.Instance.PlaySfx(sfx1);
        // Buttons are rebuilt before the panel is shown, so stage unlocks from the last play
        // appear.
        GenerateStageButtons();
        gameMenu.SetActive(false);
        modeSelectMenu.SetActive(false);
        stageSelectMenu.SetActive(true);
        tutorialPage.SetActive(false);
        DataManager.Instance.lastSceneOfMainMenu = MainMenuScene.StageSelect;
    }

    public void PlaySurvivorMode() {
        DataManager.Instance.currentGameMode = GameMode.SurvivorMode;
        Application.LoadLevel("Survival");
    }

    IEnumerator LoadPlayerInfo() {
        // Polls once per frame until user data is available.
        while (!UserManager.Instance.IsDataLoaded)
            yield return null;

        // Fades the overlay's alpha to 0 over one second before it is deactivated.
        TweenAlpha.Begin(loadingObject, 1.0f, 0.0f);
        yield return new WaitForSeconds(GameConfig.LOADING_OBJECT_DISAPPEAR_TIME);

        loadingObject.SetActive(false);
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Escape is ignored while the option popup is open. While the tutorial is open it acts
            // on the submenu underneath, because the tutorial does not change lastSceneOfMainMenu.
            if (optionPopup.activeSelf)
                return;

            if (DataManager.Instance.lastSceneOfMainMenu == MainMenuScene.StageSelect)
                OpenModeSelectMenu();
            else if (DataManager.Instance.lastSceneOfMainMenu == MainMenuScene.ModeSelect)
                OpenGameMenu();
            else if (DataManager.Instance.lastSceneOfMainMenu == MainMenuScene.GameMenu)
                Application.Quit();
        }
	}

    /// <summary>
    /// Old children are destroyed back to front; Unity removes them at the end of the frame. Cell
    /// size divides the area by rows horizontally and by columns vertically. Example: a 500x600
    /// area gives 100x100 cells, padding (33.3, 25) and the first cell at (-200, 250); stage 5
    /// (column 1, row 1) lands at (-66.7, 125).
    /// </summary>
    public void GenerateStageButtons() {
        // Remove the buttons of an earlier visit
        for (int i = stageRoot.transform.childCount - 1; i >= 0; --i)
            Destroy(stageRoot.transform.GetChild(i).gameObject);

                // Get Stage UI Prefab Widget
        UIWidget stageUI = stageRoot.GetComponent<UIWidget>();

        // Declare row stage count and column stage count
        int rows = 5;
        int columns = 6;

        // Get Stage Area's Width and Height
        Vector2 stageAreaSize = stageUI.localSize;
        Vector2 stageSize = new Vector2(stageAreaSize.x / rows, stageAreaSize.y / columns);
        // Padding is a fraction of a cell: one third of its width and one quarter of its height
        // with these counts.
        Vector2 padding = new Vector2(stageSize.x / (rows - 2), stageSize.y / (columns - 2));

        // Init Stage Size
        stageButtonPrefab.GetComponent<UISprite>().width = (int)stageSize.x;
        // The prefab itself is resized, so every child added from it below takes this size.
        stageButtonPrefab.GetComponent<UISprite>().height = (int)stageSize.y;

        lockStagePrefab.GetComponent<UISprite>().width = (int)stageSize.x;
        lockStagePrefab.GetComponent<UISprite>().height = (int)stageSize.y;

        // Calculate Stage Position
        Vector3 firstStagePosition = new Vector3(-stageSize.x * rows / 2 + stageSize.x / 2, stageSize.y * columns / 2 - stageSize.y / 2, stageRoot.transform.localPosition.z);

        // Generate Each Stage Buttons
        for (int i = 0; i < GameConfig.MAX_STAGE; ++i) {
            GameObject stage;

            // Stages up to and including the next challenge are playable; later ones get the lock
            // prefab.
            if (DataManager.Instance.nextChallengeStageIndex >= i) {
                // An unlock stage
                stage = NGUITools.AddChild(stageRoot, stageButtonPrefab);
                stage.GetComponent<EachStage>().SetStageNumberLabel(i);
                // Only the stage still to be cleared gets false; already cleared stages get true.
                stage.GetComponent<EachStage>().SetGradeSprite(DataManager.Instance.nextChallengeStageIndex == i ? false : true);
            } else {
                // A lock stage
                stage = NGUITools.AddChild(stageRoot, lockStagePrefab);
            }

            // Set Stage Position
            stage.transform.localPosition = new Vector3((stageSize.x + padding.x) * (i % GameConfig.STAGES_OF_EACH_LINE), -(stageSize.y + padding.y) * (i / GameConfig.STAGES_OF_EACH_LINE)) + firstStagePosition;
        }

    }
    public void ShowLeaderBoard() {
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderBoardID);
    }
}
