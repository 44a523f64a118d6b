/*
 * Runs whole sessions of the BalanceBeam, Doorway, Obstacle and Box scenes and the menu through
 * Session commands. It then checks both the printed object states and the CSV files the scenes
 * write. TwelveTrials builds the command list shared by the two twelve-trial scenes. The other
 * tests write their own lists and read files back through Workspace by paths relative to its root.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The timed sessions of the BalanceBeam, Doorway, Obstacle and Box scenes, and the module menu,
/// run through the start.
/// </summary>
public class SessionTests
{
    /// <summary>
    /// The first trial is timed for 0.7 s: its start reads "00:00" and its end is floored to
    /// "00:00"; the other trials are stepped through.
    /// </summary>
    static string[] TwelveTrials(params string[] after)
    {
        // Each scene has only one of Beam and Door. Showing the other one fails in Find, prints a
        // "Could not run" line and the session goes on, so one list serves both scenes.
        List<string> commands = new List<string> { "show Beam", "show Door", "click Start Timer", "wait 0.6", "click Stop Timer" };
        for (int trial = 1; trial <= 12; trial++)
            commands.AddRange(new[] { "call GameManager NextSetting", "wait 0.1", "show Beam", "show Door" });
        commands.AddRange(after);
        return commands.ToArray();
    }

    [Fact]
    public void BalanceBeamSessionPosesTheBeamPerPresetAndWritesFourConditions()
    {
        using Workspace work = new Workspace("de-DE");
        string output = work.Run("BalanceBeam", TwelveTrials("show SubmitMenu", "call GameManager Submit"));

        // poses[0] comes before any NextSetting and poses[n] after n of them, so poses[4] is the
        // fifth trial's pose and poses[11] the twelfth's.
        string[] poses = output.Split('\n').Where(line => line.StartsWith("Beam:")).ToArray();
        Assert.Equal("Beam: active True, position (0, 0.1, -1.664), scale (0.3, 0.05, 3.65)", poses[0]);
        Assert.Equal("Beam: active True, position (0, 0.3, -1.664), scale (0.2, 0.05, 3.65)", poses[4]);
        Assert.Equal("Beam: active True, position (0, 0.7, -1.664), scale (0.1, 0.05, 3.65)", poses[11]);
        Assert.Contains("SubmitMenu: active True", output);
        string[] rows = work.Read("Assets/BalanceBeamResults/BalanceBeamResults.csv").Split('\n');
        // Twelve trials plus a header give 13 lines. The condition changes every three trials,
        // with "-" in the rows that continue a condition.
        Assert.Equal(13, rows.Length);
        Assert.Equal("BalanceBeamResults,Trial,Start Time,End Time,", rows[0]);
        Assert.Equal("Condition 1,1,00:00,00:00", rows[1]);
        Assert.Equal(new[] { "Condition 1", "-", "-", "Condition 2", "-", "-", "Condition 3", "-", "-", "Condition 4", "-", "-" },
            rows.Skip(1).Select(row => row.Split(',')[0]));
        // Only the Menu builder adds an InputSwitch, so its presence shows that Submit led to the
        // Menu scene.
        Assert.Contains(Engine.Objects, go => go.GetComponent<InputSwitch>() != null);
    }

    [Fact]
    public void BalanceBeamPresetRulesFallBackGoOnAndWarn()
    {
        using Workspace work = new Workspace();
        string presets = Path.Combine(work.Root, "CSVFolder", "ReadSequenceCSV.csv");
        string[] lines = File.ReadAllLines(presets);
        // Only the second line of the preset file changes: height 0.2, width 0.3, and zero length
        // and thickness.
        lines[1] = "0.2,0.3,0,0";
        File.WriteAllLines(presets, lines);

        // A zero length or thickness in presets 1 to 4 falls back to 5 and the manager's y scale.
        Assert.Contains("Beam: active True, position (0, 0.2, -1.664), scale (0.3, 1, 5)", work.Run("BalanceBeam", "show Beam"));

        // A second session in the same results file goes on from Condition 5.
        work.Run("BalanceBeam", TwelveTrials());
        work.Run("BalanceBeam", TwelveTrials());
        string results = work.Read("Assets/BalanceBeamResults/BalanceBeamResults.csv");
        Assert.Contains("\nCondition 5,1,", results);
        Assert.EndsWith("\n-,3,00:00,00:00", results);
        Assert.Contains("\nCondition 8,1,", results);

        File.Delete(presets);
        // With no preset file, the BalanceBeam scene warns as soon as it is built, with no command
        // given.
        Assert.Contains("Warning: NO CSV FOUND.", work.Run("BalanceBeam"));
    }

    [Fact]
    public void DoorwaySessionScalesTheDoorAndWritesEachTrialsSizes()
    {
        using Workspace work = new Workspace("de-DE");
        string output = work.Run("Doorway", TwelveTrials("show SubmitMenu"));

        // The last three columns of each row repeat the door's x, y and z scale for that trial.
        // Width 0.9 falls to 0.7 by trial 3, height 1.9 comes with Condition 2, and depth 0.5 with
        // Condition 4.
        string[] doors = output.Split('\n').Where(line => line.StartsWith("Door:")).ToArray();
        Assert.EndsWith("scale (0.9, 2.1, 0.2)", doors[0]);
        Assert.EndsWith("scale (0.7, 1.9, 0.5)", doors[11]);
        Assert.Contains("SubmitMenu: active True", output);
        string[] rows = work.Read("Assets_DoorwayModule/CSVFolder/DoorModuleCSVResults.csv").Split('\n');
        Assert.Equal(13, rows.Length);
        Assert.Equal("Condition 1,1,00:00,00:00,0.9,2.1,0.2", rows[1]);
        Assert.Equal("-,3,00:00,00:00,0.7,2.1,0.2", rows[3]);
        Assert.Equal("Condition 2,1,00:00,00:00,0.9,1.9,0.2", rows[4]);
        Assert.StartsWith("Condition 3,1,", rows[7]);
        Assert.Equal("Condition 4,1,00:00,00:00,0.9,1.9,0.5", rows[10]);
    }

    [Fact]
    public void WallWidthChangeTakesBothMidWallsToTheWidthFromEitherSide()
    {
        using Workspace work = new Workspace();
        string output = work.Run("Doorway",
            "call GameManager WallWidthChange 1.5", "show MidWall1", "show MidWall2",
            "call GameManager WallWidthChange 0.1", "show MidWall1");

        Assert.Contains("MidWall1: active True, position (0, 0, 0), scale (1.5, 1, 1)", output);
        Assert.Contains("MidWall2: active True, position (0, 0, 0), scale (1.5, 1, 1)", output);
        Assert.Contains("MidWall1: active True, position (0, 0, 0), scale (0.1, 1, 1)", output);
    }

    [Fact]
    public void ObstacleCoursePlacesTwoToEightPylonsAndSavesEachCoursesTimes()
    {
        using Workspace work = new Workspace();
        List<string> commands = new List<string>();
        for (int step = 1; step <= 5; step++)
            commands.AddRange(new[] { "call GameManager NextSetting", "wait 2.3", "show GameManager", "show ConditionText" });
        commands.AddRange(new[] { "show Submission", "call GameManager SaveDataToCSV" });
        string output = work.Run("Obstacle", commands.ToArray());

        // Counts the "Pylon(Clone)" entries in each printed ObstacleSequenceMaster line, that is
        // the live pylons in _arr. The counts are 2, 4, 6 and 8, then none after the fifth
        // NextSetting, while the text still reads 8.
        int[] live = output.Split('\n').Where(line => line.StartsWith("  ObstacleSequenceMaster:"))
            .Select(line => line.Split("Pylon(Clone)").Length - 1).ToArray();
        Assert.Equal(new[] { 2, 4, 6, 8, 0 }, live);
        Assert.Equal(new[] { 2, 4, 6, 8, 8 }, output.Split('\n').Where(line => line.Contains("No. of Pylons: "))
            .Select(line => int.Parse(line.Split("No. of Pylons: ")[1].TrimEnd('"'))));
        Assert.Contains("Submission: active True", output);
        string[] rows = work.Read("Assets_ObstacleModule/CSVFolder/WriteObstacleData.csv").Split('\n');
        // Times are minutes and seconds, unpadded and floored: the fourth course runs from about
        // 6.9 s to 9.2 s and is written as 0:6 to 0:9.
        Assert.Equal(new[] { "Condition 1,1,0:0,0:2,,,", "Condition 2,1,0:2,0:4,,,", "Condition 3,1,0:4,0:6,,,", "Condition 4,1,0:6,0:9,,," },
            rows.Skip(1));
    }

    [Fact]
    public void SavingWithNoTrialsWarnsAndWritesNoRows()
    {
        using Workspace work = new Workspace();
        string output = work.Run("Obstacle", "call GameManager SaveDataToCSV");

        Assert.Equal(4, output.Split("Warning: NO TRIALS TO ADD.").Length - 1);
        Assert.False(work.Exists("Assets_ObstacleModule/CSVFolder/WriteObstacleData.csv"));
        Assert.Contains("Warning: NO TRIALS TO ADD.", work.Run("Box", "call Head SaveDataToCSV"));
        Assert.False(work.Exists("Assets/_BoxModule/CSVFolder/BalancePlateResults.csv"));
    }

    [Fact]
    public void HeadRecordingWritesARowAFrameWithTheHeadsPose()
    {
        using Workspace work = new Workspace("de-DE");
        BoxModuleCSVWriter.k = 0;
        // One row is written per frame from the Start Timer click through the Stop Timer click, 1
        // + 10 + 10 + 1 = 22 rows. Each row takes the head pose of its frame, with the identity
        // rotation 0, 0, 0, 1.
        string output = work.Run("Box",
            "wait 0.6", "click Start Timer", "move Head 0.1 1.6 0.2", "wait 1", "move Head 0.3 1.5 0.4", "wait 1",
            "click Stop Timer", "wait 0.1", "call Head SaveDataToCSV", "wait 0.1",
            "click Start Timer", "wait 0.2", "call Head SaveDataToCSV");

        Assert.Contains("endtime00 : 02", output);
        string[] rows = work.Read("Assets/_BoxModule/CSVFolder/BalancePlateResults.csv").Split('\n');
        Assert.Equal(",,Start Time,End Time,Pos X, Pos Y, Pos Z, Rot X, Rot Y, Rot Z, Rot W", rows[0]);
        Assert.StartsWith("Experiment 1,1,00 : 00,00 : 02,", rows[1]);
        Assert.Contains("-,3,00 : 00,00 : 02,0.1,1.6,0.2,0,0,0,1", rows);
        Assert.Contains("-,20,00 : 00,00 : 02,0.3,1.5,0.4,0,0,0,1", rows);
        Assert.Equal("-,22,00 : 00,00 : 02,0.3,1.5,0.4,0,0,0,1", rows[^1]);
        // The second Start Timer comes about 3 s after the load, so the second file starts at 00 :
        // 03. The end column still holds 00 : 02 from the earlier stop.
        Assert.StartsWith("Experiment 2,1,00 : 03,00 : 02,", work.Read("Assets/_BoxModule/CSVFolder/BalancePlateResults1.csv").Split('\n')[1]);

        // TransformData copies the head's position, its rotation and the time of the copy, and is
        // plain data, not a Component.
        TransformData snapshot = new TransformData(Workspace.Find("Head").transform);
        Assert.Equal(new[] { 0.3f, 1.5f, 0.4f, 1f }, new[] { snapshot.posX, snapshot.posY, snapshot.posZ, snapshot.rotW });
        Assert.Equal(Time.timeSinceLevelLoad, snapshot.animTime);
        Assert.IsNotAssignableFrom<Component>(snapshot);

        // A new run counts from 1 again and steps past the suffixed file that is there.
        BoxModuleCSVWriter.k = 0;
        work.Run("Box", "click Start Timer", "wait 0.2", "click Stop Timer", "call Head SaveDataToCSV");
        Assert.StartsWith("Experiment 2,1,00 : 03,", work.Read("Assets/_BoxModule/CSVFolder/BalancePlateResults1.csv").Split('\n')[1]);
        // The third run writes BalancePlateResults2.csv and leaves the Experiment 2 file as it
        // was.
        Assert.StartsWith("Experiment 3,1,00 : 00,00 : 00,", work.Read("Assets/_BoxModule/CSVFolder/BalancePlateResults2.csv").Split('\n')[1]);
    }

    [Fact]
    public void TimerTriggersHideThemselvesOneSecondAfterTheHeadEnters()
    {
        using Workspace work = new Workspace();
        string output = work.Run("Box",
            "trigger Head StartTimer", "trigger Head EndTimer", "wait 0.9", "show StartTimer", "wait 0.1", "show StartTimer", "show EndTimer");

        Assert.Contains("start..colliser..StartTimer", output);
        Assert.Contains("StartTimer: active True", output);
        Assert.Contains("StartTimer: active False", output);
        Assert.Contains("EndTimer: active False", output);
    }

    [Fact]
    public void MenuButtonsLoadTheirModuleAndTabSwitchesTheInputMode()
    {
        using Workspace work = new Workspace();
        // A Tab before the press still leaves the cursor visible once Doorway loads. In the second
        // menu session, two Tabs print both modes, PC and VR, and leave the cursor hidden.
        work.Run("Menu", "key Tab", "press Doorway");
        Assert.True(Cursor.visible);
        Assert.NotNull(Workspace.Find("GameManager").GetComponent<DoorModuleSequenceManager>());

        string output = work.Run("Menu", "key Tab", "show Manager", "key Tab", "show Manager");
        Assert.False(Cursor.visible);
        Assert.Contains("InputSwitch: currentMode PC", output);
        Assert.Contains("InputSwitch: currentMode VR", output);
    }
}
