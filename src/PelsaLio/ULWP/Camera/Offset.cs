/*
 * Camera behaviour that follows the launcher's wallpaper offset. Each update eases a smoothed copy
 * toward LiveWallpaper.WallpaperOffset.Offset and writes it into the chosen scrolling axes,
 * leaving the other axes and z untouched.
 */
using LostPolygon.uLiveWallpaper;
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class Offset : CameraControllerBehaviourBase
    {
        [SerializeField]
        protected bool changeX = true;
        [SerializeField]
        protected bool changeY = false;
        [SerializeField]
        protected float offsetLerp = 10;
        protected Vector2 currentOffset;


        public override void OnUpdate()
        {
            currentOffset = Vector2.Lerp(currentOffset, LiveWallpaper.WallpaperOffset.Offset, offsetLerp * Time.deltaTime);
            CameraController.Scrolling = new Vector3(
                changeX ? currentOffset.x : CameraController.Scrolling.x,
                changeY ? currentOffset.y : CameraController.Scrolling.y,
                CameraController.Scrolling.z);
        }

        public override void OnRegister()
        {
            // Starts from the current offset so the camera doesn't glide in from zero after
            // registering.
            currentOffset = LiveWallpaper.WallpaperOffset.Offset;
        }
    }
}
