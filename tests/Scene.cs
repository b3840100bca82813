/*
 * Start resets the static quit flag, platform, keys and axes before Host.Load, because static
 * state outlives each test and would otherwise carry over. Find, Near, Facing and Towards let
 * tests locate objects and compare poses by distance rather than by exact equality.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh and loads its scene through the example's host.
public abstract class Scene {
	protected static void Start (string level) {
		Application.quit = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.keys.Clear();
		Input.axes.Clear();
		Host.Load(level);
	}

	protected static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	protected static void Near (Vector3 expected, Vector3 actual, float within) {
		// This passes when the two vectors are closer than within in any direction, and the
		// failure message prints both.
		Assert.True((expected - actual).magnitude < within, "expected " + expected + ", got " + actual);
	}

	// The direction a transform faces.
	protected static Vector3 Facing (Transform t) {
		return t.rotation * new Vector3(0, 0, 1);
	}

	protected static Vector3 Towards (Transform from, Transform to) {
		Vector3 d = to.position - from.position;
		// The result is scaled to unit length so it can be compared with Facing, which has unit
		// length for a unit rotation.
		return d * (1 / d.magnitude);
	}
}

public class ResetAndQuit : Scene {
	[Theory]
	[InlineData("main01")]
	[InlineData("main02")]
	public void ResetLoadsMain01AndOnlyAndroidKeysQuit (string level) {
		Start(level);
		Host.Frames(1);
		// Each key must do nothing on the Linux player and quit on Android; the flag, the platform
		// and the keys are reset before the next key, so each key is tested alone.
		foreach (KeyCode key in new[] { KeyCode.Menu, KeyCode.Escape, KeyCode.Home }) {
			Input.keys.Add(key);
			Host.Frames(1);
			Assert.False(Application.quit);
			Application.platform = RuntimePlatform.Android;
			Host.Frames(1);
			Assert.True(Application.quit);
			Application.quit = false;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Input.keys.Clear();
		}
		GameObject light = GameObject.Find("Directional light");
		// Reset must load main01 from either level, and a different light object afterwards shows
		// that the scene was built again rather than kept.
		Host.Click(Host.At("Reset"));
		Assert.Equal("main01", Application.loadedLevelName);
		Assert.NotSame(light, GameObject.Find("Directional light"));
	}
}
