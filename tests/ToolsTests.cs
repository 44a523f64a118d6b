/*
 * xUnit tests that drive the Tools scene and its CSV helpers inside a disposable Workspace, some
 * under the de-DE culture. Each test either runs scripted scene commands through Run and checks
 * the returned output, or calls the static CSV methods directly and inspects the files they write
 * under the workspace root. Disposal at the end of each using block ends the workspace.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The Tools scene and the CSV store: the patient read-back, the player list, the participant's
/// sessions, the preset table, the dropdowns and the SteamVR samples.
/// </summary>
public class ToolsTests
{
    [Fact]
    public void KeyULogsThePatientAndWriteCsvWritesThePlayerList()
    {
        using Workspace work = new Workspace("de-DE");
        string output = work.Run("Tools", "key U", "call CSV WriteCSV");

        Assert.Contains("[Patient Name:Jane_Sample]\n-Condition 1-\n| Trial: 1 | Start Time: 00:00 | End Time: 00:04 |", output);
        Assert.Contains("-Condition 2-\n| Trial: 1 | Start Time: 00:13 | End Time: 00:19 |", output);
        Assert.Contains("| Trial: 3 | Start Time: 00:24 | End Time: 00:31 |", output);
        // The file has the header row, then one row per condition of condition, start and end
        // time.
        Assert.Equal(new[] { "Condition#, StartTime,EndTime", "1,0,4.5", "2,4.5,9.25" }, File.ReadAllLines(work.Root + "/Assets/CSVFolder/test.csv"));
    }

    [Fact]
    public void ReadFromCsvGivesNullForAMissingOrBrokenFile()
    {
        using Workspace work = new Workspace();
        // This file has a header but a row with only two fields, so it exists yet cannot be parsed
        // into a patient.
        File.WriteAllText(work.Root + "/CSVFolder/Broken.csv", "Broken,Trial,Start Time,End Time,\nCondition 1,1");

        // Capture returns the output logged while the action runs, so each call must both return
        // null and log its warning.
        Assert.Contains("Warning: NO CSV FOUND.", Workspace.Capture(() => Assert.Null(CSVReadWrite.ReadFromCSV("Nobody"))));
        Assert.Contains("Warning: FAILED TO CREATE PATIENT FROM CSV FILE.", Workspace.Capture(() => Assert.Null(CSVReadWrite.ReadFromCSV("Broken"))));
    }

    [Fact]
    public void SavedPlayerDataReadsBackFromTheCsvAndTheText()
    {
        using Workspace work = new Workspace("de-DE");
        CSVWriter.SavePlayerData("Ann", new List<CSVWriter.Player> { new CSVWriter.Player(1, 0f, 4.5f), new CSVWriter.Player(2, 4.5f, 9.25f) });
        // A second save under the same name is appended as session 2 rather than replacing session
        // 1, in both the .txt and the .csv.
        CSVWriter.SavePlayerData("Ann", new List<CSVWriter.Player> { new CSVWriter.Player(3, 1f, 2f) });

        Assert.Contains("\n-Session 2-\n", work.Read("Assets/CSVFolder/Ann_Data.txt"));
        Assert.Contains("\nSession 2,3,1,2", work.Read("Assets/CSVFolder/Ann_Data.csv"));
        foreach (CSVWriter.DataReturn data in new[] { CSVWriter.ReadCSV("Ann"), CSVWriter.ReadTXT("Ann") })
        {
            Assert.Equal(2, data.sessions.Count);
            // Formatting with Invariant keeps "4.5" from turning into "4,5" under de-DE, so the
            // comparison is independent of culture.
            Assert.Equal(new[] { "1 0 4.5", "2 4.5 9.25" }, data.sessions[0].data.Select(p => System.FormattableString.Invariant($"{p.condition} {p.StartTime} {p.EndTime}")));
            Assert.Equal(3, data.sessions[1].data.Single().condition);
        }
        Assert.Equal("Ann", CSVWriter.ReadTXT("Ann").patientName);
    }

    [Fact]
    public void ObstacleTwinWriterNumbersConditionsFromTheFile()
    {
        using Workspace work = new Workspace();
        List<Trial> trials = new List<Trial> { new Trial("0:0", "0:3"), new Trial("0:3", "0:5") };
        CSVReadWrite.WriteToObstacleModuleCSV("Course", trials, work.Root + "/Out");
        // Writing the same course twice numbers the second block Condition 2, and later trials in
        // a block carry "-" in place of a condition label.
        CSVReadWrite.WriteToObstacleModuleCSV("Course", trials, work.Root + "/Out");

        Assert.EndsWith("\nCondition 2,1,0:0,0:3,,,\n-,2,0:3,0:5,,,", work.Read("Out/Course.csv"));
    }

    [Fact]
    public void CsvReaderFillsItsTableFromEachRowsFourColumns()
    {
        using Workspace work = new Workspace("de-DE");
        work.Run("Tools", "show CSV");

        CSVReader.Player[] table = Workspace.Find("CSV").GetComponent<CSVReader>()._myList.player;
        // The scene's CSV yields 12 rows, and each row's four columns map in order to height,
        // width, length and thickness.
        Assert.Equal(12, table.Length);
        Assert.Equal(new[] { 0.1f, 0.3f, 3.65f, 0.05f }, new[] { table[0].height, table[0].width, table[0].length, table[0].thickness });
        Assert.Equal(new[] { 0.7f, 0.1f }, new[] { table[11].height, table[11].width });
    }

    [Fact]
    public void DropdownSampleShowsBothChoicesOrTheErrorWhileNothingIsSelected()
    {
        using Workspace work = new Workspace();
        // The first click comes before any selection and must show the error. The later click
        // follows setting the two dropdowns to 1 and 2.
        string output = work.Run("Tools",
            "call Dropdowns OnButtonClick", "show SelectionText",
            "set Dropdown value 1", "set DropdownWithPlaceholder value 2", "call Dropdowns OnButtonClick", "show SelectionText");

        Assert.Contains("TextMeshProUGUI: text \"Error: Please make a selection\"", output);
        Assert.Contains("TextMeshProUGUI: text \"Selected values:\n1 - 2\"", output);
    }

    [Fact]
    public void EventsLogThePressesAndTheControllerHoldsTheInteractUIAction()
    {
        using Workspace work = new Workspace();
        string output = work.Run("Tools", "call Events OnPress RightHand", "call Events OnCustomButtonPress", "show Controller");

        Assert.Contains("SteamVR Button pressed!\nWe pushed our custom button!\n", output);
        Assert.Contains("Button_controller: uiInteractAction InteractUI", output);
    }
}
