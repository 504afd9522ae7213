/*
 * Follows the target from a fixed tilted angle, offset by (-33, 12, 0) scaled by mult. Each frame
 * mult rises in some Ball.action states or when the target is fast or has no rigidbody, and falls
 * when it is slow. The position is then smoothed toward the target and clamped to fixed x and z
 * bounds.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	public Transform target ;		
	
  	public float smoothTime = 0.025f ;
	public float mult =8f;
	private float diffy = 12f ;
 	
	private Transform thisTransform ;
	private Vector3 velocity ;
    private float tvel =0;
    private float diffx=0;
    private float diffz=0;

	void Awake(){
		thisTransform = transform ;
		diffx=33f;
		diffz=0f;
 		thisTransform.eulerAngles = new Vector3(40f, 90f,0f);
		float newx= diffx * mult;
		float newy = diffy * mult;
		float newz = diffz * mult;
		// With mult 8 this gives (-264, 96, 0); Update then lowers mult by 0.1 each frame while
		// the target moves slower than 10.
		thisTransform.position = new Vector3 (-newx, newy, -newz);
	}

	void Update () {
		if(Ball.action==9 || Ball.action==12) {
 		     // Adds 0.12 only while below 1.8, so it can end above it, e.g. 1.79 becomes 1.91; the
 		     // checks below may also change mult in the same frame.
 		     mult+= 0.12f * ( mult<1.8f ? 1 : 0);
		}
		if(target.rigidbody==null || target.rigidbody.velocity.magnitude>16)  {
 		    mult+= 0.1f * ( mult<1.6f ? 1 : 0);
		} 
		if(target.rigidbody!=null)  {
		  Vector3 vel1= target.rigidbody.velocity;
 		  if(vel1.magnitude< 10 ) {
 		    mult-= 0.1f * ( mult>1f ? 1 : 0);
		  } 
		} 

		float newx= diffx * mult;
		float newy = diffy * mult;
		float newz = diffz * mult;

		// During action 9 a positive target x is scaled by 0.4, e.g. 20 becomes 8, in both this
		// gap and the goal below.
		float diffxb=target.position.x  * (Ball.action==9 && target.position.x>0 ? 0.4f : 1f) - thisTransform.position.x ; 
		float diffzb=target.position.z - thisTransform.position.z ; 
        
		float posx= Mathf.SmoothDamp(thisTransform.position.x,target.position.x *
                        (Ball.action==9 && target.position.x>0 ? 0.4f : 1f) - newx + diffxb,ref velocity.x,smoothTime);
		// Keeps x within -44 to 44 and, further down, z within -63.5 to 63.5, after smoothing.
		if(posx <-44) posx =-44;
		if(posx > 44) posx=44;
		float posy= Mathf.SmoothDamp(thisTransform.position.y,newy ,ref velocity.y,smoothTime);
		float posz= Mathf.SmoothDamp(thisTransform.position.z,target.position.z + diffzb - newz,ref velocity.z,smoothTime);
       
		if(posz < -63.5f) posz =-63.5f;
		if(posz > 63.5f) posz=63.5f;
		
		
        thisTransform.position = new Vector3(posx, posy,posz);

	}
	
}
