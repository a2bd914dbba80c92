using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Starts the program as its Main does, on fresh in-memory prefs, and feeds it commands,
/// returning what it printed.
/// </summary>
public class Play
{
    /// <summary>A new player's way into an Easy match: the tutorial, then the range.</summary>
    public static readonly string[] EnterEasy = { "press MainMenu AttemptPlayMission 0", "press MainMenu CloseTutorial" };

    readonly StringWriter output = new StringWriter();

    /// <summary>Starts with these saved ints, as a returning player would.</summary>
    public Play(params (string key, int value)[] saved)
    {
        Engine.Reset();
        PlayerPrefs.UseFile(null);
        foreach (var (key, value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        Advertisement.ready.Clear();
        Input.gyro.attitude = Quaternion.identity;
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

    /// <summary>
    /// Turns the view to the ground, so that the weapon marks nothing while a test shoots targets
    /// from outside the frame.
    /// </summary>
    public static void LookDown()
    {
        Engine.Find("Player").transform.localRotation = Quaternion.Euler(90, 0, 0);
    }

    /// <summary>
    /// Plays the range until the results show, shooting every target in flight at its piece of
    /// that name once it has lived a frame, or shooting none.
    /// </summary>
    public static void PlayOut(string piece)
    {
        LookDown();
        for (int frame = 0; frame < 90 * 60 && !Engine.Find("resultsContainer").activeSelf; frame++)
        {
            TargetParent[] flying = UnityEngine.Object.FindObjectsOfType<TargetParent>();
            Frames(1);
            foreach (TargetParent target in flying.Where(t => t != null && piece != null))
            {
                target.gameObject.GetComponentsInChildren<Target>().First(t => t.name == piece).OnShot(50);
            }
        }
    }

    /// <summary>Frames until a target is in flight; the first one.</summary>
    public static TargetParent Next()
    {
        while (UnityEngine.Object.FindObjectsOfType<TargetParent>().Length == 0)
        {
            Frames(1);
        }
        return UnityEngine.Object.FindObjectsOfType<TargetParent>()[0];
    }

    /// <summary>A target from the game's prefab, placed and left to fly.</summary>
    public static TargetParent Target(Vector3 position, bool gravity, TargetType type = TargetType.BONUS)
    {
        GameObject prefab = GameSettings.GetInstance().GetTargetPrefab(type);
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
