using UnityEngine;

//This script defines a basic 3RDPerson Camera template. You can customize it or replace it entirely.

[AddComponentMenu("Camera/3RDPerson Camera")]
public class PlayerCamera : MonoBehaviour {

    public Transform target;
    public float distance = 15.0f;
    public float height = 5.0f;
    public float heightDamping = 3.0f;
    public float rotationDamping = 3.0f;
	
	
	void  Start  (){
		
	}
    void Update()
	{
    // Without a target the camera stays where it is.
    if(target)
    {
        //Calculate the current rotation angles
        float wantedRotationAngle  = target.eulerAngles.y; 
        float wantedHeight = target.position.y + height;
		
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
		
        //Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
        //Damp the height
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
        //Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		//Set the position of the camera on the x-z plane to:
        //distance meters behind the target  
        Vector3 pos = target.position; 
        // With angle 0 and distance 15, a target at the origin puts the camera at z = -15.
        pos -= currentRotation * Vector3.forward * distance;
        
		//Set the height of the camera 
        pos.y = currentHeight; 
		
        //Apply the calculated position to the transform
		transform.position = pos;
        
        //Always look at the target
        transform.LookAt (target);
		
		}
	}
	
	
}
