using UnityEngine;
using System.Collections;

/// <summary>
/// Grades a classic sub-level from its score and play time, and keeps the survival score.
/// </summary>
public class GradeManager : MonoBehaviour
{
    private static GradeManager instance = null;

    int score;
    float startTime;
    float playTime;
    int survivalScore;
    GradeName currentGrade;

    public static GradeManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void StartTimeCount()
    {
        startTime = Time.time;
    }

    public void StopTimeCount()
    {
        playTime = Time.time - startTime;
    }

    public void ResetGrade()
    {
        score = 0;
        playTime = 0;
    }

    public void IncreaseScore(int amount)
    {
        score += amount;
    }

    /// <summary>
    /// One grade lower for each whole CLASSIC_MODE_COLOR_CHANGE_TIME seconds of play, and at most Fail.
    /// </summary>
    public GradeName CalculateGrade(int stageIndex, int subLevelIndex)
    {
        int grade = score + (int)(playTime / GameConfig.CLASSIC_MODE_COLOR_CHANGE_TIME);
        currentGrade = (GradeName)System.Math.Min(grade, (int)GradeName.Fail);
        return currentGrade;
    }

    public string GetCurrentGradeToString()
    {
        return currentGrade.ToString();
    }

    public void UpdateSurvivalModeGrade(bool pass)
    {
        if (pass)
        {
            int seconds = (int)(Time.time - startTime);
            survivalScore += GameConfig.SURVIVAL_MODE_SCORE_FA / (GameConfig.SURVIVAL_MODE_SCORE_FB + seconds) + GameConfig.SURVIVAL_MODE_SCORE_ALPHA;
            StartCoroutine(NextSurvivalRound());
        }
        else
        {
            PlayScene.Instance.LoadSurvivalResult();
        }
    }

    // Waits, so that this round's play log is sent before the next round starts.
    IEnumerator NextSurvivalRound()
    {
        yield return new WaitForSeconds(GameConfig.WAIT_FOR_INPUT);
        StageManager.Instance.ResetSurvivorMode();
    }

    public int CalculateSurvivalModeGrade()
    {
        return survivalScore;
    }
}
