using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh folder with a copy of the shipped CSVFolder, made the current directory, so that
/// Application.dataPath and the results files are the test's own; it runs typed sessions through
/// the start.
/// </summary>
public sealed class Workspace : IDisposable
{
    readonly string previous = Directory.GetCurrentDirectory();
    readonly CultureInfo culture = CultureInfo.CurrentCulture;
    public readonly string Root = Directory.CreateTempSubdirectory("trials").FullName;

    /// <summary>
    /// A culture named here, such as de-DE with its decimal comma, is the machine's for the test.
    /// </summary>
    public Workspace(string cultureName = null)
    {
        string repository = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repository, "Trials.slnx")))
            repository = Path.GetDirectoryName(repository);
        Directory.CreateDirectory(Path.Combine(Root, "CSVFolder"));
        foreach (string file in Directory.GetFiles(Path.Combine(repository, "CSVFolder")))
            File.Copy(file, Path.Combine(Root, "CSVFolder", Path.GetFileName(file)));
        Directory.SetCurrentDirectory(Root);
        if (cultureName != null)
            CultureInfo.CurrentCulture = new CultureInfo(cultureName);
    }

    /// <summary>
    /// Runs the commands in the scene as the start does and gives back what it printed.
    /// </summary>
    public string Run(string scene, params string[] commands)
    {
        return Capture(() => Session.Run(scene, new StringReader(string.Join("\n", commands))));
    }

    /// <summary>
    /// Gives back what the action printed, Debug.Log's lines among it.
    /// </summary>
    public static string Capture(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public string Read(string relative)
    {
        return File.ReadAllText(Path.Combine(Root, relative));
    }

    public bool Exists(string relative)
    {
        return File.Exists(Path.Combine(Root, relative));
    }

    public static GameObject Find(string name)
    {
        return Engine.Objects.First(go => go.name == name);
    }

    public void Dispose()
    {
        CultureInfo.CurrentCulture = culture;
        Directory.SetCurrentDirectory(previous);
        Directory.Delete(Root, true);
    }
}
