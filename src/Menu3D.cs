/*
 * Runs the main menu scene. Awake picks a language row from the system language and fills the text
 * table. It also skins the 3D player model with the chosen team's jersey and a random hair and
 * body pair, and reads the team strength from TeamSelection. Start turns the screen size into a
 * size tier, a glyph size and a scale factor, which OnGUI and write use to lay out a 1380x900
 * reference panel. OnGUI draws either the menu (step 0) or the credits (step 10). Its buttons set
 * static fields, which stay set across scene loads, before loading the next scene; the
 * championship button first runs calculateChamp to store a match calendar in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class Menu3D : MonoBehaviour
{
		/// <summary>
		/// Number of language rows allocated in textes; ilang must stay below it.
		/// </summary>
		public static int nlang = 6;
		public static bool debug = false;
		public static bool worldcup = false;
		public static bool lost = false;
		public static bool win = false;
		public static int reg;
		public static int force = 99;
		public static int rank;
		/// <summary>
		/// Screen tier from 1 to 5, set in Start; OnGUI reads font0[size - 1], so font0 needs an
		/// entry for every tier that can be reached.
		/// </summary>
		public static int size = 4;
		public static int groupe = -1;
		/// <summary>
		/// Indexed as textes[ilang][slot]; slots 0 to 16 hold menu words, and the row entries left
		/// unset stay null.
		/// </summary>
		public static string[][] textes;
		public static int ilang;
		public Font[] font0; 
		public GameObject player;

		public Texture logo;
		public Texture jersey1;
		public Texture screen;
		public Texture title2104;
		public Texture title;
		public Texture[] titles;


		public Texture hair1;
		public Texture hair2;
		public Texture hair3;
		public Texture body1;
		public Texture body2;
		public Texture body3;
		
		public Camera objCamera;
	
	
		public Texture font1;
		public Texture font2;
		public Texture font3;
		/// <summary>
		/// Width and height in pixels of one glyph drawn by write, before its scale argument is
		/// applied.
		/// </summary>
		public static float fontsize;

		public Texture buttonTexture;
		public AudioClip buttonClip;
		
		public static string team;
		public static int device;
		public static int gameType;
		public static int[] adversaires;
	
		private int nsentences = 20;	
	
		/// <summary>
		/// Current Y angle of the turning player model in degrees, advanced in FixedUpdate.
		/// </summary>
		float yrot = 120;
		/// <summary>
		/// Selects the screen OnGUI draws: 0 is the main menu, 10 the credits.
		/// </summary>
		int step;
		private float w;
		private float f;
		/// <summary>
		/// The larger of w and f, so the panel grows with whichever screen axis is larger relative
		/// to 1280x800.
		/// </summary>
		private float scl;
		private static Menu3D instance;
		/// <summary>
		/// Gates both the model rotation and all menu drawing; every scene-changing button clears
		/// it first so the menu stops drawing.
		/// </summary>
		private bool onStage;
		/// <summary>
		/// Set once the championship button starts building the calendar, so a second click does
		/// nothing.
		/// </summary>
		private bool onCalendar;
		
		public void Awake() {
				device = 1;
				debug = false;
				if (!debug) 
				{						
						// Unlisted languages fall back to row 0.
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
						// Both lookups use TeamSelection.playerTeam; the team name table is
						// indexed by country first.
						jersey1 = TeamSelection.teamJerseys[TeamSelection.playerTeam];
						team = TeamSelection.teamNames[TeamSelection.icountry][TeamSelection.playerTeam];
				}
				else
				{
						team = "brazil";
				}
				
	
				// Rows must exist before the slot assignments below.
				textes = new string [nlang][];
				for (int i=0; i<nlang; i++)
				{
						textes[i] = new string [nsentences];
									
				}
		
				textes [0] [0] = "your";
				textes [0] [1] = "team";
				textes [0] [2] = "strength";
				textes [0] [3] = "%";
				textes [0] [4] = "friendly";
				textes [0] [5] = "championship";
				textes [0] [6] = "";
				textes [0] [7] = "loading";
				textes [0] [8] = "shadows on";
				textes [0] [9] = "shadows off";
				textes [0] [10] = "sound fx on";
				textes [0] [11] = "sound fx off";
				textes [0] [12] = "change team";
				textes [0] [13] = "credits";
				textes [0] [14] = "quit";
				textes [0] [15] = "day";
				textes [0] [16] = "ranking";
				
		
				textes [1] [0] = "votre";
				textes [1] [1] = "equipe";
				textes [1] [2] = "force";
				textes [1] [3] = "%";
				textes [1] [4] = "amical";
				textes [1] [5] = "championnat";
				textes [1] [6] = "";
				textes [1] [7] = "chargement";
				textes [1] [8] = "avec ombres";
				textes [1] [9] = "sans ombres";
				textes [1] [10] = "avec sons";
				textes [1] [11] = "sans sons";
				textes [1] [12] = "changer equipe";
				textes [1] [13] = "credits";
				textes [1] [14] = "quitter";
				textes [1] [15] = "journee";
				textes [1] [16] = "classement";
				
				
				textes [2] [0] = "tu";
				textes [2] [1] = "equipo";
				textes [2] [2] = "fuerza";
				textes [2] [3] = "%";
				textes [2] [4] = "amistoso";
				textes [2] [5] = "liga";
				textes [2] [6] = "";
				textes [2] [7] = "chargement";
				textes [2] [8] = "sombras activadas";
				textes [2] [9] = "sombras desactivada";
				textes [2] [10] = "efectos de sonido activados";
				textes [2] [11] = "efectos de sonido desactivados";
				textes [2] [12] = "cambiar equipo";
				textes [2] [13] = "creditos";
				textes [2] [14] = "quitter";
				textes [2] [15] = "dia";
				textes [2] [16] = "clasificacion";
											
				textes [3] [0] = "deine";
				textes [3] [1] = "mannschaft";
				textes [3] [2] = "Starke";
				textes [3] [3] = "%";
				textes [3] [4] = "freundschaftsspiel";
				textes [3] [5] = "bundesliga";
				textes [3] [6] = "nachstes";
				textes [3] [7] = "chargement";
				textes [3] [8] = "schatten an";
				textes [3] [9] = "schatten aus";
				textes [3] [10] = "klangeffekte an";
				textes [3] [11] = "llangeffekte aus";
				textes [3] [12] = "mannschaft wechseln";
				textes [3] [13] = "credits";
				textes [3] [14] = "quitter";
				textes [3] [15] = "tag";
				textes [3] [16] = "ranking";
				
				textes [4] [0] = "la tua";
				textes [4] [1] = "squadra";
				textes [4] [2] = "forza";
				textes [4] [3] = "%";
				textes [4] [4] = "amichevole";
				textes [4] [5] = "calcio";
				textes [4] [6] = "";
				textes [4] [7] = "chargement";
				textes [4] [8] = "ombre on ";
				textes [4] [9] = "ombre off";
				textes [4] [10] = "suoni fx on";
				textes [4] [11] = "suoni fx off";
				textes [4] [12] = "cambia squadra";
				textes [4] [13] = "crediti";
				textes [4] [14] = "quitter";
				textes [4] [15] = "giorno";
				textes [4] [16] = "classifica";
				
				textes [5] [0] = "a sua";
				textes [5] [1] = "equipa";
				textes [5] [2] = "forca";
				textes [5] [3] = "%";
				textes [5] [4] = "amigavel";
				textes [5] [5] = "world cup";
				textes [5] [6] = "";
				textes [5] [7] = "chargement";
				textes [5] [8] = "ligar sombras";
				textes [5] [9] = "desligar sombras";
				textes [5] [10] = "ligar sonoros";
				textes [5] [11] = "desligar sonoros";
				textes [5] [12] = "mudar de equipa";
				textes [5] [13] = "creditos";
				textes [5] [14] = "quitter";
				textes [5] [15] = "day";
				
				
				// Must run after jersey1 is assigned above, because setPlayer puts it on the
				// model.
				setPlayer();
				lost = false;
				win = false;
				
				// Shown in the menu followed by the "%" text in slot 3.
				force=TeamSelection.strength2014 [TeamSelection.playerTeam];
				onStage = true;
		}
		/// <summary>
		/// Searches only the direct children of player for one named PM_player. If none is found
		/// smr stays null and the material access below throws. The material slots are used as 0
		/// jersey, 1 body, 2 hair.
		/// </summary>
		private void setPlayer () 
		{
				SkinnedMeshRenderer smr = null;
				foreach(Transform child in player.transform) {
						if (child.gameObject.name=="PM_player")
						{
								smr = child.gameObject.GetComponent("SkinnedMeshRenderer") as SkinnedMeshRenderer;
								break;
						}
				}
		
		
				smr.materials[0].mainTexture = jersey1; //Jersey
				// Random.Range with int bounds returns 0 to 3, so each of the four looks is
				// equally likely; hair2 appears in two of them.
				switch (Random.Range(0, 4))
				{
				case 0:
						smr.materials[2].mainTexture = hair2; //hair
						smr.materials[1].mainTexture = body1; //body								
				break;
				case 1:
						smr.materials[2].mainTexture = hair1; //hair
						smr.materials[1].mainTexture = body1; //body								
						break;
				case 2:
						smr.materials[2].mainTexture = hair2; //hair
						smr.materials[1].mainTexture = body2; //body								
						break;
				default:
						smr.materials[2].mainTexture = hair3; //hair
						smr.materials[1].mainTexture = body3; //body								
						break;
				}
	

		}
		
		private void Start () 
		{
				
				// The thresholds are checked in rising order and later matches overwrite earlier
				// ones. For example, width 1000 passes 600 and 900 but not 1280, giving size 3 and
				// s 0.8.
				size = 1;
				float s = 0.3f;
				if (Screen.width >= 600)
				{
						size = 2;
						s = 0.5f;
				}
				if (Screen.width >= 900)
				{
						size = 3;
						s = 0.8f;
				}
				if (Screen.width >= 1280)
				{
						size = 4;
						s = 1.0f;
				}
				if (Screen.width >= 1600)
				{
						size = 5;
						s = 1.5f;
				}

				// Example: at 1920x1080, f is 1.35 and w is 1.5, so scl is 1.5.
				f = Screen.height / 800f;
				w = Screen.width/1280f;
				scl = (f<w)?w:f;
				// With s = 1.0 this gives 51.2 pixels per glyph; with s = 0.3 it gives 15.36.
				fontsize = 128 * s * 0.4f;
				// The idle clip loops at half speed while the model turns.
				player.animation["still"].speed = 0.5f;
				player.animation["still"].wrapMode = WrapMode.Loop;
				player.animation.CrossFade("still");
		}

		private void Update()
		{
				// GetKey is true on every frame the key is held; the click sound plays only when
				// the "sound" preference is 1, and then the application quits.
				if(Input.GetKey(KeyCode.Escape))
				{
						if (PlayerPrefs.GetInt("sound", 1) == 1) {
								AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
						}
						Application.Quit();
				}
		}
		
		
		void FixedUpdate()
		{
				if(!onStage)
						return;
				// Turns 0.25 degrees per fixed step and wraps back once past 360, so the angle
				// stays between 0 and 360.
				yrot += 0.25f;
				if(yrot>360){
						yrot = yrot - 360;
				}
				if (onStage)
						player.transform.eulerAngles= new Vector3(5,yrot,0);
		}
		
	
		private void OnGUI ()
		{

				if(!onStage)
						return;
		
				// A new style is built on every OnGUI call, using the font for the current size
				// tier.
				GUIStyle label = new GUIStyle();
				label.font = font0[size - 1];
				label.normal.textColor = Color.white;
				label.alignment = TextAnchor.MiddleCenter;

				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				if (step == 0)		
				{
						// The background panel is centred on screen at 1380x900 times scl; the
						// title image is chosen by TeamSelection.icountry.
						GUI.DrawTexture(new Rect(((Screen.width - 1380*scl)/2), ((Screen.height - 900*scl)/2), 1380*scl, 900*scl), screen, ScaleMode.ScaleToFit, true);
						GUI.DrawTexture(new Rect(((Screen.width - 1380*scl+124*scl)/2), ((Screen.height - 900*scl+112*scl)/2), 450*scl, 240*scl), titles[TeamSelection.icountry], ScaleMode.ScaleToFit, true);
		
						// The model camera is rendered by hand only during the repaint event, so
						// it draws once per frame between the panel and the text.
						if (Event.current.type.Equals(EventType.Repaint) && onStage) {
								objCamera.Render();      
						}
						
						// The x and y values passed to write are offsets from the panel's top-left
						// corner. Subtracting length times fontsize/2 centres the word on x =
						// 690*scl.
						write (textes[ilang][0], (690)*scl-textes[ilang][1].Length*fontsize/2, 80*scl, font1, 1);
						write (textes[ilang][1], (690)*scl-textes[ilang][1].Length*fontsize/2, 110*scl, font1, 1);
						// The scale 6/length keeps the team name about six glyphs wide. For
						// example, a 6-letter name draws at scale 1, and a 12-letter name draws at
						// scale 0.5 in the same width.
						write (team, (1090)*scl-team.Length*fontsize*(6.0f/team.Length)/2, 40+6*team.Length*scl, font2, 6.0f/team.Length);
						// The same width-fitting as the team name, here to about five glyphs.
						write (textes[ilang][2], (690)*scl-textes[ilang][2].Length*fontsize/2*(5.0f/textes[ilang][2].Length), 180*scl, font3, 5.0f/textes[ilang][2].Length);
						write ((force).ToString()+textes[ilang][3], (700)*scl-((force).ToString()+textes[ilang][3]).Length*fontsize/2, 230*scl, font3, 1.0f);
		
						// Buttons are stacked from 300*scl below the panel top, each 80*scl high,
						// with a step of yh.
						float _y = (Screen.height - 900*scl)/2+ 300*scl;
						float yh = 84*scl;		
						if(onCalendar)
							GUI.Label(new Rect(((Screen.width/2 -300*scl) / 2), Screen.height/2, 600*scl, 80*scl), "generating calendar", label);
						// Each entry is a button drawn with the label skin showing buttonTexture,
						// followed by a label in the same rectangle that prints the localized text
						// over it.
						if(GUI.Button(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl), buttonTexture, GUI.skin.label))
						{
								if (PlayerPrefs.GetInt("sound", 1) == 1) {
										AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
								}
								
								
								// gameType and worldcup are static, so they are still set after
								// the next scene loads.
								gameType = 0;
								
								worldcup = false;
								onStage = false;
								Application.LoadLevel("SelectOppoTeam");
								
								
						}
						GUI.Label(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl),textes[ilang][4], label);
						_y += yh;
				
						if(GUI.Button(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl), buttonTexture, GUI.skin.label))
						{
								GUI.Label(new Rect(((Screen.width/2 -300*scl) / 2), Screen.height/2, 600*scl, 80*scl), "generating calendar", label);
								if(!onCalendar)
								{
									if (PlayerPrefs.GetInt("sound", 1) == 1) {
											AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
									}
									
									// onCalendar is set before the calendar is built, and
									// calculateChamp finishes before LoadLevel is called.
									onCalendar = true;
									gameType = 1;
									worldcup = true;
									onStage = false;
									calculateChamp();
									
									Application.LoadLevel("Strategy");
									
								}
						}
						GUI.Label(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl),textes[ilang][5], label);
						_y += yh;
						if(GUI.Button(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl), buttonTexture, GUI.skin.label))
						{
								// The click plays only while sound is currently off, that is, on
								// the click that turns it back on; the next line then flips the
								// stored value between 0 and 1.
								if (PlayerPrefs.GetInt("sound", 1) != 1) {
										AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
								}
								PlayerPrefs.SetInt("sound", PlayerPrefs.GetInt("sound", 1) == 0 ? 1 : 0);
								
						}
						// Sound off (0) picks slot 11 and sound on picks slot 10; the default for
						// a missing key is 1.
						GUI.Label(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl),textes[ilang][10+(PlayerPrefs.GetInt("sound", 1) == 0 ? 1 : 0)], label);
						_y += yh;
						// device is set to 1 in Awake, so this shadow toggle is drawn and the
						// remaining buttons move down by one step.
						if(device != 2) //mobile enforce shadows off
						{
								
								if(GUI.Button(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl), buttonTexture, GUI.skin.label))
								{
										if (PlayerPrefs.GetInt("sound", 1) == 1) {
												AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
										}
										// Flips "shad" between 0 and 1; the label below then shows
										// slot 9 when it is 0 and slot 8 otherwise.
										PlayerPrefs.SetInt("shad", PlayerPrefs.GetInt("shad", 1) == 0 ? 1 : 0);
								}
								GUI.Label(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl),textes[ilang][8+(PlayerPrefs.GetInt("shad", 1) == 0 ? 1 : 0)], label);
								_y += yh;
						}
						if(GUI.Button(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl), buttonTexture, GUI.skin.label))
						{
								if (PlayerPrefs.GetInt("sound", 1) == 1) {
										AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
								}
								onStage = false;
								Application.LoadLevel("SelectPlayerTeam");

						}
						GUI.Label(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl),textes[ilang][12], label);
						_y += yh;
						if(GUI.Button(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl), buttonTexture, GUI.skin.label))
						{
								// In debug mode this loads the console scene; either way step
								// becomes 10 for the credits screen.
								if (debug) 
								{
										onStage = false;
										Application.LoadLevel("InteractiveConsole");
								}
								if (PlayerPrefs.GetInt("sound", 1) == 1) {
										AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
								}
								step = 10;
							
						}
						GUI.Label(new Rect(((Screen.width - 1380*scl)/2) + (75*scl), _y, 420*scl, 80*scl),textes[ilang][13], label);
						_y += yh;
				}
				// The credits screen places the logo, the credit line and the exit button at 1/6,
				// 3/6 and 4/6 of the screen height; exit returns to step 0.
				if (step == 10){
				
						GUI.DrawTexture(new Rect((Screen.width - 480*scl)/2, Screen.height*1/6, 480*scl, 320*scl), logo, ScaleMode.ScaleToFit, true);
						GUI.Label(new Rect(((Screen.width - 600*scl)/2), Screen.height*3/6, 600*scl, 80*scl), "by Sam Porter  ", label);
						if (GUI.Button(new Rect(((Screen.width - 420*scl)/2), Screen.height*4/6, 420*scl, 80*scl), buttonTexture, GUI.skin.label))
						{
								if (PlayerPrefs.GetInt("sound", 1) == 1) {
										AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
								}
								step = 0;
						}
						GUI.Label(new Rect(((Screen.width - 420*scl)/2), Screen.height*4/6, 420*scl, 80*scl), "exit", label);
				
				}
		
				
				
		}	
	
		/// <summary>
		/// Draws s glyph by glyph from a 1024-pixel font atlas of 128-pixel cells, laid out six
		/// cells per row. Every character advances the pen by fontsize*scale, even a skipped space,
		/// so spaces leave a gap. x and y are offsets from the panel corner used in OnGUI.
		/// </summary>
		private void write (string s, float x, float y, Texture font, float scale)
		{
				char[] cs = s.ToCharArray();
				float posX = 0;
				float posY = 0;
				for (int i = 0; i < cs.Length; i++)
				{			
						int cell = 0;
						char c = cs[i];
						if(c == ' ')
						{
								continue;
						}

						// Lowercase a to z map to cells 0 to 25, '0' to ':' map to 30 to 40, and
						// '%' maps to 27. Any other character, including uppercase letters, keeps
						// cell 0.
						if(c >= 'a'){
								if(c <= 'z')
										cell = c-'a';
						}				
						if(c >= '0'){
								if(c <= ':')
										cell = c-'0'+30;
						}		
						if(c == '%'){
								cell = 27;
						}
						// cell/6 is integer division. Example: 'h' is cell 7, so posY is 1 and
						// posX is 1, giving texture coordinates (0.125, 0.75).
						posY = Mathf.Floor(cell/6);
						posX = cell-(posY*6);
						// GUI texture coordinates start at the bottom, so row 0 of cells is read
						// from y = 896/1024 and later rows lie lower.
						GUI.DrawTextureWithTexCoords(new Rect(((Screen.width - 1380*scl)/2)+x+i*fontsize*scale, ((Screen.height - 900*scl)/2)+y, fontsize*scale, fontsize*scale),  font, new Rect(posX * 128/1024, (896 - posY * 128)/1024, 0.125f, 0.125f), true);
				}	
		}

		/// <summary>
		/// Builds the league's calendar once (TeamSelection.nteams teams). If "ligueday" already exists, the saved calendar is
		/// kept.
		/// </summary>
		void calculateChamp ()
		{
				// A stored -1, the default when the key is absent, means no calendar exists yet.
				if(PlayerPrefs.GetInt("ligueday", -1) == -1)
				{
						int nTeams = TeamSelection.nteams;
						
						// Team objects hold the list of opponents each team still has to meet;
						// Encuentros collects every pair written so far.
						Team[] Equipos = new Team[nTeams];
						List<Renc> Encuentros = new List<Renc>();
						for (int i=0; i<nTeams; i++)
						{
								Debug.Log("pop :"+i);
								Team eq = new Team();
								eq.index = i;
								eq.nplayed = 0;
								// Each team starts with the nTeams - 1 other team ids it has not yet been
								// drawn against.
								eq.matches = new List<int>();
								for (int j = 0; j < nTeams; j++) {
										if (j != i) { // if my index is not equal to n j
										eq.matches.Add (j);
										}
								}
								Equipos[i] = eq;
						}
				
				
						// There are nTeams - 1 days with at most 10 matches each. A team is skipped on day
						// j if it was already drawn that day (drawn), either as home or as an opponent.
						for (int j = 0; j < nTeams - 1; j++) {
								// Counts the matches stored for day j; it is used as the match
								// number in the PlayerPrefs keys, so match numbers run from 0 with
								// no gaps.
								int nObtenidos = 0;
								List<int> drawn = new List<int>();
								for (int i = 0; i < nTeams; i++) {
										Renc e = new Renc ();
										Team eq1 = Equipos [i];
										if (drawn.Contains(eq1.index) || nObtenidos >= 10)
												continue;
										// Random opponent from the teams still remaining that are not
										// drawn yet that day; a team with none sits the day out. Both
										// sides remove each other so the pair is never drawn again
										// from either list.
										List<int> free = eq1.matches.FindAll(t => !drawn.Contains(t));
										if (free.Count == 0)
												continue;
										eq1.nplayed++;
										// Random.Range with int bounds excludes the upper bound,
										// so idx is always an element of free.
										int idx = free [UnityEngine.Random.Range (0, free.Count)];
										Team eq2 = Equipos [idx];
										eq1.matches.Remove (idx);
										drawn.Add (eq1.index);
										drawn.Add (idx);
				
										// Removes eq1 from eq2's remaining opponents, so the pair
										// cannot be drawn again from eq2's side.
										for (int match = 0; match < eq2.matches.Count; match++)
										{
												if (eq2.matches [match] == eq1.index) {
														eq2.matches.RemoveAt (match);
														eq2.nplayed++;
												}
										}
										// Checks the pair in both orders against all matches
										// stored so far; a pair already present is only logged and
										// does not use up a match slot.
										bool newPair = true;
										for (int k = 0; k < Encuentros.Count; k++) {
												if ((Encuentros [k].team1 == eq1.index && 
								Encuentros [k].team2 == eq2.index) ||
								(Encuentros [k].team2 == eq1.index && 
								Encuentros [k].team1 == eq2.index)) {
														newPair = false;
												}
							
										}
										if (newPair)	{
												e.team1 = eq1.index;
												e.team2 = eq2.index;
												Encuentros.Add (e);									
												// The keys look like "day3match2team1"; team1 is
												// always the team whose loop turn made the draw.
												PlayerPrefs.SetInt("day" + j + "match" + nObtenidos + "team1", e.team1);
												PlayerPrefs.SetInt("day" + j + "match" + nObtenidos + "team2", e.team2);
												nObtenidos++;
								
			
										}else
										{
												Debug.Log("already played " + eq1.index + "/" + eq2.index);
										}
								}
						}	
						Debug.Log(Encuentros.Count.ToString()+" total matches");	
						// Setting "ligueday" to 0 marks the calendar as stored, so later calls
						// skip generation.
						PlayerPrefs.SetInt("ligueday", 0);
				}
		
		}
}
