/*
 * Plays the levels one after another and prints what the scripts did. Only main01 is loaded
 * directly. The later levels run in whatever scene the previous level's scripts left loaded. Each
 * step is a pattern of clicks and frames, followed by a printout of the objects and GUI entries it
 * finds.
 */
using System;
using UnityEngine;

// A scripted play of the game: the launch in main01, the moonwalk in main02, then the car.
static class Program {
	static void Main () {
		PlayMain01();
		PlayMain02();
		PlayCar();
	}

	static string Names (Predicate<GameObject> which) {
		// Names come out in scene order, separated by single spaces.
		return string.Join(" ", GameObject.scene.FindAll(which).ConvertAll(o => o.name));
	}

	static string Show (Vector3 v) {
		return string.Format("({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);
	}

	static void PlayMain01 () {
		Host.Load("main01");
		Host.Frames(1);
		Rigidbody rocket = GameObject.Find("rocketroot").rigidbody;
		// The next label is the first drawn entry other than Reset. When nothing else is drawn,
		// Find returns a default tuple whose text is null, and that ends the loop.
		for (string label = "GO"; label != null; label = GUI.drawn.Find(d => d.text != "Reset").text) {
			Console.WriteLine("click " + label.Replace("\n", " "));
			Host.Click(Host.At(label));
			Host.Frames(50);
			Console.WriteLine("  emitters on: " + Names(o => o.particleSystem && o.particleSystem.enableEmission));
			Console.WriteLine("  detached: " + Names(o => o.rigidbody && !o.rigidbody.isKinematic && o != rocket.gameObject));
		}
		Renderer station = GameObject.Find("Station").renderer;
		string sky = null;
		// The loop ends when a script loads another level, or after 5000 frames at the latest.
		// That is 100 seconds at a step of 0.02.
		for (int frame = 0; Application.loadedLevelName == "main01" && frame < 5000; frame++) {
			if (station.sharedMaterial.name != sky) Console.WriteLine("  sky: " + (sky = station.sharedMaterial.name));
			// Every 250 frames is every 5 seconds of game time.
			if (frame % 250 == 0) Console.WriteLine("  height " + rocket.transform.position.y.ToString("F0") + ", speed " + rocket.velocity.y.ToString("F1"));
			Host.Frames(1);
		}
		Console.WriteLine("level loaded: " + Application.loadedLevelName);
	}

	/// <summary>
	/// Loads nothing. This assumes main01's scripts have already switched the scene to main02.
	/// </summary>
	static void PlayMain02 () {
		Transform car = GameObject.Find("car").transform;
		Host.Frames(1);
		foreach (string box in new[] { "Foward", "Left", "Right", "Back" }) {
			Vector2 at = Host.At(box);
			// Mouse down, then 50 frames with the mouse off screen, then mouse up. The button
			// reports its colours while it is held.
			Host.Frame(EventType.MouseDown, at);
			Host.Frames(50);
			// Entries with zero alpha are left out. A green channel above zero is printed as
			// white, and none as red.
			Console.WriteLine("hold " + box + ": " + string.Join(", ", GUI.drawn.FindAll(d => d.style.normal.textColor.a > 0).ConvertAll(d => d.text + (d.style.normal.textColor.g > 0 ? " white" : " red"))));
			Host.Frame(EventType.MouseUp, at);
			Console.WriteLine("  car at " + Show(car.position) + ", heading " + car.eulerAngles.y.ToString("F1"));
		}
		SmoothFollow3 camera = GameObject.Find("Main Camera").GetComponent<SmoothFollow3>();
		for (int i = 0; i < 3; i++) {
			Host.Click(Host.At("Change camera"));
			Host.Frames(100);
			Console.WriteLine("change camera: view " + camera.cameramode + ", camera at " + Show(camera.transform.position));
		}
		Host.Click(Host.At("Reset"));
		Console.WriteLine("reset: level loaded " + Application.loadedLevelName);
	}

	static void PlayCar () {
		Host.Load("car");
		Rigidbody car = GameObject.Find("car").rigidbody;
		// These axes stay set for every frame that follows.
		Input.axes["Vertical"] = 1;
		Input.axes["Horizontal"] = 1;
		Console.WriteLine("car at rest, Vertical 1, Horizontal 1:");
		Host.Frames(2);
		ShowWheels();
		car.velocity = new Vector3(0, 0, 4);
		foreach (GameObject o in GameObject.scene.FindAll(o => o.GetComponent<WheelCollider>())) {
			WheelCollider wheel = o.GetComponent<WheelCollider>();
			wheel.rpm = 100;
			// The hit point is placed 0.5 below each wheel's position.
			wheel.hit = new WheelHit { sidewaysSlip = 3, point = wheel.transform.position - new Vector3(0, 0.5f, 0) };
		}
		Console.WriteLine("car at speed 4, wheels at 100 rpm, sideways slip 3:");
		Host.Frames(2);
		ShowWheels();
		// Copies made by Instantiate are named with "(Clone)" at the end, and that suffix is how
		// they are found here.
		Console.WriteLine("  slip marks: " + Names(o => o.name.EndsWith("(Clone)")));
	}

	static void ShowWheels () {
		foreach (GameObject o in GameObject.scene.FindAll(o => o.GetComponent<WheelAlignment>())) {
			// Goes from each mesh object to the wheel it follows.
			WheelCollider wheel = o.GetComponent<WheelAlignment>().CorrespondingCollider;
			Console.WriteLine("  " + wheel.gameObject.name + ": torque " + wheel.motorTorque + ", steer " + wheel.steerAngle + ", mesh at " + Show(o.transform.position) + ", spin " + o.transform.eulerAngles.z.ToString("F0"));
		}
	}
}
