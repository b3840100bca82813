/*
 * Runs a staged rocket launch from one on-screen button. Each press in OnGUI advances mode: the
 * first sets an upward acceleration and starts the exhaust emitters, the second throws off the
 * side parts dr and dl, and the third throws off main01center and swaps the main emitters. Update
 * applies the acceleration, stops the ring emitter 4 seconds after a press, holds released parts
 * once they fall below y 0, and swings the hoses down. It also picks the station material and
 * ground plane depth from the camera height, and once the rocket is above 1000 in mode 3 it loads
 * main02 after 15 seconds.
 */
using UnityEngine;

/// <summary>
/// Start and Update also run in the editor, not only in play mode.
/// </summary>
[ExecuteInEditMode]
public class BuildingClass : MonoBehaviour {
	
	GameObject rocket;
	float speed;
	GameObject ring;
	GameObject boostermain1;
	GameObject boostersub1r;
	GameObject boostersub1l;
	GameObject boostermain2;
	GameObject boostermain3;
	GameObject cameramain;
	GameObject dr;
	GameObject dl;
	GameObject hose1r;
	GameObject hose2r;
	GameObject hose3r;
	GameObject hose2l;
	GameObject hose3l;
	GameObject plane;
	GameObject station;
	GameObject main01center;
	
	GameObject light1;
	
	public Material stationmat;
	public Material stationmat2;
	public Material stationmat3;
	
	/// <summary>
	/// t1 holds the real time of the last GO press (0 before any press), and t2 the real time at
	/// this frame, both in seconds.
	/// </summary>
	float t1;
	float t2;
	
	/// <summary>
	/// Upward acceleration applied to the rocket; it stays 0 until the first press.
	/// </summary>
	float accel;
	
	Vector3 rocketpos;
	Vector3 camerapos;
	Quaternion camerarot;
	
	System.Random rndom;
	/// <summary>
	/// Launch stage: 0 before the first press, then 1, 2 and 3 after each press. The button is
	/// drawn only while mode is 2 or less.
	/// </summary>
	int mode;
	float timer;
	
	string gotext = "GO";
	// Use this for initialization
	void Start () {
		timer =0f;
		Debug.Log("Stand by ready");
		
		light1 = GameObject.Find("Directional light");
		light1.light.intensity = 0.43f;

		cameramain = GameObject.Find("CameraObject");
		camerapos = cameramain.transform.position;
		camerarot = cameramain.transform.rotation;
		
		
		
		rocket = GameObject.Find("rocketroot");
		rocketpos = rocket.transform.position;
		ring = GameObject.Find("ringemitter");
		
		plane = GameObject.Find("Plane");
		boostermain1 = GameObject.Find("boostermain1");
		boostersub1r = GameObject.Find("boostersub1r");
		boostersub1l = GameObject.Find("boostersub1l");
		boostermain2 = GameObject.Find("boostermain2");
		boostermain3 = GameObject.Find("boostermain3");
		dr = GameObject.Find("dr");
		dl = GameObject.Find("dl");
		main01center = GameObject.Find("main01center");
		hose1r = GameObject.Find("hose1r");
		hose2r = GameObject.Find("hose2r");
		hose3r = GameObject.Find("hose3r");
		hose2l = GameObject.Find("hose2l");
		hose3l = GameObject.Find("hose3l");
		station = GameObject.Find("Station");
		
		// The ground plane starts at depth 100, the same state Update keeps while the camera is
		// below 300.
		plane.transform.position = new Vector3(0,-100,0);
		ring.particleSystem.enableEmission = false;
		boostermain1.particleSystem.enableEmission = false;
		boostersub1r.particleSystem.enableEmission = false;
		boostersub1l.particleSystem.enableEmission = false;
		boostermain2.particleSystem.enableEmission = false;
		boostermain3.particleSystem.enableEmission = false;
		// The side parts and the main body stay kinematic until their stage releases them.
		dr.rigidbody.isKinematic = true;
		dl.rigidbody.isKinematic = true;
		main01center.rigidbody.isKinematic = true;
		
		station.renderer.material = stationmat;
		
		int timeseed = System.Environment.TickCount;
		rndom = new System.Random(timeseed);
		
		accel = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if ( Application.platform == RuntimePlatform.Android )
		{
			if (Input.GetKey(KeyCode.Menu) ) {
				Application.Quit();
				return;
			}
			if (Input.GetKey(KeyCode.Escape)) {
				Application.Quit();
				return;
			}
			if (Input.GetKey(KeyCode.Home)) {
				Application.Quit();
				return;
			}
		}	
		
		t2 = Time.realtimeSinceStartup;
		// Stops here if rocketroot was not found, so none of the launch logic runs.
		if ( rocket == null ) return;
		if ( mode > 0 ){
			
			// After the third press, the 15-second count runs only in frames where the rocket is
			// above 1000; time spent lower is not counted.
			if(mode>=3){
				if ( rocket.transform.position.y > 1000 ){
					timer += Time.deltaTime;
					if ( timer > 15 ){
						Application.LoadLevel("main02");
					}
				}
			}
			
			// Acceleration mode ignores mass. Force is added only while vertical speed is under
			// 1000, which caps the climb rate near that value.
			if ( rocket.rigidbody.velocity.y < 1000 ){
				rocket.rigidbody.AddForce(new Vector3(0f,accel,0f), ForceMode.Acceleration);
			}
		
			// Ring emission stops once more than 4000 ms have passed since the most recent press;
			// the t1 > 0 check keeps it from firing before the first press.
			if ( t1 > 0 && (t2-t1)*1000.0f > 4000.0f ){
				ring.particleSystem.enableEmission = false;
			}
			// Once a released part drops below y 0, its velocity and spin are zeroed every frame,
			// so it stays near that level instead of falling on.
			if ( !dr.rigidbody.isKinematic ){
				if ( dr.transform.position.y < 0 ){
					dr.rigidbody.velocity = Vector3.zero;
					dr.rigidbody.angularVelocity = Vector3.zero;
				}
			}
			if ( !dl.rigidbody.isKinematic ){
				if ( dl.transform.position.y < 0 ){
					dl.rigidbody.velocity = Vector3.zero;
					dl.rigidbody.angularVelocity = Vector3.zero;
				}
			}
			if ( !main01center.rigidbody.isKinematic ){
				if ( main01center.transform.position.y < 0 ){
					main01center.rigidbody.velocity = Vector3.zero;
					main01center.rigidbody.angularVelocity = Vector3.zero;
				}
			}
			
			// Each hose turns 0.3° per frame until its z angle is under 10°; from 45° that takes
			// about 117 frames. Angles already under 10° are left alone.
			if ( hose1r.transform.eulerAngles.z >= 10f ){
				hose1r.transform.Rotate(Vector3.forward,-0.3f);
			}
			
			if ( hose2r.transform.eulerAngles.z >= 10f ){
				hose2r.transform.Rotate(Vector3.forward,-0.3f);
			}
			if ( hose3r.transform.eulerAngles.z >= 10f ){
				hose3r.transform.Rotate(Vector3.forward,-0.3f);
			}
			
			if ( hose2l.transform.eulerAngles.z >= 10f ){
				hose2l.transform.Rotate(Vector3.forward,-0.3f);
			}
			if ( hose3l.transform.eulerAngles.z >= 10f ){
				hose3l.transform.Rotate(Vector3.forward,-0.3f);
			}
		}
			
		// Camera height picks one of three bands: under 300 uses stationmat with the plane at
		// -100, from 300 up to 2000 uses stationmat2 at -200, and 2000 or more uses stationmat3 at
		// -400. Comparing first means the material and plane are set only when the band changes.
		if ( cameramain.transform.position.y < 300 ) {
			if ( station.renderer.sharedMaterial != stationmat ) {
				station.renderer.sharedMaterial = stationmat;
				plane.transform.position = new Vector3(0,-100,0);
			}
		}else
		if ( cameramain.transform.position.y < 2000 ) {
			if ( station.renderer.sharedMaterial != stationmat2 ) {
				station.renderer.sharedMaterial = stationmat2;
				plane.transform.position = new Vector3(0,-200,0);
			}
		}else
		{
			if ( station.renderer.sharedMaterial != stationmat3 ) {
				station.renderer.sharedMaterial = stationmat3;
				plane.transform.position = new Vector3(0,-400,0);
			}
		}
	}
	
	void OnGUI() {
		
		// The button sits at the bottom-right; after the third press mode is 3 and the button is
		// no longer drawn.
		if(mode <= 2 )
		if (GUI.Button(new Rect(Screen.width-120,Screen.height-120,100,100), gotext, "Button")) {
			// Every press restarts the 4-second ring timer.
			t1 = Time.realtimeSinceStartup;
			if( mode == 0 ){
				accel = 5f;
				ring.particleSystem.enableEmission = true;
				boostermain1.particleSystem.enableEmission = true;
				boostersub1r.particleSystem.enableEmission = true;
				boostersub1l.particleSystem.enableEmission = true;
				gotext = "Release\nSub Booster";
			}
			
			if( mode == 1 ){
				GameObject dp = GameObject.Find("drp");
				// Detaches everything under drp, then hands dr over to physics.
				dp.transform.DetachChildren();
				dr.rigidbody.isKinematic = false;
				// The right part is thrown toward negative x with 8 to 12 units, and the left part
				// mirrors it with +8 to +12. The z spread is ±2.5 and each torque component is ±5.
				// The vertical impulse equals the rocket's current vertical speed in number.
				float x = -8f - Random.value * 4f;
				float z = Random.value * 5f - 2.5f;
				dr.rigidbody.AddForce(new Vector3(x,rocket.rigidbody.velocity.y,z), ForceMode.Impulse );
				float tx = Random.value * 10 - 5f;
				float tz = Random.value * 10 - 5f;
				float ty = Random.value * 10 - 5f;
				dr.rigidbody.AddTorque(new Vector3(tx,ty,tz));
				GameObject eg = GameObject.Find("enginesubr");
				eg.transform.DetachChildren();
				boostersub1r.particleSystem.enableEmission = false;
			
				dp = GameObject.Find("dlp");
				dp.transform.DetachChildren();
				dl.rigidbody.isKinematic = false;
				x = 8f + Random.value * 4f;
				z = Random.value * 5f - 2.5f;
				dl.rigidbody.AddForce(new Vector3(x,rocket.rigidbody.velocity.y,z), ForceMode.Impulse );
				tx = Random.value * 10 - 5f;
				tz = Random.value * 10 - 5f;
				ty = Random.value * 10 - 5f;
				dl.rigidbody.AddTorque(new Vector3(tx,ty,tz));
				eg = GameObject.Find("enginesubl");
				eg.transform.DetachChildren();
				boostersub1l.particleSystem.enableEmission = false;
				gotext = "Release\nMain Booster";
			}

			if( mode == 2 ){
				GameObject dp = GameObject.Find("connectmain01");
				dp.transform.DetachChildren();
				main01center.rigidbody.isKinematic = false;
				// The main body gets only ±0.5 sideways, so it drops away close to the rocket's
				// path.
				float x = Random.value * 1f - 0.5f;
				float z = Random.value * 1f - 0.5f;
				main01center.rigidbody.AddForce(new Vector3(x,rocket.rigidbody.velocity.y,z), ForceMode.Impulse );
				float tx = Random.value * 10 - 5f;
				float tz = Random.value * 10 - 5f;
				float ty = Random.value * 10 - 5f;
				main01center.rigidbody.AddTorque(new Vector3(tx,ty,tz));
				GameObject eg = GameObject.Find("enginemain");
				eg.transform.DetachChildren();
				boostermain1.particleSystem.enableEmission = false;
				boostermain2.particleSystem.enableEmission = true;
			}
			
			// The stage advances after the stage-specific branch, so each press runs exactly one
			// branch.
			mode ++;
		}
		if (GUI.Button(new Rect(10,10,100,100), "Reset", "Button")) {
			Application.LoadLevel("main01");
		}
	}
}
