using UnityEngine;

/// <summary>
/// Signs the player in and keeps the classic mode progress in PlayerPrefs.
/// </summary>
public class UserManager : MonoBehaviour
{
    private static UserManager instance = null;

    public bool IsDataLoaded { get; private set; }

    public static UserManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public bool Login()
    {
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) => { Debug.Log("Authenticate " + success); });
        }
        if (Social.localUser.authenticated && !IsDataLoaded)
        {
            LoadGame();
        }
        return Social.localUser.authenticated;
    }

    void LoadGame()
    {
        DataManager.Instance.nextChallengeStageIndex = PlayerPrefs.GetInt("nextChallengeStageIndex", 0);
        for (int i = 0; i < GameConfig.MAX_STAGE; i++)
        {
            DataManager.Instance.classicGrade[i] = PlayerPrefs.GetInt("classicGrade" + i, 0);
        }
        IsDataLoaded = true;
    }

    public void SaveGame()
    {
        PlayerPrefs.SetInt("nextChallengeStageIndex", DataManager.Instance.nextChallengeStageIndex);
        for (int i = 0; i < GameConfig.MAX_STAGE; i++)
        {
            PlayerPrefs.SetInt("classicGrade" + i, DataManager.Instance.classicGrade[i]);
        }
        PlayerPrefs.Save();
    }
}
