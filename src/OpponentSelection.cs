/*
 * Shows the team-picking screen. Start sets the UI language, sizes text to the screen, spawns one
 * shirt model per team in a five-column grid and builds a white and a red label style. OnGUI then
 * projects each shirt into screen space to draw its name, strength and an invisible click area. A
 * click stores the team in the static opponentTeam, which Opponent reads later, and loads the
 * Strategy scene.
 */
using UnityEngine;

public class OpponentSelection : MonoBehaviour {
	public GameObject shirt;
	public GameObject[] shirts;
	public static int nteams = 32, competion = 1;

	private int nsentences = 5;
	public Texture font1;
	public Texture emptyTexture;
	/// <summary>
	/// Starts at 1 and stays there in debug mode, since Start only overwrites it when Menu3D.debug
	/// is false.
	/// </summary>
	public static int ilang = 1;
	private int size;
	public Font[] font0;
	private GUIStyle style1, style2;
	private float scl, fontsize;
	
	public static int nlang = 6;
	private string [][] textes;
    public static int opponentTeam;
    public AudioClip buttonClip;


	void Start() {
		if (Menu3D.debug == false) {
			switch (Application.systemLanguage) {
			case SystemLanguage.English:
				ilang = 0;
				break;
			case SystemLanguage.French:
				ilang = 1;
				break;
			case SystemLanguage.Spanish:
				ilang = 2;
				break;
			case SystemLanguage.German:
				ilang = 3;
				break;
			case SystemLanguage.Italian:
				ilang = 4;
				break;
			default:
				ilang = 0;
				break;

			}
		}


		textes = new string[nlang][];
		for (int j = 0; j < nlang; j++) {
			textes[j] = new string[nsentences];
		}
		textes [0] [0] = "choose your opponent";
		textes [0] [1] = "strength";
		
		textes [1] [0] = "choisissez votre adversaire";
		textes [1] [1] = "force";
		
		textes [2] [0] = "celige tu oponente";
		textes [2] [1] = "fuerza";
		
		textes [3] [0] = "Wähle dein Gegner";
		textes [3] [1] = "Stärke";

		textes [4] [0] = "scegli il tuo sfidante";
		textes [4] [1] = "forza";

		textes [5] [0] = "choisissez votre pays";
		textes [5] [1] = "forca";

		
		size = 1;
        // Same width buckets as the opponent screen, except that the smallest screens start from
        // scs 0.2.
        float scs = 0.2f;
		if (Screen.width>=600) {
			size = 2;
			scs = 0.5f;
		}

		if (Screen.width>=900) {
			size = 3;
			scs = 0.8f;
		}
		
		if (Screen.width>=1280) {
			size = 4;
			scs=1.0f;
		}
		
		if (Screen.width>=1600) {
			size = 5;
			scs = 1.5f;
		}


		float f = (float)Screen.height / 800;
		float w = (float)Screen.width / 1280;
		scl = f<w?f:w; 

		fontsize = 128 * scs * 0.4f;


		
		// The 20 slots form five columns by four rows, indexed j*5+i row by row; slots at or
		// beyond TeamSelection.nteams stay null, and OnGUI only reads slots below that count.
		shirts = new GameObject[20];
		for (int i = 0; i<5; i++) {
			for (int j = 0; j<4; j++) {
				if (j*5+i<TeamSelection.nteams) {
					// Columns are 7.35 units apart starting at x 0.5, and rows step down 4 units
					// from y 12.
					GameObject sh = Instantiate(shirt, new Vector3(0.5f+i*7.35f, 12f-j*4f,0f), shirt.transform.rotation) as GameObject;
					
					MeshRenderer rend = sh.GetComponent("MeshRenderer") as MeshRenderer;
					rend.materials[0].mainTexture = TeamSelection.teamJerseys[j*5+i];
					shirts[j*5+i] = sh;
				}

				
			}
		}

		style1 = new GUIStyle();
		style1.font=font0[size-1];
		style1.normal.textColor = Color.white;
		style1.alignment = TextAnchor.MiddleCenter;
		
		style2 = new GUIStyle();
		style2.font=font0[size-1];
		style2.normal.textColor = Color.red;
		style2.alignment = TextAnchor.MiddleCenter;
		
		
	}

    void Update() {
        if (Input.GetKey(KeyCode.Escape))
        {
            if (PlayerPrefs.GetInt("sound", 1) == 1) AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
            Application.LoadLevel("Menu");
        }
            
     }
	void OnGUI() {

        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		for (int i=0; i<TeamSelection.nteams; i++) {
			
			ShowObjectNameInGUIForObject(shirts[i],i);
		}
		// Scale 15/length makes the title span 15 glyph widths in every language.
		write (textes [ilang] [0], (640+50)*scl- textes[ilang] [0].Length*fontsize*(15.0f/textes[ilang] [0].Length)/2, 75*scl, 15.0f/textes[ilang] [0].Length);
		
	}
	
	void ShowObjectNameInGUIForObject(GameObject targetObject, int i) {

		// WorldToScreenPoint measures y from the bottom and GUI from the top, hence the flip; x
		// shifts left by half the 40*size label width to centre it.
		Vector2 targetObjPos = Camera.main.WorldToScreenPoint(targetObject.transform.position);
		targetObjPos.y = Screen.height - targetObjPos.y;
		targetObjPos.x -= 40*size*0.5f ;
		
		
		int str1 = TeamSelection.strength2014 [i];
		// Both labels sit at fixed fractions of screen height around the shirt, plus height/120
		// per grid row (i/5 is integer division). At height 800 the name lands about 13 pixels
		// above the projected point and the strength about 3 below, before the row term.
		GUI.Label(new Rect(targetObjPos.x, targetObjPos.y + Screen.height / 60f - Screen.height / 30f + Screen.height / 120f * Mathf.Floor(i / 5), 40 * size, 15 * size), TeamSelection.teamNames[TeamSelection.icountry][i], style1);
		GUI.Label(new Rect(targetObjPos.x, targetObjPos.y + Screen.height / 60f - Screen.height / 80f + Screen.height / 120f * Mathf.Floor(i / 5), 40 * size, 15 * size), textes[ilang][1] + " " + str1 + "%", style2);

		// Invisible hit area: emptyTexture drawn with label style, offset right by width/40 and up
		// by height/11.
		if (GUI.Button (new Rect(targetObjPos.x+Screen.width / 40f, targetObjPos.y-Screen.height / 11f, 100*scl, 120*scl), emptyTexture, GUI.skin.label)) {

            if (PlayerPrefs.GetInt("sound", 1) == 1) AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
			opponentTeam = i;
			Application.LoadLevel("Strategy");
			
		}



	}
	
	/// <summary>
	/// Same atlas lookup as the opponent screen's write, but it always draws with font1.
	/// </summary>
	void write(string s, float x, float y, float scale) {

        float i = 0, j = 0;
        char[] code = s.ToCharArray();
        for (int k = 0; k < code.Length; k++)
        {
            int n = 0;
            char c = code[k];
            if (c == ' ') continue;
            if (c >= 'a' && c <= 'z') n = c - 'a';
            if (c >= '0' && c <= ':') n = c - 18;
            if (c == '%') n = 27;
            j = Mathf.Floor(n / 6);
            i = n - j * 6;
            

            GUI.DrawTextureWithTexCoords(new Rect((Screen.width - 1380 * scl) / 2 + x + k * fontsize * scale, (Screen.height-900*scl)/2 + y, fontsize * scale, fontsize * scale), font1, new Rect(i * 128 / 1024, (1024 - 128 - j * 128) / 1024, 0.125f, 0.125f));
         }
	}
	
	
}
