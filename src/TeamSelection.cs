/*
 * Sets up a screen where the player picks a team from the league chosen by icountry. Start resets
 * saved league progress, chooses a text language, fills the static team tables, loads each team's
 * jersey textures and places one shirt object per team in a 5-column, 4-row grid. Each frame,
 * OnGUI draws a name label and an invisible click area over each shirt, plus a title drawn from a
 * bitmap font by write. Clicking a shirt stores the choice in static fields and PlayerPrefs, then
 * loads the "Menu" scene.
 */
using UnityEngine;

public class TeamSelection : MonoBehaviour
{
    public GameObject shirt;
	public GameObject[] shirts;
    public Texture font1;
	public Texture emptyTexture;
	public static Texture[] teamJerseys;
	public static Texture[] teamJerseys_b;
	public static string[][] teamNames;
    int size;
	private int nsentences=1;
    private int group=-1;

	public static int nteams=20;
	public static int icountry=1;
	public static string[] country = new string[6];
	public static int[][] teamColors = new int[5][];

	public static int[] strength2014 = new int[20];

	public static int competion=1;

	public Font[] font0;
	
	GUIStyle style1;

	private float scl;
	private float fontsize;
	private string[][] textes;

	public static int ilang=1;
	public static int nlang=6;

	public static int playerTeam;

    public AudioClip buttonClip;
    
    void Start()
    {
        // Puts the league back at its start: "ligueday" becomes -1, and rank and average become 0
        // for all 20 slots.
        PlayerPrefs.SetInt("ligueday",-1);
		for(int i=0;i<20;i++){
			GameManager.setRank(i,0);
			GameManager.setAverage(i,0);
		}
		PlayerPrefs.SetInt("registered",0);
        country[0] = "france";
        country[1] = "england";
        country[2] = "germany";
        country[3] = "italy";
		country[4] = "spain";

        // In debug mode ilang is left as it was. Any system language not listed here falls back to
        // 0.
        if(!Menu3D.debug){
		switch (Application.systemLanguage)
		{
			case SystemLanguage.English:
				ilang=0;
				break;
			case SystemLanguage.French:
				ilang=1;
				break;
			case SystemLanguage.Spanish:
				ilang=2;
				break;
			case SystemLanguage.German:
				ilang=3;
				break;
			case SystemLanguage.Italian:
				ilang=4;
				break;
			default:
				ilang=0;
				break;
		}
        }
        // Each language row holds nsentences entries. Only index 0 is filled below.
        textes = new string[nlang][];
		for(int i=0; i<nlang; i++){
            textes[i] = new string[nsentences];
		}

		teamColors[0]=new int[]{1,0,2,3,4,4,1,0,0,1,2,2,0,0,1,2,2,0,2,0};
		teamColors[1]=new int[]{1,2,1,2,1,4,1,1,0,0,0,4,1,0,1,0,4,1,2,0};
		teamColors[2]=new int[]{2,0,1,0,4,3,2,4,1,3,1,4,2,2,4,1,4,4};
		teamColors[3]=new int[]{0,2,1,1,1,4,2,0,1,6,1,0,2,2,6,0,4,4,4,1};
		teamColors[4]=new int[]{0,0,4,4,6,1,4,1,1,4,4,1,0,0,0,0,1,1,2,2};
		
		
		textes[0][0]="choose your team";
		textes[1][0]="choisissez votre equipe";
		textes[2][0]="elige tu equipo";
		textes[3][0]="wähle dein mannschaft";
		textes[4][0]="scegli il tua squadra";
		textes[5][0]="choisissez votre pays";
        
		// Each threshold overwrites the one before, so the largest match wins. For example, a
		// width of 1000 gives size 3 and fscale 0.8, so fontsize is 128*0.8*0.4 = 40.96.
		size=1;
		float fscale=0.2f;
		if(Screen.width>=600){
			size=2;
			fscale=0.5f;
		}
		if(Screen.width>=900){
			size=3;
			fscale=0.8f;
		}
		
		if(Screen.width>=1280){
			size=4;
			fscale=1.0f;
		}
		if(Screen.width>=1600){
			size=5;
			fscale=1.5f;
		}
		
		// scl is the smaller ratio to a 1280x800 reference. At 1920x1080 that is min(1.35, 1.5) =
		// 1.35.
		float scaleH = Screen.height/800.0f;
		float scaleV = Screen.width/1280.0f;
		scl=(scaleH<scaleV)?scaleH:scaleV;
		fontsize = 128*fscale*0.4f;
		
		teamNames=new string[20][];
		teamJerseys=new Texture[20];
		teamJerseys_b=new Texture[20];
		shirts=new GameObject[20];

		teamNames[0]=new string[]{"paris","monaco","lille","saint etienne","lyon","marseille","bordeaux","lorient","toulouse","bastia","reims","rennes","nantes","evian","montpellier","guinguamp","nice","metz","lens","caen"};
		teamNames[1]=new string[]{"man city","liverpool","chelsea","arsenal","everton","tottenham","man united","southampton","stoke city","newcastle","crystal palace","swansea","west ham","sunderland","aston villa","hull city","west bromwich","leicester","burnley","qpr"};
		teamNames[2]=new string[]{"munich","dortmund","shalke","leverkusen","wolsfburg","monchengladbach","mainz","augsburg","hoffenheim","hannover","berlin","bremen","frankfurt","freiburg","stuttgart","paderborn","koln","hamburger","",""};
		teamNames[3]=new string[]{"juventus","as roma","napoli","fiorentina","inter milan","parma","torino","ac milan","lazio","verona","atalanta","udinese","genoa","cagliari","chievo","sassuolo","palermo","cesena","bergamo","empoli",""};
		teamNames[4]=new string[]{"atletico","barcelona","real","sevilla","villareal","real sociedad","valencia","celta vigo","levante","malaga","vallecano","getafe","espanyol","granada","elche","almeria","la coruna","cordoba","bilbao","eibar"};

		// Slot 0 gets 120, and each later slot gets 2 less, down to 82 for slot 19.
		for(int i=0;i<20;i++){
			strength2014[i]=(120-i*2);
		}

		// Textures are loaded from "dresses/<country>/<team name>", along with a second "_b"
		// variant, for the league chosen by icountry.
		for(int i=0;i<nteams;i++){
			teamJerseys[i]=(Texture)Resources.Load("dresses/"+country[icountry]+"/"+teamNames[icountry][i],typeof(Texture) );
			teamJerseys_b[i]=(Texture)Resources.Load("dresses/"+country[icountry]+"/"+teamNames[icountry][i]+"_b",typeof(Texture) );
		}
		// i is the row and j the column, and the slot is i*5+j. Slot 7 is row 1, column 2, placed
		// at (15.2, 8, 0).
		for(int j=0;j<5;j++){
			for(int i=0;i<4;i++){
				if((i*5+j)<nteams){
					GameObject shirt_=(GameObject)Instantiate(shirt, new Vector3(0.5f+j*7.35f,12-i*4.0f,0.0f), shirt.transform.rotation);
					MeshRenderer rend = (MeshRenderer)shirt_.GetComponent("MeshRenderer");
					rend.materials[0].mainTexture = teamJerseys[i*5+j];
					shirts[i*5+j]=shirt_;
				}
			}
		}
		
		style1 = new GUIStyle();
		// font0 is indexed by size-1, so it needs one entry for each size up to 5.
		style1.font=font0[size-1];
		style1.normal.textColor = Color.white;
		style1.alignment=TextAnchor.MiddleCenter;
        
        if(PlayerPrefs.GetInt("registered",1)==0)
        {
            Debug.Log("setads");
            // A width of 480 gets the fixed-size banner; 768, or any width of 800 or more, gets
            // the smart banner.
            if(Screen.width<800 && Screen.width%768!=0)
                AdMob.createBanner ("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/0000000001", AdMobBanner.BANNER, AdMobLocation.TOP_LEFT);
            else
                AdMob.createBanner ("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/0000000001", AdMobBanner.SMART_BANNER, AdMobLocation.TOP_LEFT);
            AdMob.requestInterstital ("ca-app-pub-0000000000000000/0000000002", "ca-app-pub-0000000000000000/0000000003");
        }
    }
            
    void Update()
    {

    }
    
    void OnGUI()
    {
		GUI.skin.label.alignment= TextAnchor.MiddleCenter;
		
		for(int i=0;i<nteams;i++){
			ShowObjectNameInGUIForObject(shirts[i],i);
		}
		// The text offset is Length*fontsize*(15/Length)/2 = 7.5*fontsize. Because scale is
		// 15/Length, the title always spans 15 glyph widths, centred on 690*scl, whatever its
		// length.
		write(textes[ilang][0],690.0f*scl-textes[ilang][0].Length*fontsize*(15.0f/textes[ilang][0].Length)/2,75*scl,15.0f/textes[ilang][0].Length);
	}
	
	void ShowObjectNameInGUIForObject(GameObject targetObject, int i)
    {
        Vector2 pos = Camera.main.WorldToScreenPoint (targetObject.transform.position);
 		// WorldToScreenPoint counts y from the bottom while GUI counts from the top, so y is
 		// flipped.
 		pos.y = Screen.height - pos.y;
 		// Shifts left by half of the 40*size label width to centre the label on the shirt.
 		pos.x=pos.x-40*size*0.5f;
		// The two height terms come to -Screen.height/120, lifting the label slightly.
		GUI.Label(new Rect(pos.x, pos.y + Screen.height/60.0f - Screen.height/40.0f, 40*size, 15*size), teamNames[icountry][i],style1);

		// emptyTexture drawn with the label skin makes an invisible click area above the name.
		if(GUI.Button(new Rect(pos.x+Screen.width/40.0f, pos.y-(Screen.height)/11.0f, 100*scl, 120*scl), emptyTexture,GUI.skin.label)){
			if(PlayerPrefs.GetInt("sound",1)==1)
            AudioSource.PlayClipAtPoint(buttonClip,Camera.main.transform.position);
			playerTeam=i;
        	
			Menu3D.rank=-1;
	
			// Each slot maps to its own team index, and every team score is set to 0.
			for(int j=0;j<nteams;j++){
				PlayerPrefs.SetInt("team_"+j,j);
			}
			for(int j=0;j<nteams;j++){
				PlayerPrefs.SetInt("team_sc_"+j,0);
			}
            
			// group starts at -1 and is never changed in this class.
			Menu3D.groupe=group;
            
			Application.LoadLevel("Menu");
		}
    }
    	
	void write(string s, float x, float y, float scale){
		float newX=0;
		float newY=0;
		char[] charList=s.ToCharArray();
		for(int i=0;i<charList.Length;i++){
			int cell=0;
			char curChar=charList[i];
			// i still advances on a space, so a space leaves a one-glyph gap.
			if(curChar==' ') continue;
			if(curChar>='a' && curChar<='z'){
				cell=curChar-'a';
			}
			
			// '0'..':' map to cells 30..40. Any character not matched here keeps cell 0, the 'a'
			// glyph.
			if(curChar>='0' && curChar<=':'){
				cell=curChar-18;
			}
			
			if(curChar=='%'){
				cell=27;
			}
			
			// Cells are laid out six per row. For 'h', cell 7 gives row 1, column 1.
			newY=Mathf.Floor(cell/6);
			newX=cell-newY*6;
			
			// Texture coordinates count from the bottom: row 0 starts at 896/1024 = 0.875, and
			// each cell is 0.125 square. 'h' samples from (0.125, 0.75).
			GUI.DrawTextureWithTexCoords(new Rect((Screen.width-1380*scl)/2+x+i*fontsize*scale,(Screen.height-900*scl)/2+y,fontsize*scale,fontsize*scale),font1,new Rect(newX*128/1024.0f,(896-newY*128)/1024.0f,0.125f,0.125f),true);
		}
	}
}
