/*
 * Shows the league table. On start it reads each team's points and average from GameManager and
 * packs them into fixed-width sort keys. It sorts the keys and reverses them so the highest comes
 * first, then advances the stored league day. OnGUI redraws the table every frame in two columns.
 * A NEXT button and the Escape key both lead back to the Menu scene.
 */
using UnityEngine;
using System;

public class Rank : MonoBehaviour
{
	public Texture buttonTexture;
	public Texture screen;
	/// <summary>
	/// Index into font0 and font1, from 1 to 5 by screen width, so both arrays must hold an entry
	/// at that index.
	/// </summary>
	int size;
	float f, w, scl, fontsize;
	public Font[] font0;
	public Font[] font1;
	string[] tosort;
	string[] tosort1;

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
		// Takes the larger of the two ratios against 1280x800, so a 1920x1080 screen gives f=1.35,
		// w=1.5 and scl=1.5.
		scl=(f<w)?w:f;
		fontsize = 128*txtSizeRatio*0.4f;
		tosort = new string[TeamSelection.nteams];
		tosort1 = new string[TeamSelection.nteams];
		for(int i=0; i<TeamSelection.nteams; i++){
			// The key is two digits of points, two of average (negatives become 0) and two of team
			// index. Points 7, average 3 and team 12 give "070312", so string order follows
			// points, then average, then index.
			string s = ""+GameManager.getRank(i);
			if(GameManager.getRank(i)<10) s = "0"+s;
			int a = GameManager.getAverage(i);
			if(a<0) a=0;
			if(a<10) s = s+"0"+a;
			else s = s+a;
			string s2 = ""+i;
			if(i<10) s2="0"+s2;
			tosort[i] = s+s2;
		}
		int ligueday = PlayerPrefs.GetInt("ligueday",0);
		ligueday++;
		// After the last day the ranks and averages of 20 teams are cleared and the day is set to
		// -1, so the next increment starts at 0. The keys built above still show the final
		// standings.
		if(ligueday>=TeamSelection.nteams){
			ligueday=-1;
			for(int i=0; i<20; i++){
				GameManager.setRank(i,0);
				GameManager.setAverage(i,0);
			}
		}
		PlayerPrefs.SetInt("ligueday",ligueday);
		// Ascending sort; the loop below copies it in reverse so tosort1 runs from highest to
		// lowest key.
		System.Array.Sort(tosort, StringComparer.InvariantCulture);
		int icpt=0;
		for(int i=TeamSelection.nteams-1; i>=0; i--){
			tosort1[icpt] = tosort[i];
			icpt++;
		}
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
		if(GUI.Button(new Rect(1000f*scl, 0f*scl, 250*scl, 100*scl), buttonTexture, GUI.skin.label)){
			Application.LoadLevel("Menu");
		}
		GUI.Label(new Rect(1000f*scl, 0f*scl, 250*scl, 100*scl),"NEXT",my_StyleB);

		int ligueday = PlayerPrefs.GetInt("ligueday",0);
		GUI.Label(new Rect(Screen.width/2-400*scl, 50*scl, 800*scl, 80*scl), Menu3D.textes[Menu3D.ilang][16], my_Style);
		for(int j=0;j<2;j++){
			for(int i=0;i<TeamSelection.nteams/2;i++){
				// The left column holds positions 1 to nteams/2 and the right column the next
				// nteams/2.
				string s = tosort1[i+j*(TeamSelection.nteams/2)];
				string s1 = s.Substring(0,2);
				string s2 = s.Substring(2,2);
				// The team index is read back from the last two key characters. The average is
				// fetched again unclamped, so negatives keep their sign and positives get a '+'.
				int n = int.Parse(s.Substring(4,2));
				int average = GameManager.getAverage(n);
				if(average>0) s2 = "+"+average;
				else s2 = ""+average;
				string s4 = TeamSelection.teamNames[TeamSelection.icountry][n];

				GUI.Label(new Rect((Screen.width/2)*j+ 40f*scl, 136*scl+i*67*scl, 400*scl, 40f*scl), ""+(i+1+j*(TeamSelection.nteams/2)), my_Style1);

				GUI.Label(new Rect((Screen.width/2)*j+ 70f*scl, 136*scl+i*67*scl, 400*scl, 40f*scl), s4, my_Style1);
				GUI.Label(new Rect((Screen.width/2)*j+ 400*scl, 136*scl+i*67*scl, 400*scl, 40f*scl), s1+" Pts", my_Style1);
				GUI.Label(new Rect((Screen.width/2)*j+ 500*scl, 136*scl+i*67*scl, 400*scl, 40f*scl), s2, my_Style1);
			}
		}
	}
}
