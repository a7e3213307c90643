/*
 * Checks that setting controllers change the scene when a value arrives under their key.
 * Background tests register three layer prefabs under resource paths, load the scene and then send
 * string values that may swap the shown prefab and retarget the scroller. The butterfly test sends
 * normalized floats that rescale a configurator's range.
 */
using PelsaLio.ULWP.Camera;
using PelsaLio.ULWP.Settings;
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest
{
    /// <summary>
    /// Three background prefabs, each a ParallaxLayers looking at its own point.
    /// </summary>
    private static BackgroundSetting backgroundSetting()
    {
        var backgrounds = new BackgroundSetting.Background[3];
        for (int i = 0; i < 3; i++)
        {
            ParallaxLayers layers = Add<ParallaxLayers>();
            // Each layer looks at its own transform, so after a swap the scroller's lookAt shows
            // which prefab is displayed.
            layers.LookAt = layers.transform;
            // Position x equals the index, so the shown instance's x tells which prefab was
            // loaded.
            layers.transform.position = new Vector3(i, 0, 0);
            Resources.Add("Backgrounds/" + i, layers.gameObject);
            backgrounds[i] = new BackgroundSetting.Background { id = "bg" + i, path = "Backgrounds/" + i };
        }
        BackgroundSetting setting = Add<BackgroundSetting>(("key", "background"));
        setting.Backgrounds = backgrounds;
        setting.Scroller = Add<Parallax3DScroller>();
        // Loading runs the setting's start-up, which is expected to instantiate the background
        // with id bg2.
        PlayerLoop.Load();
        return setting;
    }

    private static ParallaxLayers shown()
    {
        ParallaxLayers[] shown = Object.FindObjectsOfType<ParallaxLayers>();
        Assert.Single(shown);
        return shown[0];
    }

    [Fact]
    public void BackgroundSettingShowsTheThirdAtStartAndSwapsOnANewId()
    {
        BackgroundSetting setting = backgroundSetting();
        ParallaxLayers first = shown();
        Assert.Equal("bg2", setting.CurrentBackgroundId);
        Assert.Equal(2, first.transform.position.x);
        Assert.Same(first.transform, setting.Scroller.lookAt);

        StringsSettingController.ChangeSetting("background", new[] { "bg0" });
        Assert.Equal("bg0", setting.CurrentBackgroundId);
        Assert.Equal(0, shown().transform.position.x);
        Assert.Same(shown().transform, setting.Scroller.lookAt);
        // Unity's overloaded equality makes a destroyed object compare equal to null, so the old
        // background is gone after the swap.
        Assert.True(first == null);
    }

    [Theory]
    [InlineData("background", "bg9")]
    [InlineData("background", "bg2")]
    [InlineData("other", "bg0")]
    public void BackgroundSettingKeepsTheSceneForAnUnknownOrSameIdOrAnotherKey(string key, string id)
    {
        BackgroundSetting setting = backgroundSetting();
        ParallaxLayers first = shown();
        // An id not in the list, the id already shown, or a value for another key must leave the
        // same instance displayed.
        StringsSettingController.ChangeSetting(key, new[] { id });
        Assert.Same(first, shown());
        Assert.Equal("bg2", setting.CurrentBackgroundId);
    }

    [Fact]
    public void ButterflySizeSettingScalesTheOriginalRange()
    {
        ButterflyConfigurator configurator = Add<ButterflyConfigurator>();
        configurator.ScaleFrom = 1;
        configurator.ScaleTo = 2;
        With<ButterflyConfiguratorScaleSetting>(configurator.gameObject, ("key", "butterflySize")).Configurator = configurator;
        PlayerLoop.Load();
        NormalizedFloatSettingController.ChangeSetting("butterflySize", 1);
        // Both results come from the original 1 to 2 range, not the already scaled one: a value of
        // 1 scales it by 4 and a value of 0.25 by 0.5.
        Assert.Equal((4f, 8f), (configurator.ScaleFrom, configurator.ScaleTo));
        NormalizedFloatSettingController.ChangeSetting("butterflySize", 0.25f);
        Assert.Equal((0.5f, 1f), (configurator.ScaleFrom, configurator.ScaleTo));
    }
}
