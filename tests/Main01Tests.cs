/*
 * Tests drive the launch through its button. Label reads the button's text from what GUI recorded,
 * and Press clicks it where Host finds that text. Each click moves the sequence on, from GO to
 * releasing the sub boosters and then the main booster, after which the button is gone. The tests
 * check emission, kinematic flags, parents and velocities of named parts, the level loaded, the
 * sky material and the camera pose.
 */
using UnityEngine;
using Xunit;

// main01: the rocket on its pad, launched by the GO button (BuildingClass), and its camera (SmoothFollow2).
public class Main01Tests : Scene {
	static readonly string[] emitters = { "ringemitter", "boostermain1", "boostersub1r", "boostersub1l", "boostermain2", "boostermain3" };

	public Main01Tests () {
		Start("main01");
	}

	static bool Emitting (string name) {
		return Find(name).particleSystem.enableEmission;
	}

	// The launch button's label in the last frame; null once it is gone.
	static string Label () {
		// List.Find gives the default tuple when nothing matches, so the text is null when only
		// Reset, or nothing, is drawn.
		return GUI.drawn.Find(d => d.text != "Reset").text;
	}

	/// <summary>
	/// A first frame draws the button so that Host.At can find its label. Label is read again
	/// before each click, so repeated clicks follow the changing label, and one more frame runs
	/// after the last click.
	/// </summary>
	static void Press (int times) {
		Host.Frames(1);
		for (int i = 0; i < times; i++) Host.Click(Host.At(Label()));
		Host.Frames(1);
	}

	[Fact]
	public void StartReadiesThePad () {
		Assert.All(emitters, e => Assert.False(Emitting(e)));
		Assert.All(new[] { "dr", "dl", "main01center" }, p => Assert.True(Find(p).rigidbody.isKinematic));
		Assert.Equal("stationmat", Find("Station").renderer.material.name);
		Assert.Equal(0.43f, Find("Directional light").light.intensity);
		Assert.Equal(-100, Find("Plane").transform.position.y);
	}

	[Fact]
	public void GoIgnitesThenReleasesTheSubAndMainBoosters () {
		Host.Frames(1);
		// A click at the screen centre must miss the button: the label stays GO and the ring stays
		// off.
		Host.Click(new Vector2(400, 300));
		Assert.Equal("GO", Label());
		Assert.False(Emitting("ringemitter"));

		Press(1);
		Assert.Equal("Release\nSub Booster", Label());
		Assert.All(new[] { "ringemitter", "boostermain1", "boostersub1r", "boostersub1l" }, e => Assert.True(Emitting(e)));
		// One frame of thrust is expected to leave the rocket rising at 5 times the step, to four
		// places.
		Assert.Equal(5 * Host.step, Find("rocketroot").rigidbody.velocity.y, 4);

		Press(1);
		Assert.Equal("Release\nMain Booster", Label());
		foreach (string part in new[] { "dr", "dl", "boostersub1r", "boostersub1l" }) Assert.Null(Find(part).transform.parent);
		Assert.False(Find("dr").rigidbody.isKinematic);
		// The released clamps are expected to fly apart, dr towards -x and dl towards +x, each at
		// 8 to 12 units a second.
		Assert.InRange(Find("dr").rigidbody.velocity.x, -12, -8);
		Assert.InRange(Find("dl").rigidbody.velocity.x, 8, 12);
		Assert.False(Emitting("boostersub1r") || Emitting("boostersub1l"));
		Assert.NotNull(Find("main01center").transform.parent);

		Press(1);
		Assert.Null(Label());
		Assert.Null(Find("main01center").transform.parent);
		Assert.False(Find("main01center").rigidbody.isKinematic);
		Assert.False(Emitting("boostermain1"));
		Assert.True(Emitting("boostermain2"));
	}

	[Fact]
	public void FlightThrustsUnder1000AndSettlesThePad () {
		Press(2);
		Rigidbody rocket = Find("rocketroot").rigidbody;
		// At exactly 1000 the thrust must stop, while at 999 it still adds speed, so the limit is
		// strict.
		rocket.velocity = new Vector3(0, 1000, 0);
		Host.Frames(1);
		Assert.Equal(1000, rocket.velocity.y);
		rocket.velocity = new Vector3(0, 999, 0);
		Host.Frames(1);
		Assert.True(rocket.velocity.y > 999);

		// A part moved below y 0 is expected to have its velocity and spin zeroed, while dl, still
		// above the ground, keeps moving.
		Find("dr").transform.position = new Vector3(-20, -1, 0);
		Host.Frames(1);
		Assert.Equal(Vector3.zero, Find("dr").rigidbody.velocity);
		Assert.Equal(Vector3.zero, Find("dr").rigidbody.angularVelocity);
		Assert.NotEqual(Vector3.zero, Find("dl").rigidbody.velocity);

		// The ring emitter must still run after these 190 frames and be off 10 frames later, and
		// by then the hoses must have swung to between 9.6 and 10 degrees about z.
		Host.Frames(190);
		Assert.True(Emitting("ringemitter"));
		Host.Frames(10);
		Assert.False(Emitting("ringemitter"));
		foreach (string hose in new[] { "hose1r", "hose2r", "hose3r", "hose2l", "hose3l" }) {
			Assert.InRange(Find(hose).transform.eulerAngles.z, 9.6f, 10);
		}
	}

	[Theory]
	[InlineData(3, "main02")]
	[InlineData(2, "main01")]
	public void Main02Loads15sAbove1000OnlyAfterThreePresses (int presses, string level) {
		// After 745 frames above 1000 the level must not yet be main02 and after 755 it must be,
		// but only after the third press; after two presses the level stays main01.
		Press(presses);
		Find("rocketroot").transform.position = new Vector3(0, 1001, 0);
		Host.Frames(745);
		Assert.Equal("main01", Application.loadedLevelName);
		Host.Frames(10);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void SkyAndPlaneFollowTheCameraHeight () {
		// Going back to height 0 last checks that the first material and the plane at -100 come
		// back, not just that the higher ones are reached.
		foreach ((float height, string sky, float plane) in new[] { (500f, "stationmat2", -200f), (2500f, "stationmat3", -400f), (0f, "stationmat", -100f) }) {
			Find("rocketroot").transform.position = new Vector3(0, height, 0);
			Host.Frames(1);
			Assert.Equal(sky, Find("Station").renderer.sharedMaterial.name);
			Assert.Equal(plane, Find("Plane").transform.position.y);
		}
	}

	[Fact]
	public void CameraFollowsAndTurnsTowardsTheRocket () {
		Transform camera = Find("CameraObject").transform;
		Host.Frames(120);
		// After 120 frames the camera must sit 3 above and 3 behind the rocket in the rocket's own
		// frame and face it, to within 0.001.
		Near(Find("rocketroot").transform.TransformPoint(0, 3, -3), camera.position, 0.001f);
		Near(Towards(camera, Find("rocketroot").transform), Facing(camera), 0.001f);
	}
}
