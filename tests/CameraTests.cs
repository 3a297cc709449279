/*
 * Feeds Scene.Frame lines and checks the view's transform, the camera and the component fields
 * against hand-worked numbers. xUnit creates a new instance, and so a new Scene, for each test.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    readonly Scene scene = new Scene();

    float Pitch => scene.View.transform.eulerAngles.x;
    float Yaw => scene.View.transform.eulerAngles.y;

    [Fact]
    public void ClampAngleUnwrapsOneTurnThenClamps()
    {
        // -370 and 370 each move by one turn, to -10 and 10, which lie inside the range, while 100
        // is clamped to 80.
        Assert.Equal(-10, CameraPhysics.ClampAngle(-370, -10, 80));
        Assert.Equal(10, CameraPhysics.ClampAngle(370, -10, 80), 3);
        Assert.Equal(80, CameraPhysics.ClampAngle(100, -10, 80));
    }

    [Fact]
    public void FollowsBehindTargetAtDistanceAndPitch()
    {
        // Speed 5 for 0.02 s moves the target 0.1 along z, and the expected values equal 2 + 6·sin
        // 15° = 3.5529 and 6·cos 15° = 5.7956 behind it.
        scene.Frame("0 0 0 5 0");
        Vector3 p = scene.View.transform.position;
        Assert.Equal(0, p.x, 3);
        Assert.Equal(3.5529f, p.y, 3);
        Assert.Equal(0.1f - 5.7956f, p.z, 3);
        Assert.Equal(15, Pitch, 3);
    }

    [Fact]
    public void TrailsHeadingAndSwingsRoundWhenReversing()
    {
        // Each yaw moves 5% of the way to its aim: 90·0.05 = 4.5, then 4.5 − 4.5·0.05 = 4.275, and
        // fast reversing aims at 180, since 4.275 + 175.725 = 180.
        scene.Frame("0 0 0 10 90");
        Assert.Equal(4.5f, Yaw, 3);
        scene.Frame("0 0 0 -0.5 0");
        Assert.Equal(4.275f, Yaw, 3);
        scene.Frame("0 0 0 -10 0");
        Assert.Equal(4.275f + 175.725f * 0.05f, Yaw, 3);
    }

    [Fact]
    public void MouseOrbitsAfterVUntilVAgain()
    {
        // Mouse (1, −1) turns yaw by 5 and pitch from 15 to 17.4, and −50 more would overshoot, so
        // pitch clamps at 80.
        scene.Frame("1 -1 0 0 0 V");
        Assert.Equal(5, Yaw, 3);
        Assert.Equal(17.4f, Pitch, 3);
        scene.Frame("0 -50 0 0 0");
        Assert.Equal(80, Pitch, 3);
        // After the second V, pitch is back at 15 and yaw eases toward 0, giving 5 − 5·0.05 =
        // 4.75.
        scene.Frame("1 0 0 0 0 V");
        Assert.Equal(15, Pitch, 3);
        Assert.Equal(4.75f, Yaw, 3);
    }

    [Fact]
    public void WheelZoomsWithinLimits()
    {
        scene.Frame("0 0 0.1 0 0");
        Assert.Equal(5.4f, scene.Orbit.distance, 3);
        scene.Frame("0 0 0.5 0 0");
        Assert.Equal(5, scene.Orbit.distance);
        scene.Frame("0 0 -10 0 0");
        Assert.Equal(20, scene.Orbit.distance);
    }

    [Fact]
    public void FieldOfViewWidensWithSpeedUpTo60()
    {
        scene.Frame("0 0 0 10 0");
        Assert.Equal(52, scene.Camera.fieldOfView, 3);
        scene.Frame("0 0 0 60 0");
        Assert.Equal(60, scene.Camera.fieldOfView);
    }

    [Fact]
    public void ShakesAboveSpeedAndSettlesBelow()
    {
        // The shake is random, so only ranges are checked.
        scene.Frame("0 0 0 30 0");
        Assert.InRange(scene.Orbit.targetHeight, 1.58f, 1.62f);
        Assert.InRange(scene.Orbit.targetRight, -0.02f, 0);
        scene.Frame("0 0 0 10 0");
        Assert.Equal(2, scene.Orbit.targetHeight);
        Assert.Equal(0, scene.Orbit.targetRight);
    }

    [Fact]
    public void DampingFollowsSpeedBands()
    {
        scene.Frame("0 0 0 10 0");
        Assert.Equal(2.5f, scene.Orbit.rotationDampening);
        scene.Frame("0 0 0 15 0");
        Assert.Equal(3, scene.Orbit.rotationDampening);
        scene.Frame("0 0 0 30 0");
        Assert.Equal(3.9f, scene.Orbit.rotationDampening);
        scene.Settings.MphSpeed = 63;
        scene.Settings.RotationDamping();
        Assert.Equal(3, scene.Orbit.rotationDampening);
    }

    [Fact]
    public void StaysPutWithoutTarget()
    {
        scene.Frame("0 0 0 10 0");
        Vector3 before = scene.View.transform.position;
        scene.Orbit.target = null;
        scene.Frame("0 0 0.1 10 45");
        Assert.Equal(before, scene.View.transform.position);
    }
}
