/*
 * Shows the scores of the current league day, numbered as the stored ligueday value plus one. Each
 * frame OnGUI scales its layout by scl and draws the background. It lists up to ten matches from
 * GameManager and offers a NEXT button to the Rank scene, whose start advances the stored day.
 * Escape returns to Menu.
 */
using UnityEngine;

public class Results : MonoBehaviour
{
	public Texture screen;
	public Texture buttonTexture;
	int size;
	float f, w, scl, fontsize;
	public Font[] font0;
	public Font[] font1;

	void Start(){
		//
		//	   ACCORDING TO RESOLUTION
		//
		size = 1;
		float txtSizeRatio = 0.3f;
		if(Screen.width >= 600){ size=2; txtSizeRatio = 0.5f;}
		if(Screen.width >= 900){ size=3; txtSizeRatio = 0.8f;}
		if(Screen.width >= 1280){ size=4; txtSizeRatio = 1.0f;}
		if(Screen.width >= 1600){ size=5; txtSizeRatio = 1.5f;}
		f = (float)Screen.height/800;
		w = (float)Screen.width/1280;
		// Same scale rule as the table screen: the larger of height/800 and width/1280.
		scl=(f<w)?w:f;
		fontsize = 128*txtSizeRatio*0.4f;
	}

	void Update(){
		if(Input.GetKey(KeyCode.Escape)) Application.LoadLevel("Menu");
	}

	void OnGUI(){
		GUIStyle my_Style = new GUIStyle();
		my_Style.font = font0[size];
		my_Style.normal.textColor = Color.white;
		my_Style.alignment = TextAnchor.MiddleCenter;
		GUIStyle my_Style1 = new GUIStyle();
		my_Style1.font = font1[size];
		my_Style1.normal.textColor = Color.white;
		my_Style1.alignment = TextAnchor.MiddleLeft;
		GUIStyle my_Styler = new GUIStyle();
		my_Styler.font = font1[size];
		my_Styler.normal.textColor = Color.white;
		my_Styler.alignment = TextAnchor.MiddleRight;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUIStyle my_StyleB = new GUIStyle();
		my_StyleB.font = font1[size];
		my_StyleB.normal.textColor = Color.white;
		my_StyleB.alignment = TextAnchor.MiddleCenter;
		
		GUI.DrawTexture(new Rect((Screen.width-1380*scl)/2, (Screen.height-900*scl)/2, 1380*scl, 900*scl), screen, ScaleMode.ScaleToFit, true, 0);
		int ligueday = PlayerPrefs.GetInt("ligueday",0);
		GUI.Label(new Rect(Screen.width/2-400*scl, 50*scl, 800*scl, 80*scl), Menu3D.textes[Menu3D.ilang][15]+" "+(ligueday+1), my_Style);
		if(GUI.Button(new Rect(1000f*scl, 0f*scl, 250*scl, 100*scl), buttonTexture, GUI.skin.label)){
			Application.LoadLevel("Rank");
		}
		GUI.Label(new Rect(1000f*scl, 0f*scl, 250*scl, 100*scl),"NEXT",my_StyleB);
		// Slot i of the day's fixtures. A slot whose team lookup returns -1 is skipped, leaving an
		// empty row.
		for(int i=0;i<10;i++){
			int i1 = GameManager.getTeam1(ligueday,i);
			int i2 = GameManager.getTeam2(ligueday,i);

			if(i1!=-1 && i2!=-1){
				// Scores are looked up by day and team index, not by match slot.
				int sc1 = GameManager.getScore(ligueday,i1);
				int sc2 = GameManager.getScore(ligueday,i2);
				string team1 = TeamSelection.teamNames[TeamSelection.icountry][i1];
				string team2 = TeamSelection.teamNames[TeamSelection.icountry][i2];
				string s1 = team1+" "+sc1;
				string s2 = sc2+" "+team2;
				// The first team's name and score are right-aligned to end 20 units left of
				// centre, and the second's are left-aligned from 20 units right, so the two scores
				// face each other.
				GUI.Label(new Rect(Screen.width/2-420*scl, 136*scl+i*67*scl, 400*scl, 40f*scl), s1, my_Styler);
				GUI.Label(new Rect(Screen.width/2+20*scl, 136*scl+i*67*scl, 400*scl, 40f*scl), s2, my_Style1);
			}
		}
	}
}
