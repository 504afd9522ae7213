/*
 * Drives a formation-picking screen. Awake fills static tables of formation names, per-language
 * menu words and eleven-player start positions, and picks a language from the system setting.
 * Start derives a font tier and a uniform scale from the screen size, and OnGUI uses them to lay
 * out a 1380×900 reference panel centred on screen. Five buttons set strategy to 0..4, and the
 * diagram redraws that formation's marks on every GUI pass. The play button passes strategy + 1 to
 * GameManager.configuration and loads the Opponent scene, while Escape in Update returns to Menu.
 */
using UnityEngine;

public class Strategy3D : MonoBehaviour
{
	/// <summary>
	/// Slots allocated per language row; only indices 0..14 are filled, so 15..19 stay null.
	/// </summary>
	private int nsentences = 20;
	/// <summary>
	/// Indexed by strategy + 1, so row 0 is allocated but never filled. Rows 1..5 hold 11 players
	/// each; x and y place the diagram marks and the players in stadium1.
	/// </summary>
	public static Vector4[][] start_positions;
	/// <summary>
	/// Row of textes used for the play label; Awake sets it to 0..4 from the system language.
	/// </summary>
	public static int ilang = 0;
	/// <summary>
	/// Number of language rows in textes; row 5 is filled, but Awake never selects it.
	/// </summary>
	public static int nlang = 6;
	private string[][] textes;
	/// <summary>
	/// Indexed by size - 1 in OnGUI, so it needs five entries to cover screens 1600 pixels wide or
	/// more.
	/// </summary>
	public Font[] font0;
	private int size;

	public Texture jersey1;
	public Texture screen;
	public Texture title;
	public Texture[] titles;
	public Texture[] titles2014;
	public Texture hair1;
	public Texture hair2;
	public Texture hair3;
	public Texture body1;
	public Texture body2;
	public Texture body3;
	public Texture font1;
	public Texture font2;
	public Texture font3;
	/// <summary>
	/// Width and height of one glyph cell in write, and also the advance per character; e.g. 128 ×
	/// 1.0 × 0.4 = 51.2 at 1280 wide.
	/// </summary>
	public static float fontsize;
	public Texture buttonTexture;
	public Texture mark;
	public Texture blueButton;
	/// <summary>
	/// Formation labels, indexed by strategy 0..4.
	/// </summary>
	public static string[] strats = new string[5];
	public static int force = 99;
	public static string team = "marseille";
	public static int device = 0;
	/// <summary>
	/// Selected formation 0..4, defaulting to "4 3 3"; start_positions and
	/// GameManager.configuration both use strategy + 1.
	/// </summary>
	public static int strategy = 1;
	public AudioClip buttonClip;
	/// <summary>
	/// Ratios of screen height to 800 and width to 1280; scl keeps the smaller, so the panel scales
	/// uniformly. At exactly 1280×800, scl is 1 and the 1380×900 panel overhangs each edge by 50
	/// pixels.
	/// </summary>
	private float f, w;
	private float scl;
	/// <summary>
	/// Counter stepping 0.25 per Update and wrapping at 16; bx and by split it into a 4×4 grid
	/// cell.
	/// </summary>
	private float bindex;
	private int bx;
	private int by;
	private float yrot;

	public void Awake ()
	{
		device = 1;
		strats [0] = "4 4 2";
		strats [1] = "4 3 3";
		strats [2] = "4 2 3 1";
		strats [3] = "2 4 4";
		strats [4] = "4 2 4";

		// With Menu3D.debug set, the system language is ignored and ilang keeps its current value.
		if (!Menu3D.debug) {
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

			// Every other system language falls back to row 0.
			default:
				ilang = 0;
				break;
			}
		}

		// Each row gets nsentences slots; entry [ilang][6] is the play label that OnGUI draws.
		textes = new string[nlang][];
		for (int i = 0; i < nlang; i++) {
			textes [i] = new string[nsentences];
		}

		textes [0] [0] = "your";
		textes [0] [1] = "team";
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
		textes [1] [1] = "equipe";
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
		textes [2] [1] = "equipo";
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
		textes [3] [1] = "Mannschaft";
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
		textes [4] [1] = "squadra";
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
		textes [5] [1] = "equipa";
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

		// Six rows, so strategy + 1 (1..5) indexes directly. In each row the w values follow the
		// formation digits: for 4-4-2 there is one 0, four 1s, four 2s and two 3s.
		start_positions = new Vector4[6][];
		for (int i = 0; i < 6; i++) {
			start_positions [i] = new Vector4[11];
		}

		//4-4-2
		start_positions [1] [0] = new Vector4 (0, 51.7f, 50, 0);
		start_positions [1] [1] = new Vector4 (23, 38, -6, 1);
		start_positions [1] [2] = new Vector4 (7, 36, -2, 1);
		start_positions [1] [3] = new Vector4 (-7, 36, -2, 1);
		start_positions [1] [4] = new Vector4 (-23, 38, -6, 1);
		start_positions [1] [5] = new Vector4 (20, 19, -22, 2);
		start_positions [1] [6] = new Vector4 (6, 24, -25, 2);
		start_positions [1] [7] = new Vector4 (-6, 24, -25, 2);
		start_positions [1] [8] = new Vector4 (-20, 19, -22, 2);
		start_positions [1] [9] = new Vector4 (-8, 7.5f, -40, 3);
		start_positions [1] [10] = new Vector4 (8, 7.5f, -40, 3);

		//4-3-3
		start_positions [2] [0] = new Vector4 (0, 51.7f, 50, 0);
		start_positions [2] [1] = new Vector4 (23, 38, -6, 1);
		start_positions [2] [2] = new Vector4 (7, 36, -2, 1);
		start_positions [2] [3] = new Vector4 (-7, 36, -2, 1);
		start_positions [2] [4] = new Vector4 (-23, 38, -6, 1);
		start_positions [2] [5] = new Vector4 (20, 19, -22, 2);
		start_positions [2] [6] = new Vector4 (0.0f, 24, -25, 2);
		start_positions [2] [7] = new Vector4 (-20, 19, -22, 2);
		start_positions [2] [8] = new Vector4 (16, 7, -39, 3);
		start_positions [2] [9] = new Vector4 (-16, 7, -39, 3);
		start_positions [2] [10] = new Vector4 (0, 8, -40, 3);

		//4-2-3-1
		start_positions [3] [0] = new Vector4 (0, 51.7f, 50, 0);
		start_positions [3] [1] = new Vector4 (23, 38, -6, 1);
		start_positions [3] [2] = new Vector4 (7, 36, -2, 1);
		start_positions [3] [3] = new Vector4 (-7, 36, -2, 1);
		start_positions [3] [4] = new Vector4 (-23, 38, -6, 1);
		start_positions [3] [5] = new Vector4 (14, 23, -24, 2);
		start_positions [3] [6] = new Vector4 (-14, 23, -24, 2);
		start_positions [3] [7] = new Vector4 (0.0f, 14, -35, 2);
		start_positions [3] [8] = new Vector4 (21, 13, -34, 2);
		start_positions [3] [9] = new Vector4 (-21, 13, -34, 2);
		start_positions [3] [10] = new Vector4 (0, 8, -40, 3);

		//2-4-4
		start_positions [4] [0] = new Vector4 (0, 51.7f, 50, 0);
		start_positions [4] [1] = new Vector4 (20, 38, -6, 1);
		start_positions [4] [2] = new Vector4 (-20, 38, -6, 1);
		start_positions [4] [3] = new Vector4 (26, 19, -19, 2);
		start_positions [4] [4] = new Vector4 (6, 24, -25, 2);
		start_positions [4] [5] = new Vector4 (-6, 24, -25, 2);
		start_positions [4] [6] = new Vector4 (-26, 19, -22, 2);
		start_positions [4] [7] = new Vector4 (26, 6, -38, 3);
		start_positions [4] [8] = new Vector4 (6, 8, -40, 3);
		start_positions [4] [9] = new Vector4 (-6, 8, -40, 3);
		start_positions [4] [10] = new Vector4 (-26, 6, -38, 3);

		//4-2-4
		start_positions [5] [0] = new Vector4 (0, 51.7f, 50, 0);
		start_positions [5] [1] = new Vector4 (27, 38, -6, 1);
		start_positions [5] [2] = new Vector4 (7, 37, -5, 1);
		start_positions [5] [3] = new Vector4 (-7, 37, -5, 1);
		start_positions [5] [4] = new Vector4 (-27, 38, -6, 1);
		start_positions [5] [5] = new Vector4 (14, 19, -22, 2);
		start_positions [5] [6] = new Vector4 (-14, 19, -22, 2);
		start_positions [5] [7] = new Vector4 (26, 6, -38, 3);
		start_positions [5] [8] = new Vector4 (6, 8, -40, 3);
		start_positions [5] [9] = new Vector4 (-6, 8, -40, 3);
		start_positions [5] [10] = new Vector4 (-26, 6, -38, 3);
	}

	/// <summary>
	/// Later width checks overwrite earlier ones, so the largest tier reached wins; a
	/// 1000-pixel-wide screen ends at size 3 with fsc 0.8.
	/// </summary>
	private void Start ()
	{
		size = 1;
		float fsc = 0.3f;
		if (Screen.width >= 600) {
			size = 2;
			fsc = 0.5f;
		}
		if (Screen.width >= 900) {
			size = 3;
			fsc = 0.8f;
		}
		if (Screen.width >= 1280) {
			size = 4;
			fsc = 1.0f;
		}
		if (Screen.width >= 1600) {
			size = 5;
			fsc = 1.5f;
		}

		f = Screen.height / 800.0f;
		w = Screen.width / 1280.0f;

		// Example: 1920×1080 gives f = 1.35 and w = 1.5, so scl = 1.35 and the panel is 1863×1215
		// pixels, taller than the screen.
		scl = (f < w) ? f : w;

		// Depends only on the width tier, not on scl, so glyph size does not follow the panel's
		// scale.
		fontsize = 128.0f * fsc * 0.4f;
	}

	// Update is called once per frame
	private void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) {	//retour au menu
			// The "sound" preference defaults to 1, so the click plays unless another value was
			// stored.
			if (PlayerPrefs.GetInt ("sound", 1) == 1) {
				AudioSource.PlayClipAtPoint (buttonClip, Camera.main.transform.position);
			}
			Application.LoadLevel ("Menu");
		}
		// One full 4×4 cycle takes 64 frames; e.g. bindex 9.5 gives by = 2 and bx = floor(1.5) =
		// 1.
		bindex += 0.25f;
		if (bindex >= 16)
			bindex = 0;
		by = (int)Mathf.Floor (bindex / 4);
		bx = (int)Mathf.Floor (bindex - by * 4);
	}

	private void OnGUI ()
	{
		// Rebuilt on every GUI call, using the font that matches the width tier.
		GUIStyle label = new GUIStyle ();
		label.font = font0 [size - 1];
		label.normal.textColor = Color.black;
		label.alignment = TextAnchor.MiddleCenter;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		//background
		GUI.DrawTexture (new Rect ((Screen.width - 1380 * scl) / 2, (Screen.height - 900 * scl) / 2, 1380 * scl, 900 * scl), screen, ScaleMode.StretchToFill, true, 0);
		//title
		GUI.DrawTexture (new Rect ((Screen.width - 1380 * scl + 124 * scl) / 2, (Screen.height - 900 * scl + 112 * scl) / 2, 450 * scl, 240 * scl), titles [Menu3D.ilang], ScaleMode.StretchToFill, true, 0);

		// Centres the formation name on 940·scl from the panel's left edge. write advances
		// fontsize per character, so "4 4 2" (5 characters) starts 2.5·fontsize to the left of
		// that point.
		write (strats [strategy], 940 * scl - strats [strategy].Length * fontsize / 2, 90 * scl, font1, 1.0f);

		// Buttons start 300 reference units below the panel top and step down 84 units, leaving a
		// 4-unit gap under each 80-unit button.
		float py = (Screen.height - 900 * scl) / 2 + 300 * scl;
		float sep = 84 * scl;

		// Each button draws its texture with the label skin, and a GUI.Label on the same rect
		// writes the name on top. A click changes strategy after the heading was drawn, so the
		// heading updates on the next pass, but the diagram below uses the new value in this one.
		if (GUI.Button (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), buttonTexture, GUI.skin.label)) {
			if (PlayerPrefs.GetInt ("sound", 1) == 1) {
				AudioSource.PlayClipAtPoint (buttonClip, Camera.main.transform.position);
			}
			strategy = 0;
		}
		GUI.Label (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), strats [0], label);

		py += sep;
		if (GUI.Button (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), buttonTexture, GUI.skin.label)) {
			if (PlayerPrefs.GetInt ("sound", 1) == 1) {
				AudioSource.PlayClipAtPoint (buttonClip, Camera.main.transform.position);
			}
			strategy = 1;
		}
		GUI.Label (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), strats [1], label);

		py += sep;
		if (GUI.Button (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), buttonTexture, GUI.skin.label)) {
			if (PlayerPrefs.GetInt ("sound", 1) == 1) {
				AudioSource.PlayClipAtPoint (buttonClip, Camera.main.transform.position);
			}
			strategy = 2;
		}
		GUI.Label (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), strats [2], label);

		py += sep;
		if (GUI.Button (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), buttonTexture, GUI.skin.label)) {
			if (PlayerPrefs.GetInt ("sound", 1) == 1) {
				AudioSource.PlayClipAtPoint (buttonClip, Camera.main.transform.position);
			}
			strategy = 3;
		}
		GUI.Label (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), strats [3], label);

		py += sep;
		if (GUI.Button (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), buttonTexture, GUI.skin.label)) {
			if (PlayerPrefs.GetInt ("sound", 1) == 1) {
				AudioSource.PlayClipAtPoint (buttonClip, Camera.main.transform.position);
			}
			strategy = 4;
		}
		GUI.Label (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), strats [4], label);

		py += sep;
		// Play button: strategy + 1 maps 0..4 onto the configuration numbers 1..5, which also
		// index start_positions.
		if (GUI.Button (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), blueButton, GUI.skin.label)) {
			if (PlayerPrefs.GetInt ("sound", 1) == 1) {
				AudioSource.PlayClipAtPoint (buttonClip, Camera.main.transform.position);
			}
			GameManager.configuration = strategy + 1;
			Application.LoadLevel ("Opponent");
		}
		// Text comes from textes, so it follows ilang, while the title texture above follows
		// Menu3D.ilang.
		GUI.Label (new Rect ((Screen.width - 1380 * scl) / 2 + 75 * scl, py, 420 * scl, 80 * scl), textes [ilang] [6], label);

		py += sep;

		// Marks are placed relative to a point 923 units right of the panel's left edge and 160
		// below its top, spreading 7 units per position unit in x and 12 in y. The goalkeeper
		// entry at (0, 51.7) lands about 620 units below that point, and each 40-unit mark hangs
		// from its top-left corner.
		Vector4[] pos = start_positions [strategy + 1];
		for (int i = 0; i < 11; i++) {
			GUI.DrawTexture (new Rect ((Screen.width - 1380 * scl + 1846 * scl) / 2 + pos [i].x * 7 * scl, (Screen.height - 900 * scl + 320 * scl) / 2 + pos [i].y * 12 * scl, 40 * scl, 40 * scl), mark, ScaleMode.StretchToFill, true, 0);
		}
	}

	/// <summary>
	/// Draws s with glyphs from a bitmap font atlas, one square of fontsize·scale per character,
	/// starting at (x, y) relative to the panel's top-left corner.
	/// </summary>
	private void write (string s, float x, float y, Texture font, float scale)
	{
		float ox = 0;
		float oy = 0;
		char[] allcharacters = s.ToCharArray ();

		for (int j = 0; j < allcharacters.Length; j++) {
			int c = 0;
			char caract = allcharacters [j];
			// Spaces draw nothing, but j still advances, so each one leaves a one-cell gap.
			if (caract == ' ')
				continue;
			if (caract >= 'a' && caract <= 'z') {
				c = caract - 'a';
			}

			// Digits and ':' map to cells 30..40 ('0' is code 48, and 48 − 18 = 30), and '%' uses
			// cell 27. Any other character, capitals included, keeps c = 0 and draws the 'a' cell.
			if (caract >= '0' && caract <= ':') {
				c = caract - 18;
			}

			if (caract == '%') {
				c = 27;
			}

			// The atlas is read six cells per row: c = 34 ('4') gives oy = 5 and ox = 4.
			oy = Mathf.Floor (c / 6);
			ox = c - oy * 6;

			// UVs treat the texture as 1024 pixels with 128-pixel cells, one eighth of each side.
			// Row 0 starts at v = 896/1024 and rows run downward, because UV origin is
			// bottom-left; for '4' the cell corner is (0.5, 0.25).
			GUI.DrawTextureWithTexCoords (new Rect ((Screen.width - 1380 * scl) / 2 + x + j * fontsize * scale, (Screen.height - 900 * scl) / 2 + y, fontsize * scale, fontsize * scale), font, new Rect (ox * 128 / 1024, (896 - oy * 128) / 1024, 1.0f / 8, 1.0f / 8), true);
		}
	}
}
