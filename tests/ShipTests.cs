/*
 * Tests of ShipPlayer movement. Each test builds ships with the Ship helper, sets input through
 * the static Input and Application members or calls the gaze and brake methods, runs Frames, and
 * then asserts on rigidbody velocity, angular velocity, the mesh's roll angles or the trail's emit
 * flag.
 */
using UnityEngine;
using Xunit;

public class ShipTests : SceneTest
{
    /// <summary>A player's ship as the level holds it: mesh child, wake trail, roll settings.</summary>
    static ShipPlayer Ship(Vector3 position, Vector3 velocity)
    {
        var ship = new GameObject("ship").AddComponent<ShipPlayer>();
        var mesh = new GameObject("mesh");
        mesh.transform.parent = ship.transform;
        ship.shipMeshTform = mesh.transform;
        ship.waterTrail = ship.gameObject.AddComponent<ParticleEmitter>();
        // With a trailing threshold of 1, the 0.5 speed ship in the second test is expected not to
        // emit.
        ship.minSpeedToTrailing = 1;
        ship.backRoll = 10;
        ship.sidewayRoll = 5;
        ship.transform.position = position;
        ship.rigidbody.velocity = velocity;
        return ship;
    }

    [Fact]
    public void EditorKeysThrustSteerAndRollTheShip()
    {
        ShipPlayer ship = Ship(Vector3.zero, Vector3.zero);
        Input.axes["Vertical"] = 1;
        Input.axes["Horizontal"] = 1;
        Frames(50);
        Assert.True(ship.transform.InverseTransformDirection(ship.rigidbody.velocity).z > 1);
        Assert.True(ship.rigidbody.angularVelocity.y > 0);
        // Euler angles wrap into 0..360, so 350 to 359.9 means a negative tilt of up to 10
        // degrees.
        Assert.InRange(ship.shipMeshTform.localEulerAngles.x, 350, 359.9f);
        Assert.InRange(ship.shipMeshTform.localEulerAngles.z, 345, 359.9f);
        Assert.True(ship.waterTrail.emit);
    }

    [Fact]
    public void ThrustCutAtMaxSpeedSteeringFlipsBackwardsLiftBelowWaterTrailAboveMinSpeed()
    {
        ShipPlayer atMax = Ship(Vector3.zero, new Vector3(0, 0, 10));
        // With friction at zero, the speed stays exactly 10 unless thrust adds to it, so the
        // assertion checks that thrust stops at this speed.
        atMax.waterFriction = 0;
        ShipPlayer backwards = Ship(Vector3.zero, new Vector3(0, 0, -5));
        ShipPlayer above = Ship(new Vector3(0, 5, 0), Vector3.zero);
        ShipPlayer below = Ship(new Vector3(0, -1, 0), Vector3.zero);
        ShipPlayer slow = Ship(Vector3.zero, new Vector3(0, 0, 0.5f));
        ShipPlayer turned = Ship(Vector3.zero, new Vector3(5, 0, 0));
        // This ship faces +x and moves along its own forward, so near-zero z velocity shows thrust
        // acts in local space.
        turned.transform.rotation = Quaternion.Euler(0, 90, 0);
        Input.axes["Vertical"] = 1;
        Input.axes["Horizontal"] = 1;
        Frames(2);
        Assert.Equal(10, atMax.rigidbody.velocity.z);
        Assert.True(backwards.rigidbody.angularVelocity.y < 0);
        Assert.True(above.rigidbody.velocity.y < 0);
        Assert.True(below.rigidbody.velocity.y > 0);
        Assert.False(slow.waterTrail.emit);
        Assert.InRange(turned.rigidbody.velocity.z, -0.001f, 0.001f);
    }

    [Fact]
    public void DeviceTiltSteersAndHeldPedalsBoostOnlyWhileTouched()
    {
        Application.isEditor = false;
        ShipPlayer ship = Ship(Vector3.zero, Vector3.zero);
        Rigidbody body = ship.rigidbody;
        // A tilt of 0.05 with no touches is expected to give no thrust and no turn.
        Input.acceleration = new Vector3(0.05f, 0, 0);
        ship.GazEnter();
        Frames(3);
        Assert.Equal(0, body.velocity.z);
        Assert.Equal(0, body.angularVelocity.y);

        Input.acceleration = new Vector3(0.5f, 0, 0);
        // A single touch entry, together with a 0.5 tilt, is expected to produce both thrust and
        // turn.
        Input.touches = new Touch[1];
        Frames(3);
        Assert.True(body.velocity.z > 0);
        Assert.True(body.angularVelocity.y > 0);

        ship.GazExit();
        Frames(1);
        // The speed is sampled one frame after GazExit and must fall over the next three frames.
        float speed = body.velocity.z;
        Frames(3);
        Assert.True(body.velocity.z < speed);

        ship.BrakeEnter();
        Frames(50);
        // After 50 frames of braking, local forward velocity is expected to turn negative.
        Assert.True(ship.transform.InverseTransformDirection(body.velocity).z < 0);
    }

    [Fact]
    public void ReturnToCheckPointStandsTheShipStillOnIt()
    {
        ShipPlayer ship = Ship(Vector3.zero, new Vector3(3, 0, 4));
        ship.rigidbody.angularVelocity = new Vector3(0, 1, 0);
        var checkPoint = new GameObject("checkpoint").transform;
        checkPoint.position = new Vector3(5, 1, 20);
        checkPoint.rotation = Quaternion.Euler(0, 90, 0);
        // A second checkpoint is present, but the ship is expected to land on the first.
        ship.checkPoints = new[] { checkPoint, new GameObject("next").transform };
        Frames(5);
        ship.ReturnToCheckPoint();
        Near(checkPoint.position, ship.transform.position);
        Near(checkPoint.forward, ship.transform.forward);
        Near(checkPoint.up, ship.transform.up);
        // Exact zero equality requires both linear and angular motion to be cleared.
        Assert.Equal(Vector3.zero, ship.rigidbody.velocity);
        Assert.Equal(Vector3.zero, ship.rigidbody.angularVelocity);
    }
}
