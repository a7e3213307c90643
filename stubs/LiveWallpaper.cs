// Stand-in for the uLiveWallpaper plugin, which can't be had here: the example or a test plays the
// launcher by setting the page offset and raising DesiredSizeChanged.
using System;
using UnityEngine;

namespace LostPolygon.uLiveWallpaper
{
    public static class LiveWallpaper
    {
        public static class WallpaperOffset
        {
            /// <summary>
            /// The launcher's page offset, 0 to 1 on each axis.
            /// </summary>
            public static Vector2 Offset { get; set; }
        }

        public static event Action<int, int> DesiredSizeChanged;

        public static void ChangeDesiredSize(int desiredWidth, int desiredHeight)
        {
            if (DesiredSizeChanged != null)
            {
                DesiredSizeChanged(desiredWidth, desiredHeight);
            }
        }
    }
}
