/*
 * Drives the object named car from on-screen buttons, using two CharacterControllers named ctrl1
 * and ctrl2 to carry it. OnGUI draws five boxes and turns presses inside them into the flags sf,
 * sb, sl, sr and su. The next Update reads the direction flags and moves the two controllers
 * forward, back, or in opposite directions to turn, and pulls both down every frame. The car is
 * then placed at the controllers' midpoint and rolled by their height difference. Start must run
 * first, since it finds every object that Update uses.
 */
using UnityEngine;

public class BtnClk6 : MonoBehaviour {
	
	private int mode;
	private int cnt1;
	
	
	public GUISkin skin;

	GUIStyle styleoff = new GUIStyle();
	GUIStyle styleon = new GUIStyle();

	
	/// <summary>
	/// Button flags are 1 while a press that began inside that button's box is held, and 0
	/// otherwise. Update reads sf, sb, sl and sr, so a press takes effect from the frame after it;
	/// su is read only in OnGUI.
	/// </summary>
	int sf;
	int sb;
	int sl;
	int sr;
	int su;
	int sd;
	
	float camSpeed = 0.5f;
	float d=0.04f;
	float t2 = 0.3f;
	float t;
	/// <summary>
	/// Distance each controller moves per frame along movedir while Forward or Back is held. There
	/// is no deltaTime factor, so speed follows the frame rate.
	/// </summary>
	float pw = 0.01f;
	float pwr = 0.06f;
	/// <summary>
	/// Vertical move applied to both controllers every frame as a constant downward pull.
	/// </summary>
	float g = -0.01f;
	
	/// <summary>
	/// Starting height shared by both controllers and the car.
	/// </summary>
	float yy0 = 12.7f;
	GameObject target;
	GameObject ctrl;
	CharacterController box1;
	CharacterController box2;
	/// <summary>
	/// Unit heading in the XZ plane; turning rotates it, and its y stays 0.
	/// </summary>
	private Vector3 movedir = Vector3.forward;
	
// Use this for initialization
	void Start () {
	
		styleoff.normal.textColor = Color.white;
		styleon.normal.textColor = Color.red;
		mode = 50;
		cnt1 = 0;
		target = GameObject.Find("car");
		// The controllers start 0.933 apart on the x axis, symmetric about the car, which sits at
		// their midpoint.
		GameObject.Find("ctrl1").transform.position = new Vector3(0.4665f, yy0, 0);
		GameObject.Find("ctrl2").transform.position = new Vector3(-0.4665f, yy0, 0);
		ctrl = GameObject.Find("ctrl");
		ctrl.transform.eulerAngles = Vector3.zero;
		target.transform.position = new Vector3(0f, yy0, 0f);
		box1 = GameObject.Find("ctrl1").GetComponent<CharacterController>();
		box2 = GameObject.Find("ctrl2").GetComponent<CharacterController>();
		
		mode++;
	}
	
	// Update is called once per frame
	void Update () {
	
		
		// On Android, the Menu, Escape or Home key ends the app before any movement is applied.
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

		if ( sf == 1 ){
			box1.Move(movedir * pw);
			box2.Move(movedir * pw);
		}
		
		if ( sb == 1 ){
			box1.Move(-movedir * pw);
			box2.Move(-movedir * pw);
		}
		
			// Applied every frame, even with no button held, so the controllers settle onto
			// whatever collider is below them.
			box1.Move(new Vector3(0, g, 0));
			box2.Move(new Vector3(0, g, 0));
		
		
		// The midpoint is taken before turning. A turn moves the two controllers by equal and
		// opposite amounts, so when neither move is blocked the midpoint does not change.
		Vector3 posc = new Vector3( (box1.transform.position.x + box2.transform.position.x)/2, (box1.transform.position.y + box2.transform.position.y)/2, (box1.transform.position.z + box2.transform.position.z)/2);
		float addangle = 0.01f;
		if(sr==1) {
			float a = -addangle;
			// Rotates movedir by a in the XZ plane. The chord between the old and new heading is
			// 2·sin(0.005) ≈ 0.01, so dd ≈ 0.005. box1 then steps back and box2 steps forward by
			// that much along the new heading, which turns the pair.
			float nx = Mathf.Cos(a) * movedir.x - Mathf.Sin(a) * movedir.z;
			float nz = Mathf.Sin(a) * movedir.x + Mathf.Cos(a) * movedir.z;
			float tx = movedir.x-nx;
			float tz = movedir.z-nz;
			float d = tx*tx+tz*tz;
			d = Mathf.Sqrt(d);
			float dd = d/2f;
			movedir = new Vector3(nx, 0,nz);
			box1.Move(-movedir*dd);
			box2.Move(movedir*dd);
			// Yaws the car by the same angle in degrees: 0.01 rad gives about 0.573°, positive
			// here because a is negative.
			target.transform.Rotate(new Vector3(0f,-a/3.1415f*180f,0f));
		}
		if(sl==1) {
			float a = addangle;
			float x = Mathf.Cos(a) * movedir.x - Mathf.Sin(a) * movedir.z;
			float z = Mathf.Sin(a) * movedir.x + Mathf.Cos(a) * movedir.z;
			float tx = movedir.x-x;
			float tz = movedir.z-z;
			float d = tx*tx+tz*tz;
			d = Mathf.Sqrt(d);
			float dd = d/2f;
			movedir = new Vector3(x, 0,z);
			box1.Move(movedir*dd);
			box2.Move(-movedir*dd);
			// Same yaw formula with a positive, so the car turns the other way by about 0.573°.
			target.transform.Rotate(new Vector3(0f,-a/3.1415f*180f,0f));
		}
		
		// The height difference between the two controllers sets the car's roll: a difference of
		// 0.1 units gives 5° about z, while the x and y angles are kept.
		float y = box1.transform.position.y - box2.transform.position.y;
		target.transform.position = posc; 
		target.transform.eulerAngles = new Vector3(target.transform.eulerAngles.x, target.transform.eulerAngles.y, y*50f);
	}
	
	public void OnGUI()
    {
		// Reloads the scene main01, which reruns Start and resets all state.
		if (GUI.Button(new Rect(10,10,100,100), "Reset", skin.button))
	     {
	         Application.LoadLevel("main01");
	     }
		
        GUI.Label(new Rect(Screen.width-120,Screen.height-120,100,100), "Congratulations!\nEnjoy moonwalk. Bye.", skin.label);
        
		int btnwidth = 60;
		int btnheight = 60;
		// Button grid anchored to the bottom-left. On an 800-pixel-high screen basey is 550, so
		// Forward spans y 610–670 and Back 670–730; Left (x 10–65) and Right (x 135–190) span both
		// rows on either side of them.
		int basey = Screen.height-btnheight*4-10;
		
		Rect rcframe1 = new Rect(10+btnwidth-5,basey+btnheight,btnwidth+10,btnheight);
		Rect rctext1  = new Rect(15+btnwidth-5, basey+btnheight+10, btnwidth+10, btnheight);
		GUI.Box(rcframe1,string.Empty, skin.box );
		// OnGUI runs once per event. Only a MouseDown inside this box sets the flag, and any
		// MouseUp, wherever it happens, clears it.
		if (Event.current.type==EventType.MouseDown){
			Debug.Log("mouse down");
			if (rcframe1.Contains(Event.current.mousePosition)){ 
				sf = 1;
				Debug.Log("mouse in");
			}
		}
		if (Event.current.type==EventType.MouseUp){
			sf = 0;
			Debug.Log("mouse up");
		}
		if(sf==0) {
			GUI.Label(rctext1,"Foward", styleoff);
		}else{
			GUI.Label(rctext1,"Foward", styleon);
		}

		Rect rcframe2 = new Rect(10+btnwidth-5,basey+btnheight*2,btnwidth+10,btnheight);
		Rect rctext2  = new Rect(15+btnwidth-5, basey+btnheight*2+10, btnwidth+10, btnheight);
		GUI.Box(rcframe2,string.Empty, skin.box );
		if (Event.current.type==EventType.MouseDown){
			Debug.Log("mouse down");
			if (rcframe2.Contains(Event.current.mousePosition)){ 
				sb = 1;
				Debug.Log("mouse in");
			}
		}
		if (Event.current.type==EventType.MouseUp){
			sb = 0;
			Debug.Log("mouse up");
		}
		if(sb==0) {
			GUI.Label(rctext2,"Back", styleoff);
		}else{
			GUI.Label(rctext2,"Back", styleon);
		}

		
		Rect rcframe3 = new Rect(10,basey+btnheight,btnwidth-5,btnheight*2);
		Rect rctext3  = new Rect(15, basey+btnheight+10, btnwidth-5, btnheight*2);
		GUI.Box(rcframe3,string.Empty, skin.box );
		if (Event.current.type==EventType.MouseDown){
			Debug.Log("mouse down");
			if (rcframe3.Contains(Event.current.mousePosition)){ 
				sl = 1;
				Debug.Log("mouse in");
			}
		}
		if (Event.current.type==EventType.MouseUp){
			sl = 0;
			Debug.Log("mouse up");
		}
		if(sl==0) {
			GUI.Label(rctext3,"Left", styleoff);
		}else{
			GUI.Label(rctext3,"Left", styleon);
		}
		
		Rect rcframe4 = new Rect(10+btnwidth*2+5,basey+btnheight,btnwidth-5,btnheight*2);
		Rect rctext4  = new Rect(15+btnwidth*2+5, basey+btnheight+10, btnwidth-5, btnheight*2);
		GUI.Box(rcframe4,string.Empty, skin.box );
		if (Event.current.type==EventType.MouseDown){
			Debug.Log("mouse down");
			if (rcframe4.Contains(Event.current.mousePosition)){ 
				sr = 1;
				Debug.Log("mouse in");
			}
		}
		if (Event.current.type==EventType.MouseUp){
			sr = 0;
			Debug.Log("mouse up");
		}
		if(sr==0) {
			GUI.Label(rctext4,"Right", styleoff);
		}else{
			GUI.Label(rctext4,"Right", styleon);
		}
		
		// Change camera sits 95 pixels above basey, over the direction pad.
		Rect rcframe5 = new Rect(10,basey+5-100,btnwidth*2,btnheight-5);
		Rect rctext5  = new Rect(15, basey+10+5-100, btnwidth*2, btnheight-5);
		GUI.Box(rcframe5,string.Empty, skin.box );
		if (Event.current.type==EventType.MouseDown){
			Debug.Log("mouse down");
			if (rcframe5.Contains(Event.current.mousePosition)){ 
				su = 1;
				Debug.Log("mouse in");
			}
		}
		// The camera change fires on release rather than on press, and only if the press began in
		// this box. The message goes to the object named Main Camera and matches the name of
		// SmoothFollow3's public camerachange method.
		if (Event.current.type==EventType.MouseUp){
			if(su==1){
				GameObject.Find("Main Camera").SendMessage("camerachange");
			}
			su = 0;
		}
		if(su==0) {
			GUI.Label(rctext5,"Change camera", styleoff);
		}else{
			GUI.Label(rctext5,"Change camera", styleon);
		}
		
		if (GUI.Button(new Rect(10,10,100,100), "Reset", skin.button))
	     {
	         Application.LoadLevel("main01");
	     }
	}
}
