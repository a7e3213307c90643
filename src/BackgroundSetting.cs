/*
 * Swaps the scene's background prefab when a string setting arrives. OnSettingChange looks up the
 * id in Backgrounds and calls apply. apply destroys the previous instance, loads and instantiates
 * the prefab from Resources, points the parallax scroller at the prefab's ParallaxLayers.LookAt
 * and records the new id. Awake shows the third entry first.
 */
using System;
using PelsaLio.ULWP.Camera;
using PelsaLio.ULWP.Settings;
using PelsaLio.ULWP.TouchController;
using UnityEngine;

public class BackgroundSetting : StringsSettingController
{
	[Serializable]
	public class Background
	{
		public string id;
		public string path;
	}

	public Background[] Backgrounds;
	public string CurrentBackgroundId;
	protected GameObject currentBackground;

	public Parallax3DScroller Scroller;

    public override void OnSettingChange(string key, string[] value)
    {
        // Only the first element is read; an id equal to the current one, or absent from
        // Backgrounds, leaves the scene unchanged.
        string id = value[0];
        if (id != CurrentBackgroundId)
        {
            foreach (var bg in Backgrounds)
            {
                if (bg.id == id)
                {
                    apply(bg);
                    break;
                }
            }
        }
    }

    protected void apply(Background background)
    {
        if (currentBackground != null)
        {
            Destroy(currentBackground);
        }
        // background.path is a Resources path; the prefab must carry a ParallaxLayers component,
        // or plx is null on the next line.
        GameObject go = Instantiate(Resources.Load<GameObject>(background.path));
        var plx = go.GetComponent<ParallaxLayers>();
        Scroller.lookAt = plx.LookAt;
        currentBackground = go;
        CurrentBackgroundId = background.id;
        Resources.UnloadUnusedAssets();
    }

    private void Awake()
    {
        base.Awake();
        // Index 2 requires at least three entries in Backgrounds.
        apply(Backgrounds[2]);
    }
}
