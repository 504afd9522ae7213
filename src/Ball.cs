using UnityEngine;

/// <summary>
/// The ball: kickoffs after a goal or a half, the last player to touch it, out of play and the
/// linesman's flag.
/// </summary>
public class Ball : MonoBehaviour
{
	/// <summary>
	/// 1 in play, 0 out of play.
	/// </summary>
	public static int action;
	/// <summary>
	/// Steps until the next kickoff; goals count only while it is 0.
	/// </summary>
	public static int butcountdown;
	public static bool hidden;
	public static float volume = 1;
	public static int lastscorer;
	public static int lastPlayerTouched;
	/// <summary>
	/// Id of the player who kicks off.
	/// </summary>
	public static int holded;
	public static float bfz;
	/// <summary>
	/// The linesman flagging the ball out; it comes back in 100 steps after his flag is up.
	/// </summary>
	Player flagman;
	int nout;

	void Awake(){
		action = 1;
		butcountdown = 0;
		hidden = false;
		lastPlayerTouched = -1;
	}

	void FixedUpdate(){
		if(butcountdown>0){
			butcountdown--;
			if(butcountdown==0) kickoff();
			return;
		}
		Vector3 p = transform.position;
		if(action==1 && (Mathf.Abs(p.x)>34 || Mathf.Abs(p.z)>52.5f)){
			action = 0;
			rigidbody.velocity = new Vector3(0,0,0);
			nout = 100;
			liftflag(p);
		}
		else if(action==0 && flagman.kickphase==2 && --nout==0){
			transform.position = new Vector3(Mathf.Abs(p.x)>34 ? 33.5f*Mathf.Sign(p.x) : p.x, p.y, Mathf.Abs(p.z)>52.5f ? 52f*Mathf.Sign(p.z) : p.z);
			action = 1;
		}
	}

	void kickoff(){
		Player p = (holded<11) ? GameManager.team1Players[holded] : GameManager.team2Players[holded-11];
		rigidbody.velocity = new Vector3(0,0,0);
		transform.position = new Vector3(0,transform.position.y,0);
		p.transform.position = new Vector3(0,0,(p.teamindex==0) ? -1 : 1);
		lastPlayerTouched = holded;
		action = 1;
	}

	/// <summary>
	/// The linesman on the side where the ball left runs to its z and lifts his flag.
	/// </summary>
	void liftflag(Vector3 p){
		foreach(GameObject o in GameObject.FindGameObjectsWithTag("linesman")){
			Player l = o.GetComponent(typeof(Player)) as Player;
			if((l.orix>0) != (p.x>=0)) continue;
			flagman = l;
			l.action = 29;
			l.kickphase = 1;
			l.aimz = Mathf.Abs(p.z)>46.5f ? 46.5f*Mathf.Sign(p.z) : p.z;
			l.liftdirection = (lastPlayerTouched>=11) ? 1 : -1;
			l.roty = Mathf.Atan2(0,l.aimz-l.z);
			l.croty = Mathf.Cos(l.roty);
			l.speed = 0.15f*l.kspeed;
			l.animation.CrossFade("run");
		}
	}

	void OnTriggerEnter(Collider other){
		Player p = other.GetComponent(typeof(Player)) as Player;
		if(p!=null) lastPlayerTouched = p.number+p.teamindex*11;
	}

	public void setCelebrate(int team, int n){
		if(n<0) return;
		Player p = (team==0) ? GameManager.team1Players[n] : GameManager.team2Players[n];
		p.animation.CrossFade("celebrate");
	}
}
