using UnityEngine;

/// <summary>
/// A footballer, and the base of the linesmen. A player's id is number + teamindex * 11.
/// </summary>
public class Player : MonoBehaviour
{
	/// <summary>
	/// The match phase, the same for everyone: 10 in play, 1 back to places, 2 leaving the field.
	/// </summary>
	public static int phase = 10;
	public int number;
	public int teamindex;
	public int action;
	public int naction;
	public int nsame;
	public int kickphase;
	public float speed;
	public float kspeed;
	public float x, y, z, x1, z1;
	public float aimx, aimz, aimroty;
	public float roty, droty, croty, sroty;
	public float limitz;
	public float orix;
	public float liftdirection;
	public Transform player;
	public Transform ball;
	public CharacterController controller;

	void Start(){
		player = transform;
		controller = GetComponent("CharacterController") as CharacterController;
		ball = GameObject.FindGameObjectsWithTag("ball")[0].transform;
		x = player.position.x;
		z = player.position.z;
		orix = aimx = x;
		aimz = z;
		kspeed = 1;
		limitz = 52.5f;
		croty = 1;
	}

	void FixedUpdate(){
		if(phase==2) exit();
	}

	/// <summary>
	/// Spreads the shortest turn from roty to aimroty over 10 steps.
	/// </summary>
	protected void setDRotY(){
		float d = turn();
		droty = d/10f;
		if(Mathf.Abs(d)<0.01f){
			roty = aimroty;
			droty = 0;
		}
		croty=Mathf.Cos(roty);
		sroty=Mathf.Sin(roty);
	}

	protected void setRotY(){
		if(Mathf.Abs(turn())<=Mathf.Abs(droty)){
			roty = aimroty;
			droty = 0;
		}
		else roty+=droty;
		croty=Mathf.Cos(roty);
		sroty=Mathf.Sin(roty);
	}

	/// <summary>
	/// The shortest turn from roty to aimroty, within -PI..PI.
	/// </summary>
	float turn(){
		float d = aimroty-roty;
		while(d>Mathf.PI) d-=Mathf.PI*2;
		while(d<-Mathf.PI) d+=Mathf.PI*2;
		return d;
	}

	/// <summary>
	/// Walks to the tunnel at (-45, 0, 0); action -2 on arrival.
	/// </summary>
	protected void exit(){
		if(action==-2) return;
		x=player.position.x;
		z=player.position.z;
		roty=Mathf.Atan2(-45-x,-z);
		croty=Mathf.Cos(roty);
		sroty=Mathf.Sin(roty);
		speed=0.1f*kspeed;
		animation.CrossFade("walk");
		if(Mathf.Abs(-45-x)+Mathf.Abs(z)<speed*2){
			action=-2;
			animation.CrossFade("still");
			return;
		}
		controller.Move(new Vector3(sroty*speed,0,croty*speed));
		transform.eulerAngles = new Vector3(0,roty*Mathf.Rad2Deg,0);
	}
}
