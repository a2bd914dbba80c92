using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the program as its Main does, on fresh in-memory prefs, and feeds it commands,
/// returning what it printed.
/// </summary>
public class Play
{
    /// <summary>A new player's way into an Easy match: the tutorial, then the range.</summary>
    public static readonly string[] EnterEasy = { "press MainMenu AttemptPlayMission 0", "press MainMenu CloseTutorial" };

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

    /// <summary>A BONUS target from the game's prefab, placed and left to fly.</summary>
    public static TargetParent Target(Vector3 position, bool gravity)
    {
        GameObject prefab = GameSettings.GetInstance().GetTargetPrefab(TargetType.BONUS);
        GameObject target = UnityEngine.Object.Instantiate(prefab, position, Quaternion.identity);
        target.GetComponent<Rigidbody>().useGravity = gravity;
        return target.GetComponent<TargetParent>();
    }

    /// <summary>The view's yaw and pitch (up positive), signed.</summary>
    public static Vector2 View()
    {
        Vector3 euler = Engine.Find("Player").transform.rotation.eulerAngles;
        return new Vector2(Mathf.DeltaAngle(0, euler.y), -Mathf.DeltaAngle(0, euler.x));
    }

    public static T Find<T>(string name)
    {
        return Engine.Find(name).GetComponent<T>();
    }
}
