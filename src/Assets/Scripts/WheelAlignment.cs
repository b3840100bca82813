/*
 * Places and spins a visible wheel model to match its WheelCollider, and spawns SlipPrefab at the
 * contact point when sideways slip is high.
 */
using UnityEngine;

public class WheelAlignment : MonoBehaviour {
    public WheelCollider   CorrespondingCollider;
    public GameObject      SlipPrefab;
    
    
    private float          RotationValue;
    
    void Update(){
        
        RaycastHit hit;
        Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint( CorrespondingCollider.center );
        // Casts down the collider's axis over the suspension distance plus the radius. On a hit,
        // the wheel centre sits one radius above the contact point; otherwise it sits at full
        // suspension extension.
        if ( Physics.Raycast( ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius ) ){
            transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
        }
        
        
        else {
            transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
        }
        

        // Yaw is 90° plus the steer angle, and z carries the accumulated spin.
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( 0f, 90f + CorrespondingCollider.steerAngle, RotationValue );
        
        // rpm × 360° / 60 s gives 6° per second for each rpm, so 100 rpm is 600° per second.
        RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
        //GetGeundHit함수는 타이어 아래에 있는 Collider과 ContactPoint에 대한 정보를 WheelHit Data 구조체를 반도록 한다.
        //마찰력에 대한 정보를 Slip에 담는다. 
        WheelHit GroundHit;
        CorrespondingCollider.GetGroundHit( out GroundHit );
        
        //마찰력의 절대값이 2보다 크면 Slip효과를 주도록한다. 
        if ( Mathf.Abs(GroundHit.sidewaysSlip) > 2f && SlipPrefab ){
            Instantiate(SlipPrefab,GroundHit.point, Quaternion.identity);
        }
        
    }

}
