/*
 * Shows five image buttons laid out as corners plus centre, scaled to the screen. A click stores
 * the chosen index and a team count in static TeamSelection fields, then loads the
 * SelectPlayerTeam scene, which can read them.
 */
using UnityEngine;

public class ChampSelection : MonoBehaviour {

   public Texture[] titles;

   private int size;
   private float f,w,scl;

	void Start () {
		size=1;
		float maxSize=0.3f;
		if(Screen.width>=600) { size=2; maxSize=0.5f; }
		if(Screen.width>=900) { size=3; maxSize=0.8f; }
		if(Screen.width>=1280) { size=4; maxSize=1f; }
		if(Screen.width>=1600) { size=5; maxSize=1.5f; }
        f=Screen.height/800f; w=Screen.width/1280f;
        // scl is the smaller ratio against a 1280x800 layout, e.g. 1920x1080 gives f 1.35 and w
        // 1.5, so 1.35.
        scl = f < w ? f : w;
    }

	void OnGUI () { 
		// At 1280x800 scl is 1, so this button spans x 70 to 520 and y 80 to 320; titles needs at
		// least five entries.
		if (GUI.Button(new Rect(Screen.width/4-250*scl,Screen.height/4-120*scl,450*scl,240*scl), titles[0] , GUI.skin.label)){
            TeamSelection.icountry = 0;
            TeamSelection.nteams = 20;
            Application.LoadLevel("SelectPlayerTeam");
        }
 		if (GUI.Button(new Rect(Screen.width/4*3-250*scl,Screen.height/4-120*scl,450*scl,240*scl), titles[1] , GUI.skin.label)){
            TeamSelection.icountry = 1;
            TeamSelection.nteams = 20;
            Application.LoadLevel("SelectPlayerTeam");
        }
    	if (GUI.Button(new Rect(Screen.width/2-250*scl,Screen.height/2-120*scl,450*scl,240*scl), titles[2] , GUI.skin.label)){
            TeamSelection.icountry = 2;
            // Index 2 is the only choice with 18 teams; the other four set 20.
            TeamSelection.nteams = 18;
            Application.LoadLevel("SelectPlayerTeam");
        }
     	if (GUI.Button(new Rect(Screen.width/4-250*scl,Screen.height/4*3-120*scl,450*scl,240*scl), titles[3] , GUI.skin.label)){
            TeamSelection.icountry = 3;
            TeamSelection.nteams = 20;
            Application.LoadLevel("SelectPlayerTeam");
        }
    	if (GUI.Button(new Rect(Screen.width/4*3-250*scl,Screen.height/4*3-120*scl,450*scl,240*scl), titles[4] , GUI.skin.label)){
            TeamSelection.icountry = 4;
            TeamSelection.nteams = 20;
            Application.LoadLevel("SelectPlayerTeam");
        }
}


}
