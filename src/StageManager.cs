/*
 * Runs one round of a block-order memory game, called a sub level. It picks the order length and
 * allowed patterns for the current game mode, flashes labelled blocks in sequence, then checks the
 * player's taps against the expected order and reports one result. Start creates stageClass and
 * subLevelSetting, then ResetGame dispatches on DataManager's mode. Each Play method sets
 * subLevelSetting.length before SelectStage, because SelectStage builds the labels from that
 * length. They then generate the pattern order, add mission icons and call PlaySubLevel, which
 * starts the ShowOrder coroutine. AddInput and VerifyInput compare taps with resultOrder, and
 * readyToReport limits each sub level to a single ReportSubLevelResult.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MilaTec;

public class StageManager : MonoBehaviour
{
    /// <summary>
    /// Singleton reference. The first Awake sets it; any later instance only logs an error and
    /// leaves it unchanged.
    /// </summary>
    private static StageManager instance = null;

    /// <summary>
    /// ShowOrder indexes this array by placeOrder values, and PlaceBlocks indexes it from 0 to
    /// width*height-1, so it must have at least that many entries.
    /// </summary>
    public GameObject[] blocks;
    public AudioClip sfx5;
    public AudioClip sfxRight;
    public AudioClip sfxWrong;

    OrderClass orderClass;
    StageClass stageClass;

    /// <summary>
    /// Holds the player's taps for the current sub level. AddInput caps it at resultOrder's count,
    /// and ResetSubLevel clears it.
    /// </summary>
    public List<int> inputOrder { get; set; }

    /// <summary>
    /// PlaySubLevel sets this and the first ReportSubLevelResult clears it, so later reports in the
    /// same sub level are ignored.
    /// </summary>
    bool readyToReport;

    public int currentStageIndex;
    public int currentSubLevelIndex;

    /// <summary>
    /// Created in Start, not Awake, so anything that uses it before Start runs hits a null
    /// reference.
    /// </summary>
    SubLevelInfo subLevelSetting;
    public SubLevelInfo SubLevelSetting { get { return subLevelSetting; } }

    #region TestMode temporary
    public GameObject testUI;
    public List<int> testOrder { get; set; }
    public GameObject restartButton;
    /// <summary>
    /// PlaySurvivorMode fills this with order data, and ReportSubLevelResult adds play time and
    /// outcome before sending it.
    /// </summary>
    LogType logData;
    /// <summary>
    /// Time at which ShowOrder finished in survivor mode; logged play time is measured from here.
    /// </summary>
    float timeLogger;
    #endregion

    #region SurvivorMode temporary
    public List<int> survivorModeOrder { get; set; }
    /// <summary>
    /// Time elapsed since this value is scaled and passed to SurvivalPatternGenerator to choose
    /// length and patterns.
    /// </summary>
    float survivorModeStartTime;
    #endregion
    
    public static StageManager Instance
    {
        get { return instance;  }
    }

    private void Awake()
    {
        if (null != instance)
        {
            Debug.LogError(this + " already exist");
            return;
        }

        instance = this;
        // The lists are created in Awake so they exist before Start calls ResetGame.
        inputOrder = new List<int>();
        #region TestMode temporary
        testOrder = new List<int>();
        #endregion
        #region MissionMode temporary
        survivorModeOrder = new List<int>();
        #endregion
    }

	// Use this for initialization
	void Start ()
	{
        // WaitForSeconds in ShowOrder runs on scaled time, so the scale is set back to 1 before
        // anything plays.
        Time.timeScale = 1.0f;

        int defaultLength = 4;
        int defaultWidth = 2;
        int defaultHeight = 2;

        stageClass = new StageClass();
        // The default setting is length 4 on a 2x2 grid; the grid size makes PlaceBlocks number 4
        // blocks.
        subLevelSetting = new SubLevelInfo(defaultLength, defaultWidth, defaultHeight);
        
        ResetGame();
    }

    // 전체 스테이지 리셋
    public void ResetGame()
    {
        // The three mode checks are independent. Test mode only shows its UI and then waits for
        // PlayTestLevel.
        if(DataManager.Instance.currentGameMode == GameMode.TestMode)
        {
            testUI.SetActive(true);
        }
        if (DataManager.Instance.currentGameMode == GameMode.SurvivorMode)
        {
            survivorModeStartTime = Time.time;
            PlaySurvivorMode();
        }
        if (DataManager.Instance.currentGameMode == GameMode.ClassicMode)
        {
            InitClassicModeStage();
            ResetClassicMode();
            PlayClassicMode();
        }
    }

    #region About Test Mode
    /// <summary>
    /// Sets the test length back to 4. Each IncreaseTestOrderLength call then adds one, so two
    /// calls give length 6.
    /// </summary>
    public void ResetTestLevel()
    {
        testOrder.Clear();
        MissionManager.Instance.ResetMissionIcons();

        subLevelSetting.length = 4;
        stageClass.SetOrderLength(4);
    }

    public void AddTestPattern(PatternType testPattern)
    {
        testOrder.Add((int)testPattern);
    }

    public void IncreaseTestOrderLength()
    {
        subLevelSetting.length += 1;
    }

    public void PlayTestLevel()
    {
        ResetSubLevel();

        SelectStage(0);
        stageClass.SetOrderLength(subLevelSetting.length);

        stageClass.GeneratePatternOrder(testOrder);
        AddMissionIcon(testOrder);

        PlaySubLevel();
    }
    #endregion

    #region About Mission Input
    // 입력 받은 값을 추가
    public void AddInput(int blockOrder)
    {
        // Extra taps are dropped, so VerifyInput never reads past the end of resultOrder.
        if (inputOrder.Count >= subLevelSetting.resultOrder.Count)
        {
            return;
        }

        inputOrder.Add(blockOrder);
    }

    // 입력이 올바른지 검사
    public void VerifyInput()
    {
        // Only the taps entered so far are checked, so a wrong tap fails at once. For resultOrder
        // [2,0,3], input [2,0] reports nothing, [2,1] reports failure and [2,0,3] reports success.
        for (int i = 0; i < inputOrder.Count; i++)
        {
            if (false == inputOrder[i].Equals(subLevelSetting.resultOrder[i]))
            {
                Debug.Log(inputOrder[i]);
                ReportSubLevelResult(false);
                return;
            }
        }

        if (inputOrder.Count == subLevelSetting.resultOrder.Count)
        {
            ReportSubLevelResult(true);
        }
    }
    #endregion

    #region About SurvivorMode
    public void ResetSurvivorMode()
    {
        survivorModeOrder.Clear();
        ResetSubLevel();
        MissionManager.Instance.ResetMissionIcons();
        PlaySurvivorMode();
    }

    public void PlaySurvivorMode()
    {
        int patternMask = 0;

        // Seed is taken from the tick count and incremented once before it is passed on.
        int seed = System.Environment.TickCount;

        // Element 0 of the result becomes the order length and element 1 is a bit mask of allowed
        // pattern ids.
        int[] currentSurvivalPattern = SurvivalPatternGenerator.GetPattern((Time.time - survivorModeStartTime) / 480f, ++seed);
        subLevelSetting.length = currentSurvivalPattern[0];
        stageClass.SetOrderLength(subLevelSetting.length);

        List<int> allPattern = stageClass.GenerateRandomFullPatternOrders();

        for (int i=0; i<allPattern.Count; i++)
        {
            // Shift binds tighter than &, so this tests bit p of the mask. Mask 0b0101 keeps
            // patterns 0 and 2, in their random order.
            if ((1 << allPattern[i] & currentSurvivalPattern[1]) != 0)
            {
                survivorModeOrder.Add(allPattern[i]);
                // Records each kept pattern as a bit for the log; the & 31 keeps the shift count
                // between 0 and 31.
                patternMask += 1 << (allPattern[i] & 31);
            }
        }

        SelectStage(0);
        stageClass.GeneratePatternOrder(survivorModeOrder);
        AddMissionIcon(survivorModeOrder);
        PlaySubLevel();

        // Digits are joined with no separator, so the order [3,1,2] is logged as "312".
        List<int> currentPattern = stageClass.GetCurrentOrder();
        System.Text.StringBuilder patternString = new System.Text.StringBuilder();

        for (int i=0; i<currentPattern.Count; i++)
        {
            patternString.Append(currentPattern[i]);
        }

        logData.orderCombination = patternString.ToString();
        logData.orderLength = subLevelSetting.length;
        logData.patterns = patternMask;
    }
    #endregion

    #region About ClassicMode
    void InitClassicModeStage()
    {
        currentStageIndex = DataManager.Instance.currentStageIndex;
        currentSubLevelIndex = 0;
        
    }

    void ResetClassicMode()
    {
        ResetSubLevel();
        MissionManager.Instance.ResetMissionIcons();
    }

    public void PlayClassicMode()
    {
        // Both tables are indexed by stage and sub level; the length is read here, before
        // SelectStage runs.
        int currentLength = GameConfig.LENGTH_TABLE[currentStageIndex, currentSubLevelIndex];
        subLevelSetting.length = currentLength;
        stageClass.SetOrderLength(currentLength);

        // SelectStage sets currentSubLevelIndex to 0, so the PATTERN_TABLE lookup below reads
        // column 0.
        SelectStage(currentStageIndex);
        List<int> allPattern = stageClass.GenerateRandomFullPatternOrders();
        List<int> inputPattern = new List<int>();
                
        for (int i=0; i<allPattern.Count; i++)
        {
            if ((1 << allPattern[i] & GameConfig.PATTERN_TABLE[currentStageIndex, currentSubLevelIndex]) != 0)
            {
                inputPattern.Add(allPattern[i]);
            }
        }

        stageClass.GeneratePatternOrder(inputPattern);
        AddMissionIcon(inputPattern);
        PlaySubLevel();
    }
    #endregion


    /// <summary>
    /// Turns input off, waits one second, then lights the block at placeOrder[i] with label
    /// elements[i] for each position up to the length. Afterwards it turns input back on and starts
    /// the grade timer. placeOrder and elements must each hold at least length entries.
    /// </summary>
    IEnumerator ShowOrder()
    {
        AllowInput(false);
        yield return new WaitForSeconds(1.0f);

        for (int i = 0; i < subLevelSetting.length; i++)
        {
            AudioManager.Instance.PlaySfx(sfx5);

            blocks[subLevelSetting.placeOrder[i]].GetComponent<Block>().ChangeLabel(subLevelSetting.elements[i]);
            // Yielding on the nested coroutine waits for each twinkle to end, so blocks light one
            // at a time.
            yield return StartCoroutine(
                blocks[subLevelSetting.placeOrder[i]].GetComponent<Block>().TwinkleProcess(0.25f, true, (DataManager.Instance.currentGameMode == GameMode.ClassicMode) ? GameConfig.GRAY70 : Color.black)
                );
        }
        
        AllowInput(true);
        if (DataManager.Instance.currentGameMode == GameMode.ClassicMode)
        {
            GradeManager.Instance.StartTimeCount();
        }
        if (DataManager.Instance.currentGameMode == GameMode.SurvivorMode)
        {
            GradeManager.Instance.StartTimeCount();
            timeLogger = Time.time;
        }
    }

    /// <summary>
    /// Turns every block's BoxCollider on or off.
    /// </summary>
    void AllowInput(bool blockEnable)
    {
        for (int i=0; i<blocks.Length; i++)
        {
            blocks[i].GetComponent<BoxCollider>().enabled = blockEnable;
        }
    }

    // 답안을 보고
    public void ReportSubLevelResult(bool success)
    {
        if (false == readyToReport)
        {
            return;
        }
        readyToReport = false;

        // Only classic mode stops the timer here, although survivor mode also started it in
        // ShowOrder.
        if (DataManager.Instance.currentGameMode == GameMode.ClassicMode)
        {
            GradeManager.Instance.StopTimeCount();
        }


        Debug.Log(success ? "WIN" : "LOSE");
        
        PlayResultSoundEffect(success);
        PlayScene.Instance.LoadResult(success);

        if (DataManager.Instance.currentGameMode == GameMode.SurvivorMode)
        {
            // playTime counts from the end of ShowOrder, not from the start of the sub level.
            logData.playTime = Time.time - timeLogger;
            logData.successOrNot = success == true ? 1 : 0;
            NetworkManager.Instance.SendPlayLog("loglog.php", logData);
            Debug.Log("Call Send Log");
        }
    }

    public void PlayResultSoundEffect(bool isWin)
    {
        AudioClip sfxClip = (isWin == true) ? sfxRight : sfxWrong;

        AudioManager.Instance.PlaySfx(sfxClip);
    }

    // 서브 레벨 리셋
    public void ResetSubLevel()
    {
        // Clears taps, closes the result view and resets the grade before a new or repeated sub
        // level.
        inputOrder.Clear();
        PlayScene.Instance.CloseResult();
        GradeManager.Instance.ResetGrade();
    }

    // 스테이지를 지정
    public void SelectStage(int stageIndex)
    {
        stageClass.SetStage(stageIndex);
        currentStageIndex = stageIndex;
        currentSubLevelIndex = 0;

        // Draws length distinct numbers from 1 to length and sorts them, so the labels are always
        // 1 to length. Length 4 gives "1","2","3","4".
        subLevelSetting.elements = CreateElements(StageType.Number, 1, subLevelSetting.length, subLevelSetting.length);
    }

    #region About Mission

    public void AddMissionIcon(List<int> inputPatternOrder)
    {
        for (int i = 0; i < inputPatternOrder.Count; i++)
        {
            MissionManager.Instance.AddIcon(inputPatternOrder[i], i);
        }
    }
    #endregion
    
    public List<string> CreateElements(StageType stageType, int rangeMin, int rangeMax, int elementsLength)
    {
        List<int> generatedNumbers = new List<int>();
        List<string> generatedElements = new List<string>();

        // Draws until enough distinct values are found. This needs rangeMax - rangeMin + 1 >=
        // elementsLength, or the loop never ends.
        while (generatedNumbers.Count < elementsLength)
        {
            // Unity's integer Random.Range excludes its upper bound, hence the + 1.
            int rand = Random.Range(rangeMin, rangeMax + 1);

            if (false == generatedNumbers.Contains(rand))
            {
                generatedNumbers.Add(rand);
            }
        }

        generatedNumbers.Sort((int a, int b) => a.CompareTo(b));
        for (int i = 0; i < elementsLength; i++)
        {
            switch (stageType)
            {
                case StageType.Alphabet:
                    // Alphabet mode casts each number to a char, so the range must be character
                    // codes.
                    generatedElements.Add(((char)generatedNumbers[i]).ToString());
                    break;
                case StageType.Number:
                    generatedElements.Add(generatedNumbers[i].ToString());
                    break;
            }
        }

        return generatedElements;
    }

    // 서브 레벨을 진행 
    public void PlaySubLevel()
    {
        // Reopens reporting for the new sub level.
        readyToReport = true;

        // The two calls in a row give the lighting order and then the answer order. Each is copied
        // into a new list so later changes inside stageClass don't affect it.
        subLevelSetting.placeOrder = new List<int>(stageClass.GetNextElementsOrder());
        subLevelSetting.resultOrder = new List<int>(stageClass.GetNextElementsOrder());

        // 배치 순서 재배열
        PlaceBlocks();

        StartCoroutine(ShowOrder());
    }
    
    public void PlaceBlocks()
    {
        // Numbers the blocks from 0 to width*height-1 in array order; the default 2x2 grid gives 0
        // to 3.
        for (int i = 0; i < subLevelSetting.width * subLevelSetting.height; i++)
        {
            blocks[i].GetComponent<Block>().BlockOrder = i;
        }
    }
}
