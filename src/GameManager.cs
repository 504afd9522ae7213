using UnityEngine;

/// <summary>
/// The match in stadium1, and the calendar, score and table storage that the other scenes read.
/// Team 1 is the player's team, team 2 the opponent.
/// </summary>
public class GameManager : MonoBehaviour
{
	/// <summary>
	/// 0: team 1 attacks +z.
	/// </summary>
	public static int teamcontrolled = 0;
	public static int team1Score;
	public static int team2Score;
	public static Player[] team1Players;
	public static Player[] team2Players;
	public static int halftime;
	/// <summary>
	/// Formations, 1 to 5, indexing Strategy3D.start_positions.
	/// </summary>
	public static int configuration;
	public static int oppoconfiguration;
	/// <summary>
	/// Prefab of a footballer.
	/// </summary>
	public GameObject player;
	int steps;
	int endcountdown;

	public static int getTeam1(int day, int j){
		return PlayerPrefs.GetInt("day"+day+"match"+j+"team1", -1);
	}

	public static int getTeam2(int day, int j){
		return PlayerPrefs.GetInt("day"+day+"match"+j+"team2", -1);
	}

	public static int getScore(int day, int team){
		return PlayerPrefs.GetInt("day"+day+"score"+team, 0);
	}

	public static int getRank(int i){
		return PlayerPrefs.GetInt("rank"+i, 0);
	}

	public static void setRank(int i, int v){
		PlayerPrefs.SetInt("rank"+i, v);
	}

	public static int getAverage(int i){
		return PlayerPrefs.GetInt("average"+i, 0);
	}

	public static void setAverage(int i, int v){
		PlayerPrefs.SetInt("average"+i, v);
	}

	void Start(){
		team1Score = 0;
		team2Score = 0;
		team1Players = new Player[11];
		team2Players = new Player[11];
		for(int i=0;i<11;i++){
			Vector4 p1 = Strategy3D.start_positions[configuration][i];
			Vector4 p2 = Strategy3D.start_positions[oppoconfiguration][i];
			team1Players[i] = makePlayer(i, 0, new Vector3(-p1.x, 0, -p1.y));
			team2Players[i] = makePlayer(i, 1, new Vector3(p2.x, 0, p2.y));
		}
		Ball.holded = team1Players[1].number;
		Ball.butcountdown = 50;
	}

	Player makePlayer(int number, int teamindex, Vector3 position){
		GameObject o = Instantiate(player, position, player.transform.rotation) as GameObject;
		Player p = o.GetComponent("Player") as Player;
		p.number = number;
		p.teamindex = teamindex;
		return p;
	}

	void FixedUpdate(){
		if(endcountdown>0){
			if(--endcountdown==0) Application.LoadLevel(Menu3D.gameType==1 ? "Results" : "Menu");
			return;
		}
		Player.phase = (Ball.butcountdown>0) ? 1 : 10;
		if(++steps<2700) return;
		steps = 0;
		if(halftime==0){
			halftime = 1;
			Ball.holded = team2Players[1].number+team2Players[1].teamindex*11;
			Ball.butcountdown = 250;
		}
		else{
			Player.phase = 2;
			if(Menu3D.gameType==1) storeDay();
			endcountdown = 250;
		}
	}

	/// <summary>
	/// Plays the day's fixtures: the player's match takes the match score, the others are drawn
	/// from the teams' strengths. Goals, points and goal difference are stored.
	/// </summary>
	void storeDay(){
		int day = PlayerPrefs.GetInt("ligueday", 0);
		for(int j=0;j<10;j++){
			int t1 = getTeam1(day, j);
			int t2 = getTeam2(day, j);
			if(t1==-1 || t2==-1) continue;
			int s1, s2;
			if(t1==TeamSelection.playerTeam && t2==OpponentSelection.opponentTeam){
				s1 = team1Score;
				s2 = team2Score;
			}
			else if(t2==TeamSelection.playerTeam && t1==OpponentSelection.opponentTeam){
				s1 = team2Score;
				s2 = team1Score;
			}
			else{
				s1 = Random.Range(0, TeamSelection.strength2014[t1]/20);
				s2 = Random.Range(0, TeamSelection.strength2014[t2]/20);
			}
			PlayerPrefs.SetInt("day"+day+"score"+t1, s1);
			PlayerPrefs.SetInt("day"+day+"score"+t2, s2);
			setRank(t1, getRank(t1)+(s1>s2 ? 3 : (s1==s2 ? 1 : 0)));
			setRank(t2, getRank(t2)+(s2>s1 ? 3 : (s1==s2 ? 1 : 0)));
			setAverage(t1, getAverage(t1)+s1-s2);
			setAverage(t2, getAverage(t2)+s2-s1);
		}
	}
}
