/*
 * Camera behaviour that turns wallpaper offset changes into decaying momentum added to the shared
 * scrolling value. Example at 0.02 s per frame: an offset jump of 0.1 with sensitivity 1 gives
 * momentum 0.1, the decay leaves 0.08, and scrolling moves by 0.08 × 0.02 × power.
 */
using LostPolygon.uLiveWallpaper;
using UnityEngine;

namespace PelsaLio.ULWP.Camera
{
    public class OffsetMomentum : CameraControllerBehaviourBase
    {
        [SerializeField]
        protected float offsetMomentumLerp = 10;
        [SerializeField]
        protected float offsetMomentumPower = 1;
        [SerializeField]
        protected bool changeX = true;
        [SerializeField]
        protected bool changeY = true;
        
        protected Vector2 offsetMomentum= Vector2.zero;
        /// <summary>
        /// The first frame measures its change from the centre.
        /// </summary>
        protected Vector2 previousOffset = new Vector2(0.5f, 0.5f);


        public override void OnUpdate()
        {
            offsetMomentum += (LiveWallpaper.WallpaperOffset.Offset - previousOffset)*CameraController.ScrollingSensitivity;
            previousOffset = LiveWallpaper.WallpaperOffset.Offset;
            
            offsetMomentum = Vector2.Lerp(offsetMomentum, Vector2.zero, Time.deltaTime * offsetMomentumLerp);
            
            Vector2 offset = offsetMomentum * Time.deltaTime * offsetMomentumPower;
            
           CameraController.Scrolling += new Vector3(changeX ? offset.x : 0 , changeY ? offset.y : 0, 0);
        }
    }
}
