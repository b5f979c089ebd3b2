/*
 * Drives the game's own classes through xUnit facts that pin down the rules the jobs rest on:
 * block order transforms, random order lengths, stage pattern answers, survival pattern bits,
 * grading, ad triggers and saving. Each fact that builds managers calls Engine.Reset first and
 * creates them through Make, so no state is carried over from an earlier fact. Time-dependent
 * steps advance with Engine.Frame instead of waiting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MilaTec;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, through the game's own classes.</summary>
public class RuleTests
{
    /// <summary>
    /// Gives each new component its own GameObject, named after the component type.
    /// </summary>
    static T Make<T>() where T : Component, new()
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    [Fact]
    public void OrderClassTransformsMoveBlocksOnATwoByTwoGrid()
    {
        // Read as a 2x2 grid with 0 1 on top and 2 3 below, changeVertical's [2,3,0,1] swaps the
        // rows and turnClockOrder's [1,3,0,2] is a quarter turn.
        var cases = new Dictionary<Action<OrderClass>, int[]> {
            { o => o.changeVertical(), new[] { 2, 3, 0, 1 } },
            { o => o.changeHorizontal(), new[] { 1, 0, 3, 2 } },
            { o => o.reverseOrder(), new[] { 3, 2, 1, 0 } },
            { o => o.turnClockOrder(), new[] { 1, 3, 0, 2 } },
            { o => o.turnCounterClockOrder(), new[] { 2, 0, 3, 1 } },
        };
        foreach (var transform in cases)
        {
            // Each transform gets a fresh order, so the expected values never compound.
            OrderClass order = new OrderClass(4);
            transform.Key(order);
            Assert.Equal(transform.Value, order.getOrder());
        }
    }

    [Fact]
    public void SetOrderLengthVisitsEveryBoxWithoutRepeatingOneTwiceInARow()
    {
        OrderClass order = new OrderClass(4);
        // Over 200 random orders, every box has to show up both first and last, so a generator
        // that always starts or ends on the same box fails.
        HashSet<int> firsts = new HashSet<int>(), lasts = new HashSet<int>();
        for (int length = 4; length <= 7; length++)
            for (int run = 0; run < 50; run++)
            {
                order.setOrderLength(length);
                List<int> boxes = order.getOrder();
                Assert.Equal(length, boxes.Count);
                // Every box 0 to 3 must appear, so at length 4 the order is a permutation.
                Assert.Equal(new[] { 0, 1, 2, 3 }, boxes.Distinct().OrderBy(b => b));
                for (int i = 1; i < length; i++)
                    Assert.NotEqual(boxes[i - 1], boxes[i]);
                firsts.Add(boxes[0]);
                lasts.Add(boxes[length - 1]);
            }
        Assert.Equal(4, firsts.Count);
        Assert.Equal(4, lasts.Count);
    }

    [Fact]
    public void StageClassPlacesThenAnswersWithTheTableAllowedPatternsUntilTheTableRunsOut()
    {
        Engine.Reset();
        // StageClass reads the game mode and stage table through these managers, so they must
        // exist before any stage is built.
        Make<DataManager>().currentGameMode = GameMode.ClassicMode;
        Make<StageManager>();
        foreach (int pattern in new[] { (int)PatternType.Reverse, (int)PatternType.Vertical })
        {
            StageClass stage = new StageClass();
            stage.SetOrderLength(5);
            stage.SetStage(0);
            stage.GeneratePatternOrder(new List<int> { pattern });
            // Copied into a new list, so a later reuse of the returned list cannot change the
            // placement being compared.
            List<int> place = new List<int>(stage.GetNextElementsOrder());
            List<int> result = stage.GetNextElementsOrder();
            // Stage 1 allows only Reverse, so Vertical is left out.
            Assert.Equal(pattern == (int)PatternType.Reverse ? Enumerable.Reverse(place) : place, result);
            // The first call gives the placement and the second gives one answer, so a third call
            // finds the table run out.
            Assert.Null(stage.GetNextElementsOrder());
        }
    }

    [Fact]
    public void SurvivalPatternsHaveLengthFourToSevenAndOneBitOfEachPair()
    {
        for (int seed = 0; seed < 200; seed++)
        {
            int[] pattern = SurvivalPatternGenerator.GetPattern(seed / 200.0, seed);
            Assert.InRange(pattern[0], 4, 7);
            Assert.InRange(pattern[1], 1, 31);
            Assert.NotEqual(3, pattern[1] & 3);
            Assert.NotEqual(24, pattern[1] & 24);
        }
        // At difficulty 0, at least one of the 200 seeds must give the simplest pattern, length 4
        // with value 4.
        Assert.Contains(Enumerable.Range(0, 200), seed => SurvivalPatternGenerator.GetPattern(0, seed).SequenceEqual(new[] { 4, 4 }));
    }

    [Fact]
    public void GradesDropWithTimeFailOnAFailureAndSurvivalPointsFallWithTime()
    {
        Engine.Reset();
        GradeManager grade = Make<GradeManager>();
        grade.StartTimeCount();
        Engine.Frame(GameConfig.CLASSIC_MODE_COLOR_CHANGE_TIME * 2 + 0.5f);
        grade.StopTimeCount();
        // Running more than twice the color change time, even with no misses, drops the grade to
        // C.
        Assert.Equal(GradeName.C, grade.CalculateGrade(0, 0));
        grade.IncreaseScore(5);
        grade.CalculateGrade(0, 0);
        Assert.Equal("Fail", grade.GetCurrentGradeToString());
        // ResetGrade has to clear both the timer and the failure, because the next grade is A.
        grade.ResetGrade();
        Assert.Equal(GradeName.A, grade.CalculateGrade(0, 0));

        grade.StartTimeCount();
        Engine.Frame(3.5f);
        // The second round is started again and ended at once, so it scores higher than the 3.5
        // second one.
        grade.UpdateSurvivalModeGrade(true);
        grade.StartTimeCount();
        grade.UpdateSurvivalModeGrade(true);
        // Integer division gives 8+1 and 10+1, so the expected total is 20.
        Assert.Equal(170 / 20 + 1 + 170 / 17 + 1, grade.CalculateSurvivalModeGrade());
    }

    [Fact]
    public void AdsShowPastTheCountOrTheTimeAndAZeroThresholdDisablesIt()
    {
        Engine.Reset();
        StringWriter log = new StringWriter();
        // Ad output goes to the console, so it is captured here to check whether an ad showed.
        Console.SetOut(log);
        AdManager ads = Make<AdManager>();
        ads.key = "unit";
        ads.adsCounter = 3;
        ads.InitAds();
        Assert.False(ads.AdsTimerSwitch(true));
        for (int i = 0; i < 3; i++)
            ads.AdsCounterTrigger();
        ads.PlayAdsOnAlarm();
        Assert.DoesNotContain("shows", log.ToString());
        ads.AdsCounterTrigger();
        ads.PlayAdsOnAlarm();
        Assert.Contains("[Ad unit shows", log.ToString());

        ads.adsCounter = 0;
        ads.adsTimer = 1;
        Assert.False(ads.AdsCounterTrigger());
        ads.ResetAlarm();
        Assert.True(ads.AdsTimerSwitch(true));
        Engine.Frame(1.5f);
        // Cleared so the count-triggered line from before cannot satisfy the timer check.
        log.GetStringBuilder().Clear();
        ads.PlayAdsOnAlarm();
        Assert.Contains("[Ad unit shows", log.ToString());
    }

    [Fact]
    public void ASavedGameLoadsBackAtTheNextLogin()
    {
        Engine.Reset();
        // Deleting all preferences keeps an earlier save out of the login below.
        PlayerPrefs.DeleteAll();
        Make<DataManager>();
        Make<UserManager>();
        DataManager.Instance.nextChallengeStageIndex = 3;
        DataManager.Instance.classicGrade[2] = (int)GradeName.D;
        UserManager.Instance.SaveGame();

        // Fresh managers after a second reset mean the checked values can only come from the save.
        Engine.Reset();
        Make<DataManager>();
        Make<UserManager>();
        Assert.True(UserManager.Instance.Login());
        Assert.True(UserManager.Instance.IsDataLoaded);
        Assert.Equal(3, DataManager.Instance.nextChallengeStageIndex);
        Assert.Equal((int)GradeName.D, DataManager.Instance.classicGrade[2]);
    }

    [Fact]
    public void AReplayKeepsTheBetterStoredGrade()
    {
        Program.Start("UserLogin");
        Program.Wait(0.1f);
        DataManager.Instance.currentGameMode = GameMode.ClassicMode;
        DataManager.Instance.nextChallengeStageIndex = 2;
        DataManager.Instance.classicGrade[0] = (int)GradeName.B;
        Application.LoadLevel("PlayScene");
        Program.Wait(0.1f);
        // A C score is worse than the stored B, so the replay must leave B in place.
        GradeManager.Instance.IncreaseScore((int)GradeName.C);
        PlayScene.Instance.LoadResult(true);
        Assert.Equal((int)GradeName.B, DataManager.Instance.classicGrade[0]);
        GradeManager.Instance.ResetGrade();
        PlayScene.Instance.LoadResult(true);
        Assert.Equal((int)GradeName.A, DataManager.Instance.classicGrade[0]);
    }
}
