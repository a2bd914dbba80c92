// Stand-in for Unity's input, screen, camera, audio and effect components (UnityEngine: Input,
// Touch, Gyroscope, Screen, Cursor, Camera, AudioSource, AudioClip, Animator, LineRenderer,
// Canvas). Input is state that the host sets for the next frame (the gyro's attitude stays);
// audio plays nothing and notes the clip on the screen record.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        Escape
    }

    public enum CursorLockMode
    {
        None,
        Locked,
        Confined
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public class Gyroscope
    {
        public Quaternion attitude { get; set; } = Quaternion.identity;
        public bool enabled { get; set; }
    }

    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static Vector2 mouseAxes { get; set; }
        public static bool mouseButtonDown { get; set; }
        public static HashSet<KeyCode> keysHeld { get; } = new HashSet<KeyCode>();
        public static Gyroscope gyro { get; } = new Gyroscope();

        public static float GetAxisRaw(string axisName)
        {
            return axisName == "Mouse X" ? mouseAxes.x : axisName == "Mouse Y" ? mouseAxes.y : 0;
        }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }

        internal static void EndFrame()
        {
            touches = new Touch[0];
            mouseAxes = Vector2.zero;
            mouseButtonDown = false;
            keysHeld.Clear();
        }
    }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public class Camera : Component
    {
        public float fieldOfView { get; set; } = 60f;

        /// <summary>Perspective projection: x and y 0..1 across the view, z the depth.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tanHalf = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(0.5f + p.x / (p.z * tanHalf * aspect) / 2, 0.5f + p.y / (p.z * tanHalf) / 2, p.z);
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1f;

        public void Play() { Engine.RecordSound(clip); }
    }

    public class Animator : Component
    {
        internal string integerName, trigger;
        internal int integerValue;

        public void SetInteger(string name, int value)
        {
            integerName = name;
            integerValue = value;
        }

        public void SetTrigger(string name) { trigger = name; }
    }

    public class LineRenderer : Component
    {
        internal Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Canvas : Component
    {
    }
}
