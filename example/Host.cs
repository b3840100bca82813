/*
 * Drives the scripts as the engine would. Load empties the scene, builds the named level's objects
 * and sends Start to each. Each Frame advances time by one fixed step, sends Update to every
 * object, then sends OnGUI with one mouse event, moves bodies and loads any level a script asked
 * for. Frames, Click and At are the calls a script of play combines to act as a player.
 */
using UnityEngine;

// Plays the part of the Unity engine: builds each scene's objects in place of Unity's scene files,
// calls Start, Update and OnGUI, feeds input and time, and loads the level a script asks for.
public static class Host {
	public const float step = 0.02f;

	public static void Load (string level) {
		// Clearing levelAsked before building means a LoadLevel call made during Start is still
		// seen at the end of the next frame.
		GameObject.scene.Clear();
		Application.levelAsked = null;
		Application.loadedLevelName = level;
		if (level == "main01") Main01();
		else if (level == "main02") Main02();
		else if (level == "car") Car();
		// Start goes to a copy of the list, so objects that Start itself creates get no Start.
		foreach (GameObject o in GameObject.scene.ToArray()) o.SendMessage("Start");
	}

	// One frame: Update on every object, OnGUI with the frame's event, then physics.
	public static void Frame (EventType type, Vector2 at) {
		Time.deltaTime = step;
		Time.realtimeSinceStartup += step;
		GUI.drawn.Clear();
		// The snapshot is used for both Update and OnGUI, so objects created during this frame
		// wait until the next frame for their first calls.
		GameObject[] objects = GameObject.scene.ToArray();
		foreach (GameObject o in objects) o.SendMessage("Update");
		Event.current.type = type;
		Event.current.mousePosition = at;
		foreach (GameObject o in objects) o.SendMessage("OnGUI");
		// The level is swapped only after physics, so a Reset pressed in OnGUI finishes the whole
		// frame before the new scene is built.
		Physics.Simulate(step);
		if (Application.levelAsked != null) Load(Application.levelAsked);
	}

	// Frames with no click, until the player quits.
	public static void Frames (int count) {
		// The point (-1, -1) lies off screen, and Repaint is never a mouse-up, so no button fires
		// during these frames.
		for (int i = 0; i < count && !Application.quit; i++) Frame(EventType.Repaint, new Vector2(-1, -1));
	}

	// Mouse down at a point, held for some frames, then mouse up there.
	public static void Click (Vector2 at, int held = 0) {
		Frame(EventType.MouseDown, at);
		Frames(held);
		Frame(EventType.MouseUp, at);
	}

	// The middle of what the last frame drew with this text.
	public static Vector2 At (string text) {
		// Takes the first entry whose text matches exactly, including any line breaks in the
		// label.
		Rect r = GUI.drawn.Find(d => d.text == text).rect;
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	/// <summary>
	/// Nested calls such as Make(child, Make(parent, rocket, 3, 0, 0), 3, 0, 0) give the parent and
	/// the child the same coordinates.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		if (parent) o.transform.parent = parent.transform;
		return o;
	}

	public static void Main01 () {
		new GameObject("Directional light").AddComponent<Light>();
		GameObject rocket = new GameObject("rocketroot");
		rocket.AddComponent<Rigidbody>();
		new GameObject("ringemitter").AddComponent<ParticleSystem>();
		Make("boostermain1", Make("enginemain", rocket, 0, 0, 0), 0, 0, 0).AddComponent<ParticleSystem>();
		Make("boostersub1r", Make("enginesubr", rocket, 3, 0, 0), 3, 0, 0).AddComponent<ParticleSystem>();
		Make("boostersub1l", Make("enginesubl", rocket, -3, 0, 0), -3, 0, 0).AddComponent<ParticleSystem>();
		Make("boostermain2", rocket, 0, 20, 0).AddComponent<ParticleSystem>();
		Make("boostermain3", rocket, 0, 30, 0).AddComponent<ParticleSystem>();
		Make("dr", Make("drp", rocket, 3, 5, 0), 3, 5, 0).AddComponent<Rigidbody>();
		Make("dl", Make("dlp", rocket, -3, 5, 0), -3, 5, 0).AddComponent<Rigidbody>();
		Make("main01center", Make("connectmain01", rocket, 0, 10, 0), 0, 10, 0).AddComponent<Rigidbody>();
		Make("CameraObject", rocket, 0, 20, -40).AddComponent<SmoothFollow2>().target = rocket.transform;
		foreach (string hose in new[] { "hose1r", "hose2r", "hose3r", "hose2l", "hose3l" }) {
			new GameObject(hose).transform.eulerAngles = new Vector3(0, 0, 40);
		}
		new GameObject("Station").AddComponent<Renderer>();
		new GameObject("Plane");
		BuildingClass building = new GameObject("Building").AddComponent<BuildingClass>();
		building.stationmat = new Material { name = "stationmat" };
		building.stationmat2 = new Material { name = "stationmat2" };
		building.stationmat3 = new Material { name = "stationmat3" };
	}

	public static void Main02 () {
		GameObject car = new GameObject("car");
		new GameObject("ctrl1").AddComponent<CharacterController>();
		new GameObject("ctrl2").AddComponent<CharacterController>();
		GameObject ctrl = new GameObject("ctrl");
		ctrl.transform.eulerAngles = new Vector3(0, 90, 0);
		ctrl.AddComponent<BtnClk6>().skin = new GUISkin();
		Make("Main Camera", null, 0, 15.7f, -3).AddComponent<SmoothFollow3>().target = car.transform;
	}

	public static void Car () {
		GameObject car = Make("car", null, 0, 1, 0);
		car.AddComponent<Rigidbody>();
		PlayCar play = car.AddComponent<PlayCar>();
		// Only the front right wheel gets a skid-mark object to copy. The other wheels get null.
		play.FrontLeftWheel = Wheel("FrontLeftWheel", car, -1, 1.5f, null);
		play.FrontRightWheel = Wheel("FrontRightWheel", car, 1, 1.5f, new GameObject("skidmark"));
		play.BackLeftWheel = Wheel("BackLeftWheel", car, -1, -1.5f, null);
	}

	static WheelCollider Wheel (string name, GameObject car, float x, float z, GameObject slipPrefab) {
		WheelCollider wheel = Make(name, car, x, 0.5f, z).AddComponent<WheelCollider>();
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.3f;
		// The mesh object is made at the scene root and is tied to its wheel only through
		// CorrespondingCollider.
		WheelAlignment mesh = new GameObject(name + " mesh").AddComponent<WheelAlignment>();
		mesh.CorrespondingCollider = wheel;
		mesh.SlipPrefab = slipPrefab;
		return wheel;
	}
}
