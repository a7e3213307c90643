/*
 * Tests the spawner and the per-object behaviours by adding components to empty objects and
 * stepping time with a chosen frame length. Spawned butterflies must start at the spawner with
 * zero scale and speed in the XY plane, grow into the configured scale range and drop their
 * growing behaviour. Movement, rotation, billboard and pendulum tests compare the transform
 * against hand-computed poses. The last test checks that removal happens only after its condition
 * is met.
 */
using PelsaLio.Spawner;
using PelsaLio.ULWP.Behaviours;
using UnityEngine;
using Xunit;

public class SpawningTests : SceneTest
{
    [Fact]
    public void SpawnerMakesButterfliesThatGrowAndFlyInTheirRanges()
    {
        GameObject prefab = Add<Movement>().gameObject;
        With<ButterflyBehaviour>(prefab);
        Resources.Add("Butterfly", prefab);
        ButterflyConfigurator configurator = Add<ButterflyConfigurator>();
        configurator.ScaleTo = 2;
        configurator.transform.position = new Vector3(1, 2, 3);
        With<ObjectSpawner>(configurator.gameObject, ("prefab", prefab), ("interval", 0.09f));

        // Two frames of 0.05 s pass the 0.09 s interval once, so exactly one butterfly exists.
        Frames(2, 0.05f);
        Movement butterfly = Assert.Single(Object.FindObjectsOfType<Movement>());
        AssertNear(Vector3.zero, butterfly.transform.localScale);
        AssertNear(new Vector3(1, 2, 3), butterfly.transform.position);
        Assert.Equal(0, butterfly.Speed.z);
        Assert.InRange(butterfly.Speed.magnitude, 3, 4);

        Frames(20, 0.05f);
        // At 1.1 s the spawner has passed 0.09, 0.18 and so on up to 1.08, which is twelve spawns.
        Assert.Equal(12, Object.FindObjectsOfType<Movement>().Length);
        Assert.Null(butterfly.GetComponent<ButterflyBehaviour>());
        Vector3 scale = butterfly.transform.localScale;
        Assert.InRange(scale.x, 1, 2);
        AssertNear(new Vector3(scale.x, scale.x, scale.x), scale);
        Assert.Equal(3, butterfly.transform.position.z);
        // After growing, the butterfly keeps a uniform scale between 1 and 2, stays at z = 3 and
        // has flown more than 2 units from the spawner.
        Assert.True((butterfly.transform.position - new Vector3(1, 2, 3)).magnitude > 2);
    }

    [Fact]
    public void MovementRotationAndBillboardMoveAndTurnTheObject()
    {
        Movement movement = Add<Movement>();
        movement.Speed = new Vector3(1, 2, 0);
        Rotation rotation = Add<Rotation>();
        rotation.RotationSpeed = new Vector3(0, 90, 0);
        Add<Camera>().transform.position = new Vector3(0, 0, -10);
        Billboard billboard = Add<Billboard>();
        billboard.transform.position = new Vector3(10, 0, 0);
        Frames(10, 0.1f);
        AssertNear(new Vector3(1, 2, 0), movement.transform.position);
        AssertNear(new Vector3(1, 0, 0), rotation.transform.forward);
        // After 1 s of 0.1 s frames, the object has moved by its speed and turned 90 degrees about
        // y. The billboard at (10, 0, 0) faces along the line from the camera at (0, 0, -10), that
        // is (10, 0, 10).
        AssertNear(new Vector3(1, 0, 1).normalized, billboard.transform.forward);
    }

    [Theory]
    [InlineData(PendulumRotation.EWorkType.LINEAR, 45, 90)]
    [InlineData(PendulumRotation.EWorkType.SIN, 90, 45)]
    public void PendulumRotationSwingsBetweenFromAndTo(PendulumRotation.EWorkType workType, float atQuarter, float atHalf)
    {
        PendulumRotation pendulum = Add<PendulumRotation>(("period", 2f), ("rotationTo", new Vector3(0, 90, 0)), ("workType", workType));
        Frames(2, 0.25f);
        // With a period of 2 s, one quarter is 0.5 s: linear has swung halfway to 45 degrees,
        // while sine has reached 90. At half the period, linear is at 90 and sine is back at 45.
        AssertNear(Quaternion.Euler(0, atQuarter, 0) * Vector3.forward, pendulum.transform.forward);
        Frames(2, 0.25f);
        AssertNear(Quaternion.Euler(0, atHalf, 0) * Vector3.forward, pendulum.transform.forward);
    }

    [Fact]
    public void LifeTimeAndOutOfBoxAndPlaneRemoveTheObjectOnlyOnceTheirConditionHolds()
    {
        LifeTime lifeTime = Add<LifeTime>();
        Movement leaving = Add<Movement>();
        leaving.Speed = new Vector3(1, 0, 0);
        DestroyOnOutOfBox box = With<DestroyOnOutOfBox>(leaving.gameObject);
        box.PointFrom = new Vector3(-1, -1, -1);
        box.PointTo = new Vector3(1, 1, 1);
        Movement falling = Add<Movement>();
        falling.Speed = new Vector3(0, -10, 0);
        DestroyOnOutOfPlane plane = With<DestroyOnOutOfPlane>(falling.gameObject);

        Frames(4, 0.25f);
        // After 1 s all three remain. The leaving object sits at x = 1, exactly on the box edge,
        // and only the fifth frame takes it past.
        Assert.True(lifeTime != null && box != null && plane != null);
        Frames(1, 0.25f);
        Assert.True(lifeTime == null && box == null && plane == null);
    }
}
