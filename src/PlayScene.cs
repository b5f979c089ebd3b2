/*
 * Runs the in-game UI for one play session. It toggles pause, shows the result per game mode,
 * updates stage progress and grades and saves them, reports survival scores to the leaderboard,
 * and offers restart and navigation. It starts the ad timer on entry and asks AdManager for an ad
 * each time a result popup opens.
 */
using UnityEngine;

public class PlayScene : MonoBehaviour {
    public GameObject popupPass;
    public GameObject popupFail;
    public GameObject resultPopup;
    public GameObject pausePopup;
    public GameObject goButton;
    public AudioClip sfx2;

    public string leaderBoardID;

    UILabel resultLabel;
    GameObject nextStageButton;

    private static PlayScene instance = null;
    public static PlayScene Instance {
		get {
			return instance;
		}
	}

    void Awake() {
        // A second instance logs an error and skips all setup, so the first stays the singleton.
        if(null != instance) {
			Debug.LogError(this + " already exist");
			return;
		}
		
        instance = this;

        resultLabel = resultPopup.transform.Find("GradeLabel").GetComponent<UILabel>();
        if (DataManager.Instance.currentGameMode == GameMode.ClassicMode) {
            // Looked up only in classic mode; LoadClassicResultPopup, which uses it, is reached
            // only from the classic branch of LoadResult.
            nextStageButton = resultPopup.transform.Find("NextStageButton").gameObject;
        }
    }


    void Start() {
        AudioManager.Instance.StopPlaying();
        AudioManager.Instance.PlayBgm(DataManager.Instance.currentGameMode);

        AdManager.Instance.AdsTimerSwitch(true);
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape))
            PauseAndResumeGame();
    }

    public void Go() { goButton.GetComponent<BoxCollider>().enabled = false; }

    public void PauseAndResumeGame() {
        if (!resultPopup.activeSelf) {
            AudioManager.Instance.PlaySfx(sfx2);
            pausePopup.SetActive(!pausePopup.activeSelf);
            // Time.timeScale 0 freezes time-based play while the pause popup is open; pausing is
            // blocked once a result is showing.
            Time.timeScale = pausePopup.activeSelf ? 0.0f : 1.0f;
        }
    }

    public void CloseResult() {
        popupPass.SetActive(false);
        popupFail.SetActive(false);
        resultPopup.SetActive(false);
        pausePopup.SetActive(false);
    }

    public void LoadResult(bool pass) {
        // TestMode ShowPassOrFailPopup
        if (DataManager.Instance.currentGameMode == GameMode.TestMode) {
            if (pass)
                popupPass.SetActive(true);
            else
                popupFail.SetActive(true);
        }

        // SurvivalMode ShowResult
        if (DataManager.Instance.currentGameMode == GameMode.SurvivorMode) {
            GradeManager.Instance.UpdateSurvivalModeGrade(pass);
        }

        // ClassicMode ShowResult
        if (DataManager.Instance.currentGameMode == GameMode.ClassicMode) {
            // Computed before the increment below, so it reflects whether the stage just played
            // was the frontier stage.
            bool isNextChallenge = DataManager.Instance.currentStageIndex == DataManager.Instance.nextChallengeStageIndex;
            if (pass) {
                if (isNextChallenge) {
                    ++DataManager.Instance.nextChallengeStageIndex;
                }
            } else {
                // A failed stage adds 5 to the score before the grade is calculated.
                GradeManager.Instance.IncreaseScore(5);
            }

            int currentGrade = (int)GradeManager.Instance.CalculateGrade(StageManager.Instance.currentStageIndex, StageManager.Instance.currentSubLevelIndex);
            int beforeGrade = DataManager.Instance.classicGrade[DataManager.Instance.currentStageIndex];

            if (pass) {
                // A smaller grade value replaces the stored one; clearing the frontier stage for
                // the first time always records its grade. The game is saved only when the stored
                // grade changes.
                if (currentGrade < beforeGrade || isNextChallenge) { 
                    DataManager.Instance.classicGrade[DataManager.Instance.currentStageIndex] = currentGrade;
                    UserManager.Instance.SaveGame();
                }
            }

            LoadClassicResultPopup(GradeManager.Instance.GetCurrentGradeToString());
        }
    }

    public void LoadSurvivalResult() {
        resultLabel.text = GradeManager.Instance.CalculateSurvivalModeGrade().ToString();
        // The label text is parsed back into the integer score that is sent to the leaderboard;
        // the callback only logs the outcome.
        Social.ReportScore(int.Parse(resultLabel.text), leaderBoardID,
                                    (bool success) => {
                                        Debug.Log("Write leaderBoard return " + success + " : " + resultLabel.text);
                                    });
    
        resultPopup.SetActive(true);
        AdManager.Instance.PlayAdsOnAlarm();
    }

    public void LoadClassicResultPopup(string labelText) {
        // A "Fail" grade hides the next-stage button, so only a passed stage can advance.
        if (string.Compare(labelText, GradeName.Fail.ToString()) == 0) {
            nextStageButton.SetActive(false);
        } else {
            nextStageButton.SetActive(true);
        }
        resultLabel.text = labelText;
        resultPopup.SetActive(true);
        AdManager.Instance.PlayAdsOnAlarm();
    }


    public void RestartSurivivalMode() { Application.LoadLevel("Survival"); }

    public void MoveToMainMenu() { Application.LoadLevel("MainMenu"); } 

    public void RestartGame() { StageManager.Instance.ResetGame(); }

    public void NextStage() {
        // The stage index is advanced before the reset, so the reset starts the following stage.
        ++DataManager.Instance.currentStageIndex;
        StageManager.Instance.ResetGame();
    }

    public void ShowLeaderBoard() {
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderBoardID);
    }

}
