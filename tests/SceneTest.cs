using LostPolygon.uLiveWallpaper;
using PelsaLio.ULWP.Camera;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene and a device at rest, builds the objects it needs and runs
/// frames.
/// </summary>
public abstract class SceneTest
{
    protected const float Precision = 1e-3f;

    protected SceneTest()
    {
        NewScene();
    }

    protected static void NewScene()
    {
        PlayerLoop.Clear();
        ControllerStatics.Reset();
        Screen.width = 1080;
        Screen.height = 1920;
        SystemInfo.supportsGyroscope = true;
        Input.acceleration = Vector3.zero;
        Input.gyro = new Gyroscope();
        Input.touches = new Touch[0];
        LiveWallpaper.WallpaperOffset.Offset = new Vector2(0.5f, 0.5f);
    }

    /// <summary>
    /// A new object with one component, its fields set as the scene file would.
    /// </summary>
    protected static T Add<T>(params (string name, object value)[] fields) where T : Component, new()
    {
        return With<T>(new GameObject(typeof(T).Name), fields);
    }

    protected static T With<T>(GameObject gameObject, params (string name, object value)[] fields) where T : Component, new()
    {
        T component = gameObject.AddComponent<T>();
        foreach ((string name, object value) in fields)
        {
            PlayerLoop.SetField(component, name, value);
        }
        return component;
    }

    protected static Transform Point(Vector3 position)
    {
        Transform point = new GameObject("point").transform;
        point.position = position;
        return point;
    }

    /// <summary>
    /// The main camera at (0, 0, -10) with its CameraController and the given default scroller.
    /// </summary>
    protected static Camera CameraWith(ScrollerBase scroller)
    {
        Camera camera = Add<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        With<CameraController>(camera.gameObject, ("defaultScroller", scroller));
        return camera;
    }

    protected static void Frames(int count, float deltaTime = 0.02f)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame(deltaTime);
        }
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < Precision, $"expected {expected}, got {actual}");
    }

    /// <summary>
    /// CameraController keeps its state in statics, as in the wallpaper, where one scene lives
    /// for the whole process; each test starts it anew.
    /// </summary>
    private class ControllerStatics : CameraController
    {
        public static void Reset()
        {
            scroller = null;
            scrolling = new Vector3(0.5f, 0.5f, 0.5f);
            ScrollingSensitivityNormalized = 0.5f;
            AutomaticMovementSpeedRatioNormalized = 0.5f;
        }
    }
}
