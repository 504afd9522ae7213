/*
 * Spins the object half a degree per physics step about its vertical axis, tilted 10 degrees.
 */
using UnityEngine;

public class ShirtScript : MonoBehaviour
{
	float yrot;

	void Start(){
	}

	void FixedUpdate(){
		yrot+=0.5f;
		if(yrot>360f) yrot-=360f;
		transform.eulerAngles = new Vector3(10,yrot,0);
	}
}
