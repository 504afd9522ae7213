/*
 * Scores a goal when the object tagged ball enters this trigger. It credits a team from the ball's
 * z side and GameManager.teamcontrolled, updates the shared static Ball and GameManager fields,
 * starts a celebration through the ball's component, and gives the ball to the conceding team's
 * player at index 1.
 */
using UnityEngine;

public class CageGoalScipt : MonoBehaviour {
	public Ball ballScript;
	public AudioClip butClip;

	void Start () {
		// Takes the first object tagged ball, so one must exist when the scene starts.
		ballScript = (Ball)GameObject.FindGameObjectsWithTag ("ball") [0].GetComponent (typeof(Ball));
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "ball") {
			// Butcountdown is set to 250 below, so any further entry returns here until it is back
			// at zero.
			if (Ball.butcountdown>0 || Ball.action!=1 || Ball.hidden)
			   return;

			if(PlayerPrefs.GetInt("sound",1)==1)
		  	  AudioSource.PlayClipAtPoint(butClip, transform.position, Ball.volume);
			
			Ball.butcountdown=250;
			// Which team scores at z > 0 flips with teamcontrolled: with 0 team1 scores here, with
			// 1 team1 scores only at z <= 0.
			if(other.gameObject.transform.position.z > 0 ){
			   if( GameManager.teamcontrolled ==0 ){
				  GameManager.team1Score ++;
				  Ball.lastscorer=0;
				  ballScript.setCelebrate(0,(Ball.lastPlayerTouched >0 && Ball.lastPlayerTouched<=10 ? Ball.lastPlayerTouched : -1) );
				  Ball.holded = GameManager.team2Players[1].number + GameManager.team2Players[1].teamindex * 11;
               }else{
				  GameManager.team2Score ++;
				  Ball.lastscorer=1;
				  // Touchers 12 to 21 map to 1 to 10, e.g. 15 gives 4; any other value passes -1.
				  ballScript.setCelebrate(1,(Ball.lastPlayerTouched >11 && Ball.lastPlayerTouched<=21 ? Ball.lastPlayerTouched-11 : -1) );
				  Ball.holded = GameManager.team1Players[1].number + GameManager.team1Players[1].teamindex * 11;
               }
			}else{
               if( GameManager.teamcontrolled ==1 ){
				  GameManager.team1Score ++;
				  Ball.lastscorer=0;
				  ballScript.setCelebrate(0,(Ball.lastPlayerTouched >0 && Ball.lastPlayerTouched<=10 ? Ball.lastPlayerTouched : -1) );
				  Ball.holded = GameManager.team2Players[1].number + GameManager.team2Players[1].teamindex * 11;
               }else{
				  GameManager.team2Score ++;
				  Ball.lastscorer=1;
				  ballScript.setCelebrate(1,(Ball.lastPlayerTouched >11 && Ball.lastPlayerTouched<=21 ? Ball.lastPlayerTouched-11 : -1) );
				  Ball.holded = GameManager.team1Players[1].number + GameManager.team1Players[1].teamindex * 11;
               }
			}
		}
	}
}
