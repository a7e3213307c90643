/*
 * Builds one scene with a camera, three background prefabs, a butterfly prefab with its spawner
 * and two touch targets, then runs frames while it changes the wallpaper offset, the touch list
 * and two settings, and prints the state after each change. buildScene must run before
 * PlayerLoop.Load so that every component it adds is woken there. The static fields keep the
 * components that step reads back. Each step runs its frames before it prints, so each print shows
 * the state after that step's change.
 */
using LostPolygon.uLiveWallpaper;
using PelsaLio.Spawner;
using PelsaLio.ULWP.Behaviours;
using PelsaLio.ULWP.Camera;
using PelsaLio.ULWP.Settings;
using PelsaLio.ULWP.TouchController;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part with the stand-in. It builds one scene from the wallpaper's
/// classes, as Unity loads it, then runs frames while it plays the launcher, the settings screen
/// and the user's finger, and prints what changed after each step.
/// </summary>
public static class Program
{
    /// <summary>
    /// A 30-frame step adds one second of Time.deltaTime in total, and the 90-frame step adds three
    /// seconds, which is three of ObjectSpawner's default 1-second intervals.
    /// </summary>
    private const float frameTime = 1 / 30f;

    private static Camera camera;
    private static BackgroundSetting backgroundSetting;
    private static ButterflyConfigurator configurator;
    private static TouchDrag touchDrag;
    private static TouchEffectSwitch touchEffect;

    public static void Main()
    {
        LiveWallpaper.WallpaperOffset.Offset = new Vector2(0.5f, 0.5f);
        buildScene();
        PlayerLoop.Load();
        step("loaded", 1);

        LiveWallpaper.WallpaperOffset.Offset = new Vector2(1, 0.5f);
        step("swiped to the last page", 30);
        LiveWallpaper.WallpaperOffset.Offset = new Vector2(0, 0.5f);
        step("swiped to the first page", 30);

        // On the stub's 1080 by 1920 screen, (270, 480) lies a quarter of the way along each axis
        // and (810, 1440) three quarters.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(270, 480) } };
        step("finger down", 1);
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(810, 1440) } };
        step("finger dragged", 1);
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(810, 1440) } };
        step("finger lifted", 1);
        // TouchDetector hands out every touch in this list on each Update, so leaving the Ended
        // touch in place would report the finish again every frame.
        Input.touches = new Touch[0];

        // ChangeSetting reaches only controllers whose key equals the one given, so these names
        // must match the keys set in buildScene.
        StringsSettingController.ChangeSetting("background", new[] { "forest" });
        step("background set to forest", 1);
        NormalizedFloatSettingController.ChangeSetting("butterflySize", 1);
        step("butterfly size set to 1", 90);
    }

    private static void step(string name, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame(frameTime);
        }
        // Components come back in creation order, so the last entry is the newest copy. The
        // butterfly prefab was taken out of the scene by Resources.Add, so it is not counted.
        Movement[] flying = Object.FindObjectsOfType<Movement>();
        System.Console.WriteLine("{0}:", name);
        System.Console.WriteLine("  camera at {0} looking along {1}, scrolling {2}", camera.transform.position,
            camera.transform.forward, CameraController.Scrolling);
        System.Console.WriteLine("  background {0}", backgroundSetting.CurrentBackgroundId);
        System.Console.WriteLine("  butterflies {0}, size range {1:F2}..{2:F2}, newest scale {3}", flying.Length,
            configurator.ScaleFrom, configurator.ScaleTo,
            flying.Length > 0 ? flying[flying.Length - 1].transform.localScale.ToString() : "-");
        System.Console.WriteLine("  dragged target at {0}, effect {1}", touchDrag.Target.position,
            touchEffect.Target.activeSelf ? "on" : "off");
    }

    private static T add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    private static void buildScene()
    {
        camera = add<Camera>("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Parallax3DScroller scroller = camera.gameObject.AddComponent<Parallax3DScroller>();
        // With scrollSize (6, 2), Parallax3DScroller puts the camera 3 units right of its start at
        // scrolling 1 on x and 3 units left at scrolling 0.
        PlayerLoop.SetField(scroller, "scrollSize", new Vector2(6, 2));
        PlayerLoop.SetField(camera.gameObject.AddComponent<CameraController>(), "defaultScroller", scroller);
        camera.gameObject.AddComponent<Offset>();

        string[] ids = { "meadow", "forest", "lake" };
        backgroundSetting = add<BackgroundSetting>("Background Setting");
        backgroundSetting.Backgrounds = new BackgroundSetting.Background[ids.Length];
        for (int i = 0; i < ids.Length; i++)
        {
            ParallaxLayers layers = add<ParallaxLayers>(ids[i]);
            layers.LookAt = layers.transform;
            layers.transform.position = new Vector3(i - 1, 0, 20);
            // Resources.Add takes each background out of the scene, so it serves only as a prefab
            // loaded by that path and is never woken itself.
            Resources.Add("Backgrounds/" + ids[i], layers.gameObject);
            backgroundSetting.Backgrounds[i] = new BackgroundSetting.Background { id = ids[i], path = "Backgrounds/" + ids[i] };
        }
        PlayerLoop.SetField(backgroundSetting, "key", "background");
        backgroundSetting.Scroller = scroller;

        GameObject butterfly = new GameObject("Butterfly");
        butterfly.AddComponent<Movement>();
        butterfly.AddComponent<ButterflyBehaviour>();
        butterfly.AddComponent<Billboard>();
        DestroyOnOutOfBox box = butterfly.AddComponent<DestroyOnOutOfBox>();
        box.PointFrom = new Vector3(-10, -10, -10);
        box.PointTo = new Vector3(10, 10, 10);
        // The prefab leaves the scene before Load, so its own components never wake; only the
        // copies made through ObjectSpawner's Instantiate are woken.
        Resources.Add("Butterfly", butterfly);

        configurator = add<ButterflyConfigurator>("Spawner");
        configurator.ScaleFrom = 0.5f;
        // The spawner's GameObject stays at the origin, so each copy starts between the corners
        // -10 and 10 given to DestroyOnOutOfBox on the prefab.
        PlayerLoop.SetField(configurator.gameObject.AddComponent<ObjectSpawner>(), "prefab", Resources.Load<GameObject>("Butterfly"));
        ButterflyConfiguratorScaleSetting scaleSetting = configurator.gameObject.AddComponent<ButterflyConfiguratorScaleSetting>();
        scaleSetting.Configurator = configurator;
        PlayerLoop.SetField(scaleSetting, "key", "butterflySize");

        add<TouchDetector>("Touch Detector");
        touchDrag = add<TouchDrag>("Touch Drag");
        touchDrag.Target = new GameObject("Dragged").transform;
        touchEffect = add<TouchEffectSwitch>("Touch Effect");
        touchEffect.Target = new GameObject("Effect");
        touchEffect.Target.SetActive(false);
    }
}
