/*
 * Holds fixed tuning values shared across scenes: timings for the splash, login retry and loading
 * fade, stage-grid layout, survival and classic mode settings, per-stage tables, sprite names and
 * UI colors. Everything here is either const or static data read by other scripts.
 */
using UnityEngine;

static class GameConfig {
    /// <summary>
    /// Seconds the splash stays at full brightness before its fade begins.
    /// </summary>
    public const float SPLASH_IMAGE_PLAY_TIME = 2.0f;
    /// <summary>
    /// Seconds between failed login attempts in UserLogin.
    /// </summary>
    public const float LOGIN_RETRY_TIME = 5.0f;

    /// <summary>
    /// Matches the one-second TweenAlpha fade in MainMenu.LoadPlayerInfo, so the loading object is
    /// hidden only after it has faded out.
    /// </summary>
    public const float LOADING_OBJECT_DISAPPEAR_TIME = 1.0f;

    /// <summary>
    /// Stage buttons per row; with 20 stages this gives five rows, as stage i goes to column i % 4
    /// and row i / 4.
    /// </summary>
    public const int STAGES_OF_EACH_LINE = 4;

    public const float WAIT_FOR_INPUT = 1.0f;
    public const float TWINKLE_TIME_FOR_TOUCH_INPUT = 0.3f;

    public const int DEFAULT_SUBLEVEL_LENGTH = 4;

    public const int DEFAULT_SUBLEVEL_WIDTH = 2;
    public const int DEFAULT_SUBLEVEL_HEIGHT = 2;

    public const int MAX_PLAY_TIME = 480;
    public const int SURVIVAL_MODE_PLAYTIME = 13;
    public const int SURVIVAL_MODE_SCORE_ALPHA = 1;
    public const int SURVIVAL_MODE_SCORE_FA = 170;
    public const int SURVIVAL_MODE_SCORE_FB = 17;

    public const float SURVIVAL_MODE_COLOR_CHANGE_TIME = 0.02f;
    public const float SURVIVAL_MODE_COLOR_CHANGE_VALUE = -0.001f;
    public const float CLASSIC_MODE_COLOR_CHANGE_TIME = 9.0f;
    public const float CLASSIC_MODE_COLOR_CHANGE_VALUE = 0.2f;

    /// <summary>
    /// Stage count; MainMenu builds exactly this many stage buttons.
    /// </summary>
    public const int MAX_STAGE = 20;
    public const int MAX_SUBLEVEL = 5;

    /// <summary>
    /// One row per stage (20 rows, matching MAX_STAGE) and five columns, matching MAX_SUBLEVEL;
    /// only the first column holds nonzero values.
    /// </summary>
    public static readonly int[,] PATTERN_TABLE = {
        { 4, 0, 0, 0, 0 }, { 1, 0, 0, 0, 0 }, { 8, 0, 0, 0, 0 }, { 2, 0, 0, 0, 0 }, { 16, 0, 0, 0, 0 },
        { 12, 0, 0, 0, 0 }, { 18, 0, 0, 0, 0 }, { 9, 0, 0, 0, 0 }, { 6, 0, 0, 0, 0 }, { 13, 0, 0, 0, 0 },
        { 21, 0, 0, 0, 0 }, { 2, 0, 0, 0, 0 }, { 16, 0, 0, 0, 0 }, { 12, 0, 0, 0, 0 }, { 5, 0, 0, 0, 0 },
        { 14, 0, 0, 0, 0 }, { 22, 0, 0, 0, 0 }, { 18, 0, 0, 0, 0 }, { 13, 0, 0, 0, 0 }, { 23, 0, 0, 0, 0 }
    };
    /// <summary>
    /// Same 20-by-5 shape as PATTERN_TABLE, again with only the first column set, holding values
    /// from 4 to 7.
    /// </summary>
    public static readonly int[,] LENGTH_TABLE = {
        { 4, 0, 0, 0, 0 }, { 4, 0, 0, 0, 0 }, { 4, 0, 0, 0, 0 }, { 5, 0, 0, 0, 0 }, { 5, 0, 0, 0, 0 },
        { 4, 0, 0, 0, 0 }, { 4, 0, 0, 0, 0 }, { 5, 0, 0, 0, 0 }, { 5, 0, 0, 0, 0 }, { 4, 0, 0, 0, 0 },
        { 4, 0, 0, 0, 0 }, { 6, 0, 0, 0, 0 }, { 6, 0, 0, 0, 0 }, { 6, 0, 0, 0, 0 }, { 6, 0, 0, 0, 0 },
        { 5, 0, 0, 0, 0 }, { 5, 0, 0, 0, 0 }, { 6, 0, 0, 0, 0 }, { 6, 0, 0, 0, 0 }, { 7, 0, 0, 0, 0 }
    };

    public static readonly string[] MISSION_ICONS = { "6-6avertical", "6-6ahorizontal", "6-6Reverse", "6-6sRight", "6-6sLeft" };

    /// <summary>
    /// Must equal the length of TUTORIAL_PAGES, because MainMenu bounds tutorial indexes with this
    /// count before indexing that array.
    /// </summary>
    public const int NUMBER_OF_TUTORIAL_PAGES = 6;

    public static readonly string[] STAGE_GRADE_ICON = { "10-1gradeA", "10-2gradeB", "10-2gradeC", "10-2gradeD", "10-2gradeF" };
    public static readonly string[] TUTORIAL_PAGES = new string[]{"Tutorial1", "Tutorial2", "Tutorial3", "Tutorial4", "Tutorial5", "Tutorial6"};
    
    public const string DEFAULT_GRADE_LABEL = "";

    /// <summary>
    /// Channel values are byte levels scaled to 0..1, e.g. 220 / 255 ≈ 0.863, fully opaque.
    /// </summary>
    public static Color WHITE220 = new Color(220.0f / 255.0f, 220.0f / 255.0f, 220.0f / 255.0f, 1.0f);
    public static Color WHITE250 = new Color(250.0f / 255.0f, 250.0f / 255.0f, 250.0f / 255.0f, 1.0f);
    public static Color WHITE242 = new Color(242.0f / 255.0f, 242.0f / 255.0f, 242.0f / 255.0f, 1.0f);
    public static Color BLACK38 = new Color(38.0f / 255.0f, 38.0f / 255.0f, 38.0f / 255.0f, 1.0f);
    public static Color GRAY70 = new Color(70.0f / 255.0f, 70.0f / 255.0f, 70.0f / 255.0f, 1.0f);

    public const int MINIMUM_ORDER_LENGTH = 4;
    public const int MAX_ORDER_LENGTH = 6;

    public const int MAX_PATTERN_COMBINATION = 3;
}
