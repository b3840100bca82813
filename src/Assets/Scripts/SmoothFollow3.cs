/*
 * Follows target like a chase camera, easing position and rotation toward an offset held in
 * target's local space. camerachange steps that offset through eight positions around the target
 * in 45° steps. The offset is recomputed every frame, so it turns with the target.
 */
using UnityEngine;

public class SmoothFollow3 : MonoBehaviour {
	public Transform target;
	public float distance = 3.0f;
	public float height = 3.0f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public float rotationDamping = 10.0f;
	
	/// <summary>
	/// Start sets the mode-0 offset whatever this value holds. A non-zero starting value therefore
	/// takes effect only at the next change, which moves on to the following mode.
	/// </summary>
	public int cameramode;
	
	private Vector3 wantedPosition;
	private float posx;
	private float posy;
	private float posz;	
	
	void Start () {
		posx = 0;
		posy = height;
		posz = -distance;
	}
	
	/// <summary>
	/// Wraps from 7 back to 0. The diagonal cases use distance/2 on both axes, so they sit closer,
	/// at about 0.71·distance: with distance 3, case 1 is (1.5, 3, -1.5).
	/// </summary>
	public void camerachange(){
		cameramode ++;
		cameramode = cameramode % 8;
		Debug.Log("camerachange" + cameramode);
		switch(cameramode){
		case 0:
			posx = 0;
			posy = height;
			posz = -distance;
			break;
		case 1:
			posx = distance/2;
			posy = height;
			posz = -distance/2;
			break;
		case 2:
			posx = distance;
			posy = height;
			posz = 0;
			break;
		case 3:
			posx = distance/2;
			posy = height;
			posz = distance/2;
			break;
		case 4:
			posx = 0;
			posy = height;
			posz = distance;
			break;
		case 5:
			posx = -distance/2;
			posy = height;
			posz = distance/2;
			break;
		case 6:
			posx = -distance;
			posy = height;
			posz = 0;
			break;
		case 7:
			posx = -distance/2;
			posy = height;
			posz = -distance/2;
			break;
		default:
			break;
		}

	}
	
	void Update () {
		
		wantedPosition = target.TransformPoint(posx, posy, posz);
			
		transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
		
		if (smoothRotation) {
			Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
		else transform.LookAt (target);
	}
}
