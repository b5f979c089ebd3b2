using UnityEngine;

/// <summary>
/// Shows the icons of the patterns applied in the current sub-level.
/// </summary>
public class MissionManager : MonoBehaviour
{
    private static MissionManager instance = null;

    public UISprite[] missionIcons;

    public static MissionManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void ResetMissionIcons()
    {
        for (int i = 0; i < missionIcons.Length; i++)
        {
            missionIcons[i].gameObject.SetActive(false);
        }
    }

    public void AddIcon(int pattern, int index)
    {
        missionIcons[index].spriteName = GameConfig.MISSION_ICONS[pattern];
        missionIcons[index].gameObject.SetActive(true);
    }
}
