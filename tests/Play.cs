using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the program as its Main does, on fresh in-memory prefs, and feeds it commands,
/// returning what it printed.
/// </summary>
public class Play
{
    readonly StringWriter output = new StringWriter();

    public Play()
    {
        Engine.Reset();
        PlayerPrefs.UseFile(null);
        Console.SetOut(output);
        Program.Start();
    }

    public string Printed { get { return output.ToString(); } }

    public string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Program.Run(command);
        }
        return output.ToString().Substring(start);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step();
        }
    }

    public static T Find<T>(string name)
    {
        return Engine.Find(name).GetComponent<T>();
    }
}
