/*
 * The buggy's transforms are taken once after each fresh load. Tests then click the on-screen
 * boxes through Host, finding them by their labels, and check positions, heading and roll against
 * the numbers the clicks should give. They also check the label colours on press and release, and
 * the camera mode together with the pose it leads to.
 */
using UnityEngine;
using Xunit;

// main02: the moon buggy driven by BtnClk6's boxes, and SmoothFollow3's eight views.
public class Main02Tests : Scene {
	readonly Transform car, box1, box2;

	public Main02Tests () {
		Start("main02");
		car = Find("car").transform;
		box1 = Find("ctrl1").transform;
		box2 = Find("ctrl2").transform;
	}

	[Fact]
	public void StartPlacesTheBuggy () {
		Assert.Equal(new Vector3(0.4665f, 12.7f, 0), box1.position);
		Assert.Equal(new Vector3(-0.4665f, 12.7f, 0), box2.position);
		Assert.Equal(new Vector3(0, 12.7f, 0), car.position);
		Near(Vector3.zero, Find("ctrl").transform.eulerAngles, 0.001f);
	}

	[Fact]
	public void ForwardAndBackMoveTheBoxesThatSinkToTheGround () {
		Host.Frames(1);
		Host.Click(Host.At("Foward"), 9);
		// Nine Forward clicks are expected to move all three 0.1 along z while they sink from 12.7
		// to 12.58, and nine Back clicks bring z back to 0 at 12.47.
		Near(new Vector3(0.4665f, 12.58f, 0.1f), box1.position, 0.001f);
		Near(new Vector3(-0.4665f, 12.58f, 0.1f), box2.position, 0.001f);
		Near(new Vector3(0, 12.58f, 0.1f), car.position, 0.001f);
		Host.Click(Host.At("Back"), 9);
		Near(new Vector3(0, 12.47f, 0), car.position, 0.001f);

		// With box2 just above the ground it must land on y 0, and the car between the boxes must
		// roll 5 degrees and sit at 0.05.
		box1.position = new Vector3(0.4665f, 0.11f, 0);
		box2.position = new Vector3(-0.4665f, 0.005f, 0);
		Host.Frames(1);
		Assert.Equal(0, box2.position.y);
		Assert.Equal(5, car.eulerAngles.z, 2);
		Assert.Equal(0.05f, car.position.y, 4);
	}

	[Fact]
	public void LeftAndRightTurnTheHeadingAndTheBoxes () {
		Host.Frames(1);
		Host.Click(Host.At("Left"), 9);
		// 10 * 0.01 / 3.1415 * 180 is about 0.573 degrees, so Left leaves the heading near 359.43
		// and the 19 Right clicks leave it near 0.573; the boxes swap which one is further along
		// z.
		Assert.Equal(360 - 10 * 0.01f / 3.1415f * 180, car.eulerAngles.y, 2);
		Assert.True(box1.position.z > box2.position.z);
		Host.Click(Host.At("Foward"), 9);
		Assert.True(car.position.x < -0.009f);

		Host.Click(Host.At("Right"), 19);
		Assert.Equal(10 * 0.01f / 3.1415f * 180, car.eulerAngles.y, 2);
		Assert.True(box1.position.z < box2.position.z);
	}

	[Theory]
	[InlineData("Foward")]
	[InlineData("Back")]
	[InlineData("Left")]
	[InlineData("Right")]
	[InlineData("Change camera")]
	public void HeldBoxLabelIsRedUntilAnyMouseUp (string held) {
		string[] boxes = { "Foward", "Back", "Left", "Right", "Change camera" };
		Host.Frames(1);
		// During a mouse-down only the held box's label is red, and a mouse-up at another point
		// turns every label back to white.
		Host.Frame(EventType.MouseDown, Host.At(held));
		foreach (string box in boxes) Assert.Equal(box == held ? Color.red : Color.white, GUI.drawn.Find(d => d.text == box).style.normal.textColor);
		Host.Frame(EventType.MouseUp, new Vector2(400, 5));
		foreach (string box in boxes) Assert.Equal(Color.white, GUI.drawn.Find(d => d.text == box).style.normal.textColor);
	}

	[Fact]
	public void ChangeCameraCyclesEightViewsAroundTheCar () {
		SmoothFollow3 follow = Find("Main Camera").GetComponent<SmoothFollow3>();
		Host.Frames(1);
		// A bare mouse-up over the box must leave the mode at 0, while each Host.Click moves it on
		// by one.
		Host.Frame(EventType.MouseUp, Host.At("Change camera"));
		Assert.Equal(0, follow.cameramode);
		Host.Click(Host.At("Change camera"));
		Host.Click(Host.At("Change camera"));
		Assert.Equal(2, follow.cameramode);
		Host.Frames(150);
		// After 150 frames, mode 2 is expected to settle within 0.15 of a point 3 to the car's
		// right and 3 above it, looking at the car; six more clicks make eight in all and wrap the
		// mode to 0.
		Near(car.TransformPoint(3, 3, 0), follow.transform.position, 0.15f);
		Near(Towards(follow.transform, car), Facing(follow.transform), 0.01f);
		for (int i = 0; i < 6; i++) Host.Click(Host.At("Change camera"));
		Assert.Equal(0, follow.cameramode);
	}
}
