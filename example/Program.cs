using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads the menu, turns typed commands into taps, swipes, tilts and frames,
/// and prints what changed on screen after each.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.UseFile(args.Length > 0 ? args[0] : null);
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
            {
                continue;
            }
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line.Trim());
            }
            Run(line);
        }
        Engine.Quit();
    }

    /// <summary>Registers the scenes and opens the menu.</summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Frames(1);
    }

    /// <summary>Runs frames, and one more after a scene load so that the new scene has started.</summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            if (Engine.Step())
            {
                Engine.Step();
            }
        }
        Engine.TakeScreen().ForEach(Console.WriteLine);
    }

    static float Number(string text)
    {
        return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    /// <summary>Runs one command; a bad one prints a line saying so.</summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "press":
                    Press(Scene(words[1]), words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "slide":
                    Scene(words[1]).GetComponent<Slider>().value = Number(words[2]);
                    break;
                case "touch":
                    Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(words[1]), Number(words[2])) } };
                    break;
                case "release":
                    Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
                    break;
                case "mouse":
                    Input.mouseAxes = new Vector2(Number(words[1]), Number(words[2]));
                    break;
                case "click":
                    Input.mouseButtonDown = true;
                    break;
                case "tilt":
                    Input.gyro.attitude = Quaternion.Euler(Number(words[1]), Number(words[2]), Number(words[3]));
                    break;
                case "wait":
                    Frames((int)Math.Round(Number(words[1]) / Engine.FrameSeconds));
                    return;
                case "look":
                    Look();
                    return;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Console.WriteLine("bad command: " + line.Trim() + " (" + e.Message + ")");
            return;
        }
        catch (MissingMemberException e)
        {
            Console.WriteLine(e.Message);
            return;
        }
        Frames(1);
    }

    static GameObject Scene(string name)
    {
        GameObject go = Engine.Find(name);
        if (go == null)
        {
            throw new MissingMemberException("no object " + name);
        }
        return go;
    }

    /// <summary>A button's On Click, or a click on a 3D object: calls the method on the component that has it.</summary>
    static void Press(GameObject go, string methodName, string arg)
    {
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        int count = arg == null ? 0 : 1;
        var found = go.GetComponents<Component>().Select(c => new { c, m = c.GetType().GetMethods(flags).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Count(p => !p.IsOptional) <= count && m.GetParameters().Length >= count) })
            .FirstOrDefault(x => x.m != null);
        if (found == null)
        {
            throw new MissingMemberException("no method " + methodName + " on " + go.name);
        }
        ParameterInfo[] parameters = found.m.GetParameters();
        object[] values = parameters.Select((p, i) => i < count ? Convert(arg, p.ParameterType) : p.DefaultValue).ToArray();
        found.m.Invoke(found.c, values);
    }

    static object Convert(string text, Type type)
    {
        if (type.IsEnum)
            return Enum.Parse(type, text);
        if (type == typeof(string))
            return text;
        if (type == typeof(bool))
            return bool.Parse(text);
        return System.Convert.ChangeType(Number(text), type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The view's yaw and pitch, the field of view and the time scale; then each object cloned into
    /// the scene at its top level (targets, effects, particles) off the view's centre.
    /// </summary>
    static void Look()
    {
        Transform view = Scene("Player").transform;
        Vector3 euler = view.rotation.eulerAngles;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "view: yaw {0:F1} pitch {1:F1} fov {2:F1} time x{3:0.##}", Mathf.DeltaAngle(0, euler.y), Mathf.DeltaAngle(euler.x, 0), Scene("Camera").GetComponent<Camera>().fieldOfView, Time.timeScale));
        foreach (Transform target in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null && t.name.EndsWith("(Clone)")))
        {
            Vector3 p = Quaternion.Inverse(view.rotation) * (target.transform.position - view.position);
            double yaw = Math.Atan2(p.x, p.z) * Mathf.Rad2Deg, pitch = Math.Atan2(p.y, Math.Sqrt(p.x * p.x + p.z * p.z)) * Mathf.Rad2Deg;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: yaw {1:F1} pitch {2:F1} distance {3:F1}", target.name, yaw, pitch, p.magnitude));
        }
    }
}
