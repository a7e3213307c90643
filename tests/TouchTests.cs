/*
 * Feeds single synthetic touches through the TouchDetector into touch behaviours, running one
 * frame per touch. Dragging must place the target on the camera ray under the finger at a fixed
 * distance and leave it there on release. The effect switch must be active only while a touch
 * lasts.
 */
using PelsaLio.ULWP.TouchController;
using UnityEngine;
using Xunit;

public class TouchTests : SceneTest
{
    private static void touch(TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        Frames(1);
    }

    [Fact]
    public void TouchDragMovesTheTargetAlongTheCameraRayAndLeavesItOnRelease()
    {
        Add<Camera>();
        Add<TouchDetector>();
        TouchDrag drag = Add<TouchDrag>();
        drag.Target = Point(Vector3.zero);
        touch(TouchPhase.Began, 540, 960);
        // A touch at the screen centre of 1080 x 1920 places the target 30 units ahead along the
        // camera's forward axis.
        AssertNear(new Vector3(0, 0, 30), drag.Target.position);
        touch(TouchPhase.Moved, 1080, 960);
        Vector3 dragged = drag.Target.position;
        Assert.True(dragged.x > 1, dragged.ToString());
        // Moving the finger to the right edge swings the target right while it stays 30 units from
        // the camera.
        Assert.Equal(30, dragged.magnitude, 3);
        touch(TouchPhase.Ended, 0, 0);
        AssertNear(dragged, drag.Target.position);
    }

    [Fact]
    public void TouchEffectSwitchIsOnWhileATouchLasts()
    {
        Add<TouchDetector>();
        TouchEffectSwitch effect = Add<TouchEffectSwitch>();
        effect.Target = new GameObject("effect");
        effect.Target.SetActive(false);
        touch(TouchPhase.Began, 10, 10);
        touch(TouchPhase.Stationary, 10, 10);
        Assert.True(effect.Target.activeSelf);
        touch(TouchPhase.Canceled, 10, 10);
        Assert.False(effect.Target.activeSelf);
        touch(TouchPhase.Began, 10, 10);
        // Touches vanishing without an end phase must also switch the effect off.
        Input.touches = new Touch[0];
        Frames(1);
        Assert.False(effect.Target.activeSelf);
    }
}
