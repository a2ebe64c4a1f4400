using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;

/// <summary>
/// Runs the example host as a player does: a child process reading typed commands, with a save
/// file of the test's own.
/// </summary>
public sealed class Host
{
    private readonly string savePath = Path.Combine(Directory.CreateTempSubdirectory().FullName, "save.json");

    public Host(Dictionary<string, string> save = null)
    {
        if (save != null)
        {
            File.WriteAllText(savePath, JsonSerializer.Serialize(save));
        }
    }

    public Dictionary<string, string> Save => JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(savePath));

    public string Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["PLAYERPREFS_PATH"] = savePath;
        using var process = Process.Start(start);
        var output = process.StandardOutput.ReadToEndAsync();
        process.StandardInput.Write(string.Join("\n", commands) + "\n");
        process.StandardInput.Close();
        process.WaitForExit();
        return output.Result;
    }

    /// <summary>A save-file time stamp of that many seconds ago.</summary>
    public static string Ago(double seconds)
    {
        return DateTime.Now.AddSeconds(-seconds).ToBinary().ToString();
    }

    /// <summary>Each screen the output holds, from its "windows:" line on.</summary>
    public static string[] Screens(string output)
    {
        return output.Split("\nwindows: ").Skip(1).Select(p => "windows: " + p).ToArray();
    }

    /// <summary>What the last screen showed on the line of that name.</summary>
    public static string Shown(string output, string name)
    {
        return output.Split('\n').Last(p => p.StartsWith(name + ": ")).Substring(name.Length + 2).Trim();
    }
}
