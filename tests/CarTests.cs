/*
 * Each test gets a fresh load of the car level, because xUnit builds a new instance for every test
 * and the constructor calls Start. The test then sets input axes, wheel rpm or ground hits
 * directly on the components and runs frames through Host. Finally it reads back the wheel torque,
 * the steering, the mesh pose or the marks left in the scene.
 */
using UnityEngine;
using Xunit;

// The car: PlayCar's torque and steering on WheelColliders, and WheelAlignment's wheel meshes.
public class CarTests : Scene {
	public CarTests () {
		Start("car");
	}

	static WheelCollider Wheel (string name) {
		return Find(name).GetComponent<WheelCollider>();
	}

	[Fact]
	public void StartLowersGravityAndTheCentreOfMass () {
		// Start is expected to cut gravity from the stub's -9.81 to -1 and to put the car's centre
		// of mass 1.5 below its origin.
		Assert.Equal(new Vector3(0, -1, 0), Physics.gravity);
		Assert.Equal(new Vector3(0, -1.5f, 0), Find("car").rigidbody.centerOfMass);
	}

	/// <summary>
	/// Full torque falls from 500 at rest to 10 at speed 6, and with Vertical at 0.5 each front
	/// wheel gets half of it, so at speed 2 the expected torque is 100 / 2 = 50.
	/// </summary>
	[Theory]
	[InlineData(0, 500)]
	[InlineData(2, 100)]
	[InlineData(4, 20)]
	[InlineData(6, 10)]
	public void TorqueFallsWithSpeedAndBackWheelSteersOpposite (float speed, float torque) {
		Input.axes["Vertical"] = 0.5f;
		Input.axes["Horizontal"] = -0.5f;
		Find("car").rigidbody.velocity = new Vector3(0, 0, speed);
		Host.Frames(1);
		Assert.Equal(torque / 2, Wheel("FrontLeftWheel").motorTorque);
		Assert.Equal(torque / 2, Wheel("FrontRightWheel").motorTorque);
		// A Horizontal of -0.5 expects -5 degrees on both front wheels and +5 on the back left, so
		// the back wheel turns against the front.
		Assert.Equal(-5, Wheel("FrontLeftWheel").steerAngle);
		Assert.Equal(-5, Wheel("FrontRightWheel").steerAngle);
		Assert.Equal(5, Wheel("BackLeftWheel").steerAngle);
	}

	[Fact]
	public void WheelMeshSitsOnTheGroundOrHangsAndTurnsAndSpins () {
		Input.axes["Horizontal"] = 1;
		// 100 rpm is 100 * 360 / 60 = 600 degrees a second, which is why the spin check below
		// multiplies by 6 and one step.
		Wheel("FrontRightWheel").rpm = 100;
		Transform mesh = Find("FrontRightWheel mesh").transform;
		Host.Frames(2);
		Near(new Vector3(1, 0.4f, 1.5f), mesh.position, 0.0001f);
		Assert.Equal(100, mesh.eulerAngles.y, 3);
		Assert.Equal(100 * 6 * Host.step, mesh.eulerAngles.z, 3);

		// Raised to y 5 the wheel is off the ground, so the mesh is expected to hang at 4.2, which
		// is 0.8 below the car's origin.
		Find("car").transform.position = new Vector3(0, 5, 0);
		Host.Frames(1);
		Near(new Vector3(1, 4.2f, 1.5f), mesh.position, 0.0001f);
	}

	[Fact]
	public void SlipMarkOnlyOverTwoAndOnlyWithASlipPrefab () {
		// Slip 2 is not over two but slip -3 is, since size is what counts; across both passes and
		// three wheels exactly one mark must appear, at the hit point.
		foreach (float slip in new[] { 2f, -3f }) {
			foreach (string wheel in new[] { "FrontLeftWheel", "FrontRightWheel", "BackLeftWheel" }) {
				Wheel(wheel).hit = new WheelHit { sidewaysSlip = slip, point = new Vector3(1, 0, 2) };
			}
			Host.Frames(1);
		}
		GameObject mark = Assert.Single(GameObject.scene.FindAll(o => o.name == "skidmark(Clone)"));
		Assert.Equal(new Vector3(1, 0, 2), mark.transform.position);
	}
}
