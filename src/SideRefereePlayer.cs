/*
 * Drives a touchline referee built on Player. Each physics step, move() keeps it on the ground and
 * acts on the match phase. In phase 10 it shadows the ball along z, in phase 1 it walks back to
 * its post, and in phase 2 it leaves the field. FixedUpdate then turns the resulting roty heading
 * into its yaw.
 */
using UnityEngine;

public class SideRefereePlayer : Player
{
	void FixedUpdate(){
		move();
		transform.eulerAngles = new Vector3(0,roty*Mathf.Rad2Deg,0);
	}

	void move(){
		if(action==0 || action==-2){
			animation.CrossFade("still");
			speed = 0;
		}
		x1=x;
		z1=z;
		// x1 and z1 keep the previous position so replace() can tell whether the last move was
		// blocked.
		x=player.position.x;
		y=0;
		z=player.position.z;
		player.position = new Vector3(x,y,z);
		switch(phase){
		case 10:
			if(action==0 || action==1){
				// Repositions when the ball is over 7.5 away along z, over 4.5 once the naction
				// countdown has run out, or at random about once in 100 steps.
				if(Mathf.Abs(z-ball.position.z)>7.5f
				   || ( naction<=0 && Mathf.Abs(z-ball.position.z)>4.5f ) || Random.Range(0,100)==0){
					float fz=(Ball.action==10)?Ball.bfz:ball.position.z;
					// Aims 4 units on the referee's own side of the ball, with up to 1 unit of
					// jitter. At z=10 with the ball at 20, aimz lands between 15 and 17. Targets
					// beyond 50.5 are pulled back to ±46.5.
					aimz = fz+((z>fz)?4:-4)+Random.Range(-1.0f,1.0f);
					if(Mathf.Abs(aimz)>50.5f) aimz = (aimz>50.5f)?46.5f:-46.5f;
					aimroty=Mathf.Atan2(0,aimz-z);
					setDRotY();
					naction=150;
					animation.CrossFade("run");
					action = 1;
					speed = Random.Range(0.13f,0.18f)*kspeed;
					animation["run"].speed = 3.7f*speed;
				}
				else{
					naction--;
					if(naction%25==0 && action==0 && action!=27){
						roty=Mathf.Atan2(0,ball.position.z-z);
					}
				}
			}
			if(action==1) run();
			else if(action==29) liftflag();
			break;
		case 1:
			replace();
			break;
		case 2:
			exit();
			if(action==-2) player.position = new Vector3(-100,-100,-100);
			break;
		}
	}

	protected void replace(){
		if(droty!=0) setRotY();
		if(nsame<=0){
			roty=Mathf.Atan2(aimx-x,aimz-z);
			croty=Mathf.Cos(roty);
			sroty=Mathf.Sin(roty);
		}
		float xx=sroty*speed;
		float zz=croty*speed;
		controller.Move(new Vector3(xx,0,zz));
		if(nsame>0){
			nsame--;
			if(nsame==0) roty=Mathf.Atan2(aimx-x,aimz-z);
			croty=Mathf.Cos(roty);
			sroty=Mathf.Sin(roty);
		}
		else if(Mathf.Abs(x1-player.position.x)+Mathf.Abs(z1-player.position.z)<speed*0.6f
		        && nsame<=0){
			roty=roty+((Random.Range(0f,1f)>0.5f)?1:-1)*Mathf.PI/2f*1.5f;
			if(roty>Mathf.PI) roty-=Mathf.PI*2;

			croty=Mathf.Cos(roty);
			sroty=Mathf.Sin(roty);
			droty=0;
			x1=0;
			z1=0;
			nsame = 25+(Mathf.Abs(z)>limitz?25:0);
		}
		// Back within 0.5 of its post on x it stops and faces the ball; between 0.5 and 3 away it
		// slows to a random walking speed.
		if(Mathf.Abs(orix-x)<0.5f){
			action = 0;
			xx = ball.position.x-x;
			zz = ball.position.z-z;
			roty=Mathf.Atan2(xx,zz);
		}
		float ff=Mathf.Abs(orix-x);
		if(ff<3f && ff>0.5f){
			animation.CrossFade("walk");
			speed = Random.Range(0.03f,0.08f)*kspeed;
			animation["walk"].speed = 15*speed;
		}
	}

	protected void run(){
		if(droty!=0) setRotY();
		// The x step is the whole offset back to orix, so each move pulls it onto its line while z
		// advances by croty*speed.
		controller.Move(new Vector3(orix-x,0,croty*speed));

		float ff=Mathf.Abs(aimz-z);
		if(ff<1f){
			roty=Mathf.Atan2(ball.position.x-x,ball.position.z-z);
			croty=Mathf.Cos(roty);
			sroty=Mathf.Sin(roty);
			action=0;
			speed = 0;
		}
		else if(ff<3f){
			animation.CrossFade("walk");
			speed = Random.Range(0.03f,0.08f)*kspeed;
			animation["walk"].speed = 15*speed;
		}
	}

	protected void liftflag(){
		if(Ball.action==1) action = 0;
		else{
			// Kick phase 1 walks to aimz. On arrival it raises the flag toward
			// limitz*liftdirection, then phase 2 holds it for 350 steps before going idle.
			if(kickphase==1){
				controller.Move(new Vector3(orix-x,0,croty*speed));
				
				float ff=Mathf.Abs(aimz-z);
				if(ff<1f){
					animation.CrossFade("liftflag");
					naction = 350;
					kickphase=2;
					roty=Mathf.Atan2(0,limitz*liftdirection);
				}
				else if(ff<3f && ff>1f){
					animation.CrossFade("walk");
					speed = Random.Range(0.03f,0.08f)*kspeed;
					animation["walk"].speed = 15*speed;
				}
			}
		}
		if(kickphase==2){
			naction--;
			if(naction<=0) action = 0;
		}
	}
}
