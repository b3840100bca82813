/*
 * Drives a car through its WheelColliders from the Vertical and Horizontal input axes, giving more
 * motor torque at low speed.
 */
using UnityEngine;

public class PlayCar : MonoBehaviour {
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider BackLeftWheel;
	public float[] GearRatio;
	public int CurrentGear;
	private float EngineRPM;
	public float EngineTorque = 600f;
	public float MaxEngineRPM = 3000f;
	public float MinEngineRPM = 1000f;
	
	void Start(){
		// Sets gravity for the whole scene, not only this car, to 1 unit/s² downward, and lowers
		// the car's centre of mass by 1.5 units.
		Physics.gravity = new Vector3(0f,-1,0f);
		rigidbody.centerOfMass = new Vector3(rigidbody.centerOfMass.x, rigidbody.centerOfMass.y-1.5f, rigidbody.centerOfMass.z);
	}
	
	void Update (){
		
		
		Debug.Log(rigidbody.velocity);
		
		// The torque factor grows as speed falls. The checks run in order, so the lowest matching
		// band wins: 6 gives 10, 4 gives 20, 2 gives 100, and 0.5 gives 500.
		float f = 10;
		if(rigidbody.velocity.magnitude < 5){
			f = 20;
		}
		if(rigidbody.velocity.magnitude < 3){
			f = 100f;
		}
		if ( rigidbody.velocity.magnitude < 1 ){
			f = 500f;
		}
		FrontLeftWheel.motorTorque = f*Input.GetAxis("Vertical");
		FrontRightWheel.motorTorque = f*Input.GetAxis("Vertical");
		FrontLeftWheel.steerAngle = 10*Input.GetAxis("Horizontal");
		FrontRightWheel.steerAngle = 10*Input.GetAxis("Horizontal");
		// The back left wheel steers opposite to the front wheels, at most 10° either way.
		BackLeftWheel.steerAngle = -10*Input.GetAxis("Horizontal");
	}
}
