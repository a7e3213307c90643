/*
 * Runs the wallpaper's CameraController through whole frames and checks where the normalized
 * scrolling vector or the camera ends up. Each test builds a camera whose controller has a default
 * scroller. It adds the behaviours that drive scrolling (page offset, momentum, tilt, gyroscope,
 * automatic drift) or bound it (limits, loop), sets the input and runs frames of 0.02 s. The
 * controller keeps its state in statics, which the base constructor resets before each test.
 */
using LostPolygon.uLiveWallpaper;
using PelsaLio.ULWP.Camera;
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
    /// <summary>
    /// Gives the camera a Parallax3DScroller on its own object as the default scroller, for tests
    /// that only read scrolling.
    /// </summary>
    private static Camera parallaxCamera()
    {
        return CameraWith(Add<Parallax3DScroller>());
    }

    [Fact]
    public void OffsetFollowsThePageOffsetOnX()
    {
        parallaxCamera();
        Add<Offset>();
        Frames(1);
        LiveWallpaper.WallpaperOffset.Offset = new Vector2(1, 1);
        Frames(1);
        // One frame moves x only part of the way from 0.5 towards 1, so the offset is followed
        // gradually rather than copied at once.
        Assert.InRange(CameraController.Scrolling.x, 0.55f, 0.65f);
        Frames(100);
        // Here y stays at 0.5 although the page offset's y is 1, because changeY is not set,
        // unlike in the limits test.
        AssertNear(new Vector3(1, 0.5f, 0.5f), CameraController.Scrolling);
    }

    [Fact]
    public void ASceneReloadLeavesOnlyTheNewSceneBehavioursRegistered()
    {
        parallaxCamera();
        Add<Offset>();
        Frames(1);
        // Clears the scene objects but not the controller statics, as a scene reload would, so
        // behaviours from the cleared scene must not stay registered.
        PlayerLoop.Clear();
        parallaxCamera();
        Offset offset = Add<Offset>();
        Frames(1);
        Assert.Equal(new ICameraControllerBehaviour[] { offset }, CameraController.Behaviours);
    }

    private static float glide(float sensitivity, int framesAfterSwipe)
    {
        // Starts each run afresh, since one test calls this three times and objects from an
        // earlier run would keep moving scrolling.
        NewScene();
        parallaxCamera();
        Add<OffsetMomentum>();
        CameraController.ScrollingSensitivityNormalized = sensitivity;
        Frames(1);
        LiveWallpaper.WallpaperOffset.Offset = new Vector2(0.7f, 0.5f);
        Frames(framesAfterSwipe);
        // Distance moved past the 0.5 start after the swipe to 0.7.
        return CameraController.Scrolling.x - 0.5f;
    }

    [Fact]
    public void OffsetMomentumGlidesOnAfterASwipeScaledBySensitivity()
    {
        float early = glide(0.5f, 2);
        float late = glide(0.5f, 30);
        // Momentum keeps moving scrolling well after the swipe, so the glide at 30 frames exceeds
        // 1.5 times the glide at 2.
        Assert.True(late > early * 1.5f, $"{early} then {late}");
        // Doubling sensitivity from 0.5 to 1 is expected to quadruple the glide.
        Assert.Equal(4 * late, glide(1, 30), 3);
    }

    [Fact]
    public void AccelerometerFollowsTilt()
    {
        parallaxCamera();
        Add<Accelerometer>();
        Input.acceleration = new Vector3(2, 0, 0);
        Frames(200);
        // A sideways tilt of 2 drives x to its top of 1, while y settles at 0.75 with no y tilt;
        // the accelerometer also turns the gyroscope on.
        AssertNear(new Vector3(1, 0.75f, 0.5f), CameraController.Scrolling);
        Assert.True(Input.gyro.enabled);
    }

    [Fact]
    public void GyroFollowsGravity()
    {
        parallaxCamera();
        Add<Gyro>();
        Input.gyro.gravity = new Vector3(0.6f, -0.8f, 0);
        Frames(100);
        // Expected values: 0.6^0.6 is about 0.736, giving x about 0.868, and 0.8^0.6 is about
        // 0.875, giving y about 0.063.
        float x = 0.5f + Mathf.Pow(0.6f, 0.6f) / 2;
        float y = 0.5f - Mathf.Pow(0.8f, 0.6f) / 2;
        AssertNear(new Vector3(x, y, 0.5f), CameraController.Scrolling);
        Assert.Equal(0.033f, Input.gyro.updateInterval);
    }

    [Fact]
    public void GyroWithoutAGyroscopeHandsOverToTheAccelerometer()
    {
        SystemInfo.supportsGyroscope = false;
        parallaxCamera();
        // With autoRegister off, the accelerometer is not among the behaviours until the Gyro,
        // finding no gyroscope, registers it instead of itself.
        Accelerometer accelerometer = Add<Accelerometer>(("autoRegister", false));
        Add<Gyro>();
        Input.acceleration = new Vector3(-1, 0, 0);
        Frames(200);
        Assert.Equal(new ICameraControllerBehaviour[] { accelerometer }, CameraController.Behaviours);
        AssertNear(new Vector3(0, 0.75f, 0.5f), CameraController.Scrolling);
    }

    [Fact]
    public void AutomaticMovementDriftsScaledByTheSpeedRatioAndTurnsBackAtTheEdge()
    {
        parallaxCamera();
        Add<AutomaticMovement>(("speed", new Vector2(0.5f, 0)), ("changeDirection", true));
        CameraController.AutomaticMovementSpeedRatioNormalized = 1;
        Frames(10);
        // Ten frames of 0.02 s take x from 0.5 to 0.9, a step of 0.04 a frame.
        Assert.Equal(0.9f, CameraController.Scrolling.x, 3);
        Frames(10);
        // Two more steps reach 0.98. The step that would reach 1.02 ends at the edge and turns
        // back, and seven frames back give 1 - 0.28 = 0.72.
        Assert.Equal(0.72f, CameraController.Scrolling.x, 3);
        Assert.Equal(0.5f, CameraController.Scrolling.y, 3);
    }

    [Fact]
    public void LimitsKeepScrollingInsideTheSubRange()
    {
        parallaxCamera();
        Add<Offset>(("changeY", true));
        Add<Limits>(("limitX", true), ("xMin", 0.2f), ("xMax", 0.7f));
        LiveWallpaper.WallpaperOffset.Offset = new Vector2(1, 1);
        Frames(100);
        AssertNear(new Vector3(0.7f, 1, 0.5f), CameraController.Scrolling);
    }

    [Theory]
    [InlineData(2, 0.02f)]
    [InlineData(-2, 0.98f)]
    public void LoopWrapsPastAnEdge(float speed, float expected)
    {
        parallaxCamera();
        Add<AutomaticMovement>(("speed", new Vector2(speed, 0)));
        Add<Loop>();
        // The expected values fit a step of 0.04 a frame: 13 steps reach 1.02, which wraps to
        // 0.02, or -0.02, which wraps to 0.98.
        Frames(13);
        Assert.Equal(expected, CameraController.Scrolling.x, 3);
    }

    [Fact]
    public void OrthographicCameraParametersPickSizeAndStartByOrientation()
    {
        Transform portrait = Point(new Vector3(1, 2, -10));
        Transform landscape = Point(new Vector3(3, 4, -10));
        Camera camera = parallaxCamera();
        Add<OrthographicCameraParameters>(("portraitStartPosition", portrait), ("landscapeStartPosition", landscape));
        Frames(1);
        // Portrait gives size 10 and the portrait start; the landscape screen below gives size 5
        // and the landscape start.
        Assert.Equal(10, camera.orthographicSize);
        AssertNear(portrait.position, camera.transform.position);
        Screen.width = 1920;
        Screen.height = 1080;
        Frames(1);
        Assert.Equal(5, camera.orthographicSize);
        AssertNear(landscape.position, camera.transform.position);
    }

    /// <summary>
    /// Corners at (-10, -20) and (10, 20) around a camera of size 5 on a 1080 x 1920 screen: the
    /// view is 5.625 wide, so the camera's x stays within 7.1875 of the centre, its y within 15.
    /// </summary>
    private static Camera orthographicCamera(params (string, object)[] fields)
    {
        OrtographicScroller scroller = Add<OrtographicScroller>(fields);
        PlayerLoop.SetField(scroller, "leftBottomCorner", Point(new Vector3(-10, -20, 0)));
        PlayerLoop.SetField(scroller, "rightTopCorner", Point(new Vector3(10, 20, 0)));
        Camera camera = CameraWith(scroller);
        camera.orthographic = true;
        Add<Offset>(("changeY", true));
        return camera;
    }

    [Fact]
    public void OrtographicScrollerInBoundsModeSpansTheCornersAndRedoesThemOnANewSize()
    {
        Camera camera = orthographicCamera();
        LiveWallpaper.WallpaperOffset.Offset = new Vector2(1, 0);
        Frames(100);
        // Offset x of 1 puts x at 10 - 5.625 / 2 = 7.1875, and offset y of 0 puts y at -20 + 5 =
        // -15.
        AssertNear(new Vector3(7.1875f, -15, -10), camera.transform.position);
        Screen.width = 1920;
        Screen.height = 1080;
        // Changing the desired size makes the scroller recompute its bounds for the landscape
        // view.
        LiveWallpaper.ChangeDesiredSize(1920, 1080);
        Frames(1);
        // The landscape view is 17.78 wide and 10 high.
        AssertNear(new Vector3(10 - 17.7778f / 2, -15, -10), camera.transform.position);
    }

    [Fact]
    public void OrtographicScrollerInSizeModeMovesAboutTheStartInsideTheCorners()
    {
        Camera camera = orthographicCamera(("scrollingArea", OrtographicScroller.EScrollingArea.SIZE), ("scrollSize", new Vector2(8, 80)));
        LiveWallpaper.WallpaperOffset.Offset = new Vector2(0.75f, 1);
        Frames(100);
        // x = 0 + (0.75 - 0.5) * 8 = 2. y would be 0.5 * 80 = 40 from the start, but the corners
        // hold it at 20 - 5 = 15.
        AssertNear(new Vector3(2, 15, -10), camera.transform.position);
    }

    [Fact]
    public void Parallax3DScrollerMovesTheCameraAndAimsAtLookAt()
    {
        Parallax3DScroller scroller = Add<Parallax3DScroller>(("scrollSize", new Vector2(4, 2)));
        scroller.lookAt = Point(Vector3.zero);
        Camera camera = CameraWith(scroller);
        Add<Offset>();
        LiveWallpaper.WallpaperOffset.Offset = new Vector2(0.75f, 0.5f);
        Frames(100);
        // x = (0.75 - 0.5) * 4 = 1. The camera then faces from (1, 0, -10) towards lookAt at the
        // origin, along (-1, 0, 10).
        AssertNear(new Vector3(1, 0, -10), camera.transform.position);
        AssertNear(new Vector3(-1, 0, 10).normalized, camera.transform.forward);
    }
}
