/*
 * Builds the pre-match screen that presents the opponent. Awake picks the opponent team (from the
 * stored cup fixtures in world-cup mode), the UI language, the jersey, the team name and a random
 * strategy, then dresses the 3D player model. Start sizes the text to the screen. FixedUpdate
 * spins the model, and OnGUI draws the backdrop, bitmap-font texts and a play button. Static
 * fields such as ilang, force, team and strategy are set here, and OnGUI depends on Awake having
 * filled textes and team first.
 */
using UnityEngine;

public class Opponent : MonoBehaviour {
    public static int reg;
    private string[][] textes;
    public static int ilang;
    /// <summary>
    /// Row length of each language's text table; only indices 0 to 14 are filled, so the remaining
    /// entries stay null.
    /// </summary>
    private int nsentences = 20;
    /// <summary>
    /// Screen-width bucket from 1 to 5 set in Start; OnGUI indexes font0 with size-1, so font0
    /// needs five entries.
    /// </summary>
    private int size;
    private float yrot = 120f;
    /// <summary>
    /// w and f compare screen width and height with a 1280x800 layout; scl takes the smaller so the
    /// layout fits both ways.
    /// </summary>
    private float w, f, scl;
    public Font[] font0;
    public GameObject player;
    public Texture jersey1;
    public Texture screen;
    public Texture title2104;
    public Texture title;
    public Texture[] titles;
    public Texture hair1, hair2, hair3, body1, body2, body3;
    public Camera objCamera;
    public Texture font1, font2, font3;
    /// <summary>
    /// Glyph edge in pixels, 128 * scs * 0.4; for example scs 0.8 gives 40.96.
    /// </summary>
    public static float fontsize;
    public Texture buttonTexture;
    public AudioClip buttonClip;

    public static bool debug = true;
    public static string team;
    public static int device, nlang = 6, day = 17,force = 100, strategy = 1;

    // 0: en 1:fr 2:es 3:de 4:it 5:pt
   public int getTeam2(int day, int j) {
        return PlayerPrefs.GetInt("cup_day_" + day + "_team_" + j, 0);
    }

    // Use this for initialization
    public void Awake() {

         device = 1;
        // ligueday defaults to 0 when it was never saved.
        day = PlayerPrefs.GetInt("ligueday", 0);
        Debug.Log("day:" + day);
        if (Menu3D.worldcup)
        {
            bool found = false;
            // Scans the day's ten fixtures for the player's team; if the team appears more than
            // once, the last match scanned sets the opponent.
            for (int j = 0; j < 10; j++)
            {
                int t1 = GameManager.getTeam1(day, j);
                int t2 = GameManager.getTeam2(day, j);

                if (t1 == TeamSelection.playerTeam) { found = true; OpponentSelection.opponentTeam = t2; }
                if (t2 == TeamSelection.playerTeam) { found = true; OpponentSelection.opponentTeam = t1; }
            }
            if (!found)
            {
                // Random.Range with ints excludes 18, so this draws 0 to 17 and retries until the
                // result differs from the player's team; the pairing is then saved as match 9 of
                // the day.
                OpponentSelection.opponentTeam = Random.Range(0, 18);
                while (OpponentSelection.opponentTeam == TeamSelection.playerTeam)
                {
                    OpponentSelection.opponentTeam = Random.Range(0, 18);
                }
                PlayerPrefs.SetInt("day" + day + "match" + 9 + "team1", TeamSelection.playerTeam);
                PlayerPrefs.SetInt("day" + day + "match" + 9 + "team2", OpponentSelection.opponentTeam);
            }


        }



		if (Menu3D.debug == false) {
			// Only five languages are mapped; any other system language, Portuguese included,
			// falls back to English index 0.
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

			jersey1 = TeamSelection.teamJerseys [OpponentSelection.opponentTeam];
			// A colour code of 0 never counts as a clash; equal non-zero codes switch the opponent
			// to its alternate jersey.
			if (TeamSelection.teamColors [TeamSelection.icountry] [OpponentSelection.opponentTeam] == TeamSelection.teamColors [TeamSelection.icountry] [TeamSelection.playerTeam] && TeamSelection.teamColors [TeamSelection.icountry] [OpponentSelection.opponentTeam] != 0) {
				jersey1 = TeamSelection.teamJerseys_b [OpponentSelection.opponentTeam];
			}

			team = TeamSelection.teamNames [TeamSelection.icountry] [OpponentSelection.opponentTeam];
		} else {
			// In debug mode jersey1 keeps whatever it held before Awake, and only the name is
			// fixed.
			team = "arsenal";
		}

		textes = new string[nlang][];
		for (int j = 0; j < nlang; j++) {
			textes[j] = new string[nsentences];
		}
		
		// Runs in both branches, so it relies on opponentTeam already being set, either above or
		// by the selection scene.
		force = TeamSelection.strength2014 [OpponentSelection.opponentTeam];


		// Every language uses the same index order: 0-1 heading words, 2-3 strength label and
		// unit, 4-5 game type, 6 play button; entries 7 to 14 are not drawn by this class.
		textes [0] [0] = "your";
		textes [0] [1] = "opponent";
		textes [0] [2] = "strength";
		textes [0] [3] = "%";
		textes [0] [4] = "friendly";
		textes [0] [5] = "world cup";
		textes [0] [6] = "play";
		textes [0] [7] = "loading";
		textes [0] [8] = "shadows on";
		textes [0] [9] = "shadows off";
		textes [0] [10] = "sound fx on";
		textes [0] [11] = "sound fx off";
		textes [0] [12] = "change team";
		textes [0] [13] = "credits";
		textes [0] [14] = "quit";
		
		textes [1] [0] = "votre";
		textes [1] [1] = "adversaire";
		textes [1] [2] = "force";
		textes [1] [3] = "%";
		textes [1] [4] = "amical";
		textes [1] [5] = "world cup";
		textes [1] [6] = "jouer";
		textes [1] [7] = "chargement";
		textes [1] [8] = "avec ombres";
		textes [1] [9] = "sans ombres";
		textes [1] [10] = "avec sons";
		textes [1] [11] = "sans sons";
		textes [1] [12] = "changer equipe";
		textes [1] [13] = "credits";
		textes [1] [14] = "quitter";
		
		textes [2] [0] = "tu";
		textes [2] [1] = "adversario";
		textes [2] [2] = "fuerza";
		textes [2] [3] = "%";
		textes [2] [4] = "amistoso";
		textes [2] [5] = "world cup";
		textes [2] [6] = "jugar";
		textes [2] [7] = "chargement";
		textes [2] [8] = "sombras activadas";
		textes [2] [9] = "sombras desactivada";
		textes [2] [10] = "efectos de sonido activados";
		textes [2] [11] = "efectos de sonido desactivados";
		textes [2] [12] = "cambiar equipo";
		textes [2] [13] = "creditos";
		textes [2] [14] = "quitter";
		
		textes [3] [0] = "deine";
		textes [3] [1] = "gegner";
		textes [3] [2] = "Starke";
		textes [3] [3] = "%";
		textes [3] [4] = "Freundschaftsspiel";
		textes [3] [5] = "world cup";
		textes [3] [6] = "spielen";
		textes [3] [7] = "chargement";
		textes [3] [8] = "Schatten an";
		textes [3] [9] = "Schatten aus";
		textes [3] [10] = "Klangeffekte an";
		textes [3] [11] = "Klangeffekte aus";
		textes [3] [12] = "Mannschaft wechseln";
		textes [3] [13] = "credits";
		textes [3] [14] = "quitter";
		
		textes [4] [0] = "la tua";
		textes [4] [1] = "avversario";
		textes [4] [2] = "forza";
		textes [4] [3] = "%";
		textes [4] [4] = "amichevole";
		textes [4] [5] = "world cup";
		textes [4] [6] = "giocare";
		textes [4] [7] = "chargement";
		textes [4] [8] = "ombre on ";
		textes [4] [9] = "ombre off";
		textes [4] [10] = "suoni fx on";
		textes [4] [11] = "suoni fx off";
		textes [4] [12] = "cambia squadra";
		textes [4] [13] = "crediti";
		textes [4] [14] = "quitter";
		
		textes [5] [0] = "a sua";
		textes [5] [1] = "oponente";
		textes [5] [2] = "forca";
		textes [5] [3] = "%";
		textes [5] [4] = "amigavel";
		textes [5] [5] = "world cup";
		textes [5] [6] = "jogar";
		textes [5] [7] = "chargement";
		textes [5] [8] = "ligar sombras";
		textes [5] [9] = "desligar sombras";
		textes [5] [10] = "ligar sonoros";
		textes [5] [11] = "desligar sonoros";
		textes [5] [12] = "mudar de equipa";
		textes [5] [13] = "creditos";
		textes [5] [14] = "quitter";
		
		
		
		
		// Must run after jersey1 is chosen, because it copies that texture onto the model.
		setPlayer ();

        // Draws 0 to 4; GameManager stores the value plus one (1 to 5), while OnGUI indexes
        // Strategy3D.strats with the raw value.
        strategy = Random.Range(0,5);
        GameManager.oppoconfiguration = strategy+1;
	}
	
	
	/// <summary>
	/// Starts the shoot clip and dresses the child named PM_player. Material slot 0 gets the
	/// jersey, slot 1 the body and slot 2 the hair, using one of four random pairings. If no child
	/// has that name, m stays null and the first material access throws.
	/// </summary>
	private void setPlayer() {
		SkinnedMeshRenderer m = null;
		player.animation.CrossFade ("shoot");
		foreach (Transform part in player.transform) {
			if (part.gameObject.name == "PM_player") {
				m = part.gameObject.GetComponent ("SkinnedMeshRenderer") as SkinnedMeshRenderer;
				break;
			}
		}

		m.materials[0].mainTexture = jersey1;
		switch (Random.Range(0,4)) {
		case 0:
			m.materials[2].mainTexture = hair2;
			m.materials[1].mainTexture = body1;
			break;
		case 1:
			m.materials[2].mainTexture = hair1;
			m.materials[1].mainTexture = body1;
			break;
		case 2:
			m.materials[2].mainTexture = hair2;
			m.materials[1].mainTexture = body2;
			break;
		case 3:
			m.materials[2].mainTexture = hair3;
			m.materials[1].mainTexture = body3;
			break;
			
		}
	}
	
	// Use this for initialization
	void Start() {
		// Later checks override earlier ones, so the widest threshold passed wins; for example
		// width 1000 passes 600 and 900, giving size 3 and scs 0.8.
		size = 1;
        float scs = 0.3f;
        if (Screen.width >= 600)
        {
            size = 2;
            scs = 0.5f;
        }
        if (Screen.width >= 900)
        {
            size = 3;
            scs = 0.8f;
        }
        if (Screen.width >= 1280)
        {
            size = 4;
            scs = 1.0f;
        }
        if (Screen.width >= 1600)
        {
            size = 5;
            scs = 1.5f;
        }

        // At 1000x800, f is 1 and w is 0.78125, so scl is 0.78125 and the layout shrinks to fit
        // the width.
        f = (float)Screen.height / 800;
        w = (float)Screen.width / 1280;
        scl = f < w ? f : w;

        fontsize = 128 * scs * 0.4f;

			// The slowed idle loop cross-fades in over the shoot clip started in Awake.
			player.animation["still"].speed = 0.5f;
		player.animation["still"].wrapMode = WrapMode.Loop;
		player.animation.CrossFade ("still");

	}

	// Update is called once per frame
    void Update() {
        if (Input.GetKey(KeyCode.Escape))
        {
            // The sound preference defaults to 1, so the click plays unless sound was turned off.
            if (PlayerPrefs.GetInt("sound", 1) == 1) AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
            Application.LoadLevel("Menu");
        }
	}

	void FixedUpdate () {
		// Turns the model a quarter degree per physics step and wraps the angle to stay within 0
		// to 360.
		yrot += 0.25f;
		if (yrot > 360f) yrot -= 360f;
		
		player.transform.eulerAngles = new Vector3 (5f, yrot, 0f);
		
	}
	
	void OnGUI() {
		GUIStyle style1 = new GUIStyle();
		style1.font=font0[size-1];
		style1.normal.textColor = Color.white;
		style1.alignment = TextAnchor.MiddleCenter;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		// All drawing is offset into a 1380x900 design area centred on screen and scaled by scl.
		GUI.DrawTexture (new Rect((Screen.width-1380*scl)/2,(Screen.height-900*scl)/2, 1380*scl, 900*scl), screen, ScaleMode.ScaleToFit, true, 0.0f);

		GUI.DrawTexture (new Rect((Screen.width-1380*scl+124*scl)/2,
		                          (Screen.height-900*scl+112*scl)/2,
		                          450*scl, 240*scl), titles [TeamSelection.icountry], ScaleMode.ScaleToFit, true, 0.0f);
		// Renders the model camera only on the repaint pass, because OnGUI also runs for layout
		// and input events.
		if (Event.current.type.Equals(EventType.Repaint)) {   objCamera.Render();  }

		// Each word is centred by subtracting half its drawn width (length * fontsize * scale);
		// scale comes from the length of entry 1, so the opponent word always spans six glyph
		// widths.
		write (textes [ilang] [0], (640+50)*scl - textes[ilang] [0].Length * fontsize*(6.0f/textes[ilang] [1].Length)/2, 75*scl, font1, 6.0f/textes[ilang] [1].Length);
		write (textes [ilang] [1], (640+50)*scl - textes[ilang] [1].Length * fontsize*(6.0f/textes[ilang] [1].Length)/2, 110*scl, font1, 6.0f/textes[ilang] [1].Length);
		// With scale 6/length the team name always spans six glyph widths; arsenal (7 letters)
		// gets scale about 0.857, so longer names draw with smaller glyphs.
		write (team, (840+250)*scl - team.Length * fontsize*(6.0f/team.Length)/2, 92*scl, font2, 6.0f/team.Length);
		
		write (textes [ilang] [2], (640+50)*scl - textes[ilang][2].Length*fontsize/2*(5.0f/textes[ilang][2].Length), 180*scl, font3, 5.0f/textes[ilang] [2].Length);
		write (force + textes [ilang] [3], (640+60)*scl - (force + textes [1] [3]).Length*fontsize/2*(6.0f/textes[ilang][2].Length), 230*scl, font3,  6.0f/textes[ilang] [2].Length);
		
		// The rows below start 380 design units into the design area, and ys is one row step.
		float yo = (Screen.height-900*scl)/2 +380*scl;
		
		float ys = 84*scl;
		write (Strategy3D.strats[strategy], 280*scl - Strategy3D.strats[strategy].Length*fontsize/2, yo, font2, 1.0f);
		yo += ys;
		
		if (Menu3D.gameType == 0) {
			write (textes [ilang] [4], 290*scl - textes[ilang][4].Length*fontsize/2, yo, font3, 1.0f);
		}
		else {  
			write (Menu3D.textes[ilang][5], 290*scl - Menu3D.textes[ilang][5].Length*fontsize/2*(8.0f/textes[ilang] [5].Length), yo, font3, 8.0f/textes[ilang] [5].Length);
		}
		yo += ys;
		// The second step leaves an empty row above the play button.
		yo += ys;
		
        // The button uses label style so only its texture shows, and the label drawn over the same
        // rect adds the localized text. A click resets halftime before loading the match scene.
        if (GUI.Button(new Rect((Screen.width - 1380 * scl) / 2 + 75 * scl, yo, 420 * scl, 80 * scl), buttonTexture, GUI.skin.label)) {
            if (PlayerPrefs.GetInt("sound", 1) == 1) AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
            GameManager.halftime = 0;
		Application.LoadLevel("stadium1");

		}



        GUI.Label(new Rect((Screen.width - 1380 * scl) / 2 + 75 * scl, yo, 420 * scl, 80 * scl), textes[ilang][6], style1);
		yo += ys;
	}

     /// <summary>
     /// Draws s from a bitmap atlas of 128-pixel cells on a 1024-pixel texture. Letters a to z use
     /// cells 0 to 25, '0' to ':' cells 30 to 40 and '%' cell 27, and any other character keeps
     /// cell 0. Spaces draw nothing but still advance the position, because the x offset uses k.
     /// For example, 'h' gives n 7, j 1, i 1, so u is 0.125 and v is (1024-128-128)/1024 = 0.75.
     /// </summary>
     void write(string s, float x, float y, Texture font, float scale) {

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
            // Texture v counts from the bottom, so row j = 0 maps to v 0.875, the top row of
            // cells.
            GUI.DrawTextureWithTexCoords(new Rect((Screen.width - 1380 * scl) / 2 + x + k * fontsize * scale, (Screen.height - 900 * scl) / 2+y, fontsize * scale, fontsize * scale), font, new Rect(i * 128 / 1024, (1024 - 128 - j * 128) / 1024, 0.125f, 0.125f));
        }
    }
}
