// Stand-in for Unity's device and asset access (UnityEngine), which can't be had here: the
// example or a test sets what the device reports.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Set by PlayerLoop.Frame.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope { get; set; } = true;
    }

    public class Gyroscope
    {
        public bool enabled;
        public float updateInterval;
        public Vector3 gravity;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Vector3 acceleration { get; set; }
        public static Gyroscope gyro { get; set; } = new Gyroscope();
        public static Touch[] touches { get; set; } = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// Takes the object out of the scene and serves it as a prefab by path.
        /// </summary>
        public static void Add(string path, GameObject prefab)
        {
            PlayerLoop.Remove(prefab);
            assets[path] = prefab;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset as T : null;
        }

        /// <summary>
        /// Nothing is held apart from the prefabs, so there is nothing to free.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }
}
