/*
 * Drives the game through Host one command at a time and checks what the engine was asked to do.
 * Each test restarts from the league screen with run, then inspects the printed frame text,
 * PlayerPrefs and the static fields of the scene classes. find, jersey, fixtures and linesman read
 * the live scene or the stored calendar. friendly and championshipDay put a match in a known state
 * first. Engine state is global, so each test depends on run resetting it through Host.start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job through the host, from the first scene, as the program joins the scenes. Buttons:
// ChampSelection 1 England, 2 Germany; Menu 0 friendly, 1 championship, 2 sound, 3 shadows,
// 4 change team, 5 credits; Strategy 0-4 formations, 5 play; Opponent, Results, Rank 0.
public class JobTests
{
	/// <summary>
	/// Returns the output of the last command, or the first scene's output when no command is
	/// given.
	/// </summary>
	static string run (params string[] commands)
	{
		// The first two letters pick the language, so "en" maps to SystemLanguage.English and the
		// English team names and labels are used.
		Environment.SetEnvironmentVariable ("LANG", "en_US.UTF-8");
		string s = Host.start ();
		foreach (string c in commands)
			s = Host.command (c);
		return s;
	}

	static string cmd (string c)
	{
		return Host.command (c);
	}

	static T find<T> () where T : Component
	{
		// First throws InvalidOperationException when no scene object carries a T, so a wrong
		// scene fails loudly.
		return (T)GameObject.scene.Select (o => o.GetComponent (typeof(T))).First (c => c != null);
	}

	static string jersey (GameObject model)
	{
		// Resources.Load names each texture after its asset path, so the result reads like
		// "dresses/england/liverpool".
		Transform body = model.transform.Cast<Transform> ().First ();
		return ((SkinnedMeshRenderer)body.GetComponent ("SkinnedMeshRenderer")).materials [0].mainTexture.name;
	}

	static List<(int day, int a, int b)> fixtures ()
	{
		List<(int, int, int)> f = new List<(int, int, int)> ();
		// Scans 20 days of 10 slots; a first team of -1 marks an empty slot and is skipped.
		for (int day = 0; day < 20; day++)
			for (int j = 0; j < 10; j++)
				if (GameManager.getTeam1 (day, j) != -1)
					f.Add ((day, GameManager.getTeam1 (day, j), GameManager.getTeam2 (day, j)));
		return f;
	}

	// Liverpool against Chelsea in 4-4-2 against 4-4-2 (the opponent's formation is random), once
	// a championship calendar stands.
	static void friendly ()
	{
		// Picks England and Liverpool, enters the championship, then escapes to the menu. From
		// there it goes friendly, Chelsea, formation 0, play. Formation button n sets
		// configuration n + 1, so both sides use start_positions[1].
		run ("click 1", "click 1", "click 1", "key escape", "click 0", "click 2", "click 0", "click 5");
		GameManager.oppoconfiguration = 1;
		cmd ("click 0");
	}

	// Liverpool's championship match of the day, won 1-0; home, when given, has Liverpool away.
	static string championshipDay (int day = 0, int home = -1)
	{
		// The third click enters the championship and sets ligueday to 0, so the overrides below
		// must come after it.
		run ("click 1", "click 1", "click 1");
		PlayerPrefs.SetInt ("ligueday", day);
		if (home >= 0) {
			// Rewrites slot 0 of that day so home meets Liverpool (team 1) as the second team.
			PlayerPrefs.SetInt ("day" + day + "match0team1", home);
			PlayerPrefs.SetInt ("day" + day + "match0team2", 1);
		}
		cmd ("click 0");
		cmd ("click 5");
		GameManager.oppoconfiguration = 1;
		cmd ("click 0");
		// Sixty frames reach kick-off; "kick 1 40" scores within 70 frames. 5700 more frames pass
		// full time, which falls 5650 frames after kick-off.
		cmd ("frames 60");
		cmd ("kick 1 40");
		return cmd ("frames 5700");
	}

	static SideRefereePlayer linesman (bool right)
	{
		// The right linesman stands at positive x (+35 in the last test), so the sign of orix
		// tells the two apart.
		return GameObject.FindGameObjectsWithTag ("linesman").Select (o => (SideRefereePlayer)o.GetComponent (typeof(SideRefereePlayer))).First (l => (l.orix > 0) == right);
	}

	[Fact]
	public void leagueChoiceSetsCountryAndTeamCount ()
	{
		Assert.StartsWith ("== ChampSelection", run ());
		string s = cmd ("click 2");
		Assert.Equal (2, TeamSelection.icountry);
		// The second run starts the host again, so the England choice is checked from a fresh
		// league screen.
		Assert.Equal (18, TeamSelection.nteams);
		Assert.Contains ("load SelectPlayerTeam", s);
		run ("click 1");
		Assert.Equal (1, TeamSelection.icountry);
		Assert.Equal (20, TeamSelection.nteams);
	}

	[Fact]
	public void teamChoiceStartsASeasonAndShowsTheLeaguesShirts ()
	{
		run ();
		// Leftover season state is planted first, to show that choosing a league clears it.
		PlayerPrefs.SetInt ("ligueday", 4);
		GameManager.setRank (19, 9);
		GameManager.setAverage (0, -3);
		string s = cmd ("click 2");
		Assert.Equal (-1, PlayerPrefs.GetInt ("ligueday", 0));
		Assert.Equal (0, GameManager.getRank (19));
		Assert.Equal (0, GameManager.getAverage (0));
		Assert.Contains ("ad banner SMART_BANNER", s);
		Assert.Contains ("ad interstitial", s);
		Assert.Contains ("button 17: emptyTexture hamburger", s);
		// 18 teams give buttons 0 to 17 only.
		Assert.DoesNotContain ("button 18", s);
		GameObject shirt = find<TeamSelection> ().shirts [17];
		Assert.Equal ("dresses/germany/hamburger", ((MeshRenderer)shirt.GetComponent ("MeshRenderer")).materials [0].mainTexture.name);
		float y = shirt.transform.eulerAngles.y;
		cmd ("frames 10");
		// Shirts turn 0.5 degrees a frame: 10 frames add 5.
		Assert.Equal (y + 5, shirt.transform.eulerAngles.y, 3);
		// Choosing team 3 must set team_3 to 3 and reset this preset 7 to 0.
		PlayerPrefs.SetInt ("team_sc_3", 7);
		s = cmd ("click 3");
		Assert.Equal (3, TeamSelection.playerTeam);
		Assert.Equal (3, PlayerPrefs.GetInt ("team_3", -1));
		Assert.Equal (0, PlayerPrefs.GetInt ("team_sc_3", -1));
		Assert.Contains ("load Menu", s);
	}

	[Fact]
	public void mainMenuShowsTheTeamInItsJersey ()
	{
		string s = run ("click 1", "click 1");
		// The strength is 120 - 2 × team index, so Liverpool at index 1 shows 118%.
		Assert.Contains ("== Menu\ntexture: screen\ntexture: titles1\ntext: your\ntext: team\ntext: liverpool\ntext: strength\ntext: 118%", s);
		GameObject model = find<Menu3D> ().player;
		Assert.Equal ("dresses/england/liverpool", jersey (model));
		Assert.Equal ("still", model.animation.playing);
		// The angle is read after one frame, so the 4 frames that follow add 1 degree at 0.25 a
		// frame.
		cmd ("frames 1");
		float y = model.transform.eulerAngles.y;
		cmd ("frames 4");
		Assert.Equal (y + 1, model.transform.eulerAngles.y, 3);
		Assert.Contains ("load SelectOppoTeam", cmd ("click 0"));
	}

	[Fact]
	public void menuSettingsFlipSoundAndShadows ()
	{
		run ("click 1", "click 1");
		string s = cmd ("click 2");
		Assert.Equal (0, PlayerPrefs.GetInt ("sound", 1));
		Assert.Contains ("button 2: buttonTexture sound fx off", s);
		// The click that turns sound off plays no click sound, and neither does the shadows click
		// that follows it.
		Assert.DoesNotContain ("sound buttonClip", s);
		s = cmd ("click 3");
		Assert.Equal (0, PlayerPrefs.GetInt ("shad", 1));
		Assert.Contains ("button 3: buttonTexture shadows off", s);
		Assert.DoesNotContain ("sound buttonClip", s);
		s = cmd ("click 2");
		Assert.Contains ("button 2: buttonTexture sound fx on", s);
		// Turning sound back on plays the click sound at once.
		Assert.Contains ("sound buttonClip", s);
		Assert.Contains ("button 3: buttonTexture shadows on", cmd ("click 3"));
		Assert.Contains ("load SelectPlayerTeam", cmd ("click 4"));
	}

	[Fact]
	public void creditsComeBackAndEscapeQuits ()
	{
		run ("click 1", "click 1");
		string s = cmd ("click 5");
		Assert.Contains ("texture: logo\nlabel: by Sam Porter", s);
		Assert.Contains ("button 0: buttonTexture exit", s);
		Assert.DoesNotContain ("friendly", s);
		// In the credits, button 0 is the exit, and it brings back the menu and its credits
		// button.
		Assert.Contains ("button 5: buttonTexture credits", cmd ("click 0"));
		Assert.EndsWith ("sound buttonClip\nquit\n", cmd ("key escape"));
		Assert.True (Application.quitting);
	}

	[Fact]
	public void championshipCalendarPairsTeamsAtMostOnceOncePerSeason ()
	{
		Assert.Contains ("load Strategy", run ("click 1", "click 1", "click 1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ligueday", -1));
		var calendar = fixtures ();
		// Twenty days of at most 10 matches allow 200 slots, but 20 teams have only C(20,2) = 190
		// distinct pairs.
		Assert.InRange (calendar.Count, 100, 190);
		// Pairs are ordered smaller team first, so home and away versions of one meeting count as
		// a duplicate.
		Assert.Equal (calendar.Count, calendar.Select (f => (Math.Min (f.a, f.b), Math.Max (f.a, f.b))).Distinct ().Count ());
		Assert.All (calendar, f => Assert.True (f.a != f.b && f.a < 20 && f.b < 20));
		Assert.All (calendar.GroupBy (f => f.day), d => Assert.True (d.Count () <= 10));
		// No team plays twice in a day: n matches must involve 2n distinct teams.
		Assert.All (calendar.GroupBy (f => f.day), d => Assert.Equal (2 * d.Count (), d.SelectMany (f => new[] { f.a, f.b }).Distinct ().Count ()));
		cmd ("key escape");
		cmd ("click 1");
		// Entering the championship again keeps the same calendar.
		Assert.Equal (calendar, fixtures ());
	}

	[Fact]
	public void germanCalendarHoldsOnlyTheLeaguesTeams ()
	{
		run ("click 2", "click 0", "click 1");
		// The German league has 18 teams, so at most C(18,2) = 153 pairs.
		Assert.InRange (fixtures ().Count, 80, 153);
		Assert.All (fixtures (), f => Assert.True (f.a < 18 && f.b < 18));
	}

	[Fact]
	public void opponentChoiceShowsTheLeaguesShirtsAndStrengths ()
	{
		string s = run ("click 2", "click 0", "click 0");
		Assert.StartsWith ("== SelectOppoTeam", s);
		// The same 120 - 2 × index rule: index 1 shows 118%, index 5 shows 110%.
		Assert.Contains ("button 1: emptyTexture dortmund / strength 118%", s);
		Assert.Contains ("button 5: emptyTexture monchengladbach / strength 110%", s);
		Assert.Equal (18, find<OpponentSelection> ().shirts.Count (o => o != null));
		s = cmd ("click 4");
		Assert.Equal (4, OpponentSelection.opponentTeam);
		Assert.Contains ("load Strategy", s);
		// Backs out to the menu, into the friendly opponent screen again, and escapes from it.
		cmd ("key escape");
		cmd ("click 0");
		Assert.Contains ("load Menu", cmd ("key escape"));
	}

	[Fact]
	public void formationChoiceDrawsItsMarksAndIsPlayed ()
	{
		string s = run ("click 1", "click 1", "click 1", "click 3");
		// The formation's label text comes just before the formation buttons.
		Assert.Contains ("text: 2 4 4\nbutton 0", s);
		List<Rect> marks = GUI.drawn.FindAll (d => d.kind == "texture" && d.texture.name == "mark").ConvertAll (d => d.rect);
		Assert.Equal (11, marks.Count);
		// Button 3 is formation 4 in start_positions, hence the configuration of 4 asserted below.
		Vector4[] p = Strategy3D.start_positions [4];
		for (int i = 1; i < 11; i++) {
			// Marks keep the formation's shape: x offsets are scaled by 7 and y offsets by 12,
			// measured from the first player's mark.
			Assert.Equal ((p [i].x - p [0].x) * 7, marks [i].x - marks [0].x, 3);
			Assert.Equal ((p [i].y - p [0].y) * 12, marks [i].y - marks [0].y, 3);
		}
		s = cmd ("click 5");
		Assert.Equal (4, GameManager.configuration);
		Assert.Contains ("load Opponent", s);
		Assert.Contains ("load Menu", run ("click 1", "click 1", "click 1", "key escape"));
	}

	[Fact]
	public void championshipOpponentIsTheDaysFixture ()
	{
		string s = run ("click 1", "click 1", "click 1", "click 0", "click 5");
		int o = OpponentSelection.opponentTeam;
		// Liverpool may be either side of its day-0 fixture.
		Assert.Contains (fixtures (), f => f.day == 0 && ((f.a == 1 && f.b == o) || (f.a == o && f.b == 1)));
		Assert.Contains ("text: your\ntext: opponent\ntext: " + TeamSelection.teamNames [1] [o] + "\ntext: strength\ntext: " + (120 - 2 * o) + "%", s);
		// oppoconfiguration is one more than the opponent's strategy index, the same offset the
		// player's formation uses.
		Assert.Equal (Opponent.strategy + 1, GameManager.oppoconfiguration);
		Assert.Contains ("text: " + Strategy3D.strats [Opponent.strategy] + "\ntext: championship", s);
		// A stale halftime flag is planted, to show that starting the match resets it.
		GameManager.halftime = 1;
		s = cmd ("click 0");
		Assert.Equal (0, GameManager.halftime);
		Assert.Contains ("load stadium1", s);
	}

	[Fact]
	public void opponentWithoutFixtureIsDrawnAndKeptInSlotNine ()
	{
		run ("click 1", "click 1", "click 1");
		PlayerPrefs.SetInt ("ligueday", 19);
		cmd ("click 0");
		cmd ("click 5");
		// The drawn opponent is never Liverpool itself, and it is written to day 19, slot 9, with
		// Liverpool first.
		Assert.NotEqual (1, OpponentSelection.opponentTeam);
		Assert.Equal (1, GameManager.getTeam1 (19, 9));
		Assert.Equal (OpponentSelection.opponentTeam, GameManager.getTeam2 (19, 9));
	}

	[Fact]
	public void friendlyOpponentWearsItsAlternateJerseyOnlyOnAColourClash ()
	{
		// Chelsea clashes with the player's team and takes its _b jersey; the pairs at 362 and 364
		// keep their usual jerseys.
		string s = run ("click 1", "click 0", "click 0", "click 2", "click 5");
		Assert.Contains ("text: chelsea", s);
		Assert.Contains ("text: friendly", s);
		Assert.Equal ("dresses/england/chelsea_b", jersey (find<Opponent> ().player));
		run ("click 1", "click 8", "click 0", "click 9", "click 5");
		Assert.Equal ("dresses/england/newcastle", jersey (find<Opponent> ().player));
		run ("click 1", "click 0", "click 0", "click 1", "click 5");
		Assert.Equal ("dresses/england/liverpool", jersey (find<Opponent> ().player));
	}

	[Fact]
	public void goalCountsForTheScoringSideAndTheConcedingSideKicksOff ()
	{
		friendly ();
		for (int i = 0; i < 11; i++) {
			Vector4 p = Strategy3D.start_positions [1] [i];
			// Team 1 starts mirrored through the centre spot: a start position (x, y) maps to
			// world (-x, -y) on the x/z plane.
			Assert.Equal ((-p.x, -p.y), (GameManager.team1Players [i].transform.position.x, GameManager.team1Players [i].transform.position.z));
			Assert.Equal ((p.x, p.y), (GameManager.team2Players [i].transform.position.x, GameManager.team2Players [i].transform.position.z));
		}
		cmd ("frames 60");
		// After 60 frames team 1's player 1 waits on its kick-off spot at z = -1.
		Assert.Equal (-1, GameManager.team1Players [1].transform.position.z);
		cmd ("kick 1 40");
		string s = cmd ("frames 70");
		Assert.Equal ((1, 0), (GameManager.team1Score, GameManager.team2Score));
		Assert.Contains ("sound butClip", s);
		Assert.Equal ("celebrate", GameManager.team1Players [1].animation.playing);
		cmd ("kick 0 -40");
		// A kick during the celebration scores nothing and plays no goal sound.
		Assert.DoesNotContain ("sound butClip", cmd ("frames 20"));
		Assert.Equal (1, GameManager.team1Score);
		cmd ("frames 226");
		// After the celebration the conceding side restarts: player 12 holds the ball, team 2's
		// player 1 stands at z = 1 and the ball is back at z = 0.
		Assert.Equal (12, Ball.lastPlayerTouched);
		Assert.Equal (1, GameManager.team2Players [1].transform.position.z);
		Assert.Equal (0, find<Ball> ().transform.position.z);
		cmd ("kick -1 -40");
		cmd ("frames 70");
		Assert.Equal ((1, 1, 1), (GameManager.team1Score, GameManager.team2Score, Ball.lastscorer));
	}

	[Fact]
	public void outOfPlayRaisesTheFlagOnThatSideUntilTheBallIsBackIn ()
	{
		friendly ();
		cmd ("frames 60");
		cmd ("kick 40 0");
		cmd ("frames 45");
		SideRefereePlayer right = linesman (true);
		Assert.Equal (0, Ball.action);
		// A ball kicked past the right touchline puts the right linesman into action 29 with
		// liftdirection -1, while play stops with Ball.action 0.
		Assert.Equal ((29, -1f), (right.action, right.liftdirection));
		Assert.NotEqual (29, linesman (false).action);
		// The flag goes up some frames later, so frames are stepped until it does, up to 300.
		for (int i = 0; i < 300 && right.animation.playing != "liftflag"; i++)
			cmd ("frames 1");
		Assert.Equal ("liftflag", right.animation.playing);
		cmd ("frames 101");
		Assert.Equal (1, Ball.action);
		// 101 frames later play resumes with the ball placed at x = 33.5, inside the touchline,
		// and the flag is lowered.
		Assert.Equal (33.5f, find<Ball> ().transform.position.x);
		Assert.NotEqual ("liftflag", right.animation.playing);
		// The last touch is given to player 12, and the left linesman then lifts with direction
		// +1.
		Ball.lastPlayerTouched = 12;
		cmd ("kick -80 0");
		cmd ("frames 90");
		Assert.Equal ((29, 1f), (linesman (false).action, linesman (false).liftdirection));
	}

	[Fact]
	public void halftimeGivesTheKickoffToTeamTwoAndAFriendlyEndsInTheMenu ()
	{
		friendly ();
		cmd ("frames 2700");
		// At 2700 frames the first half ends and player 12 holds the ball, so team 2 kicks off the
		// second half.
		Assert.Equal ((1, 12), (GameManager.halftime, Ball.holded));
		cmd ("frames 250");
		Assert.Equal (1, GameManager.team2Players [1].transform.position.z);
		cmd ("frames 2450");
		// 5400 frames in, phase 2 starts and every player walks. The menu follows 250 frames later
		// without touching the table.
		Assert.Equal (2, Player.phase);
		Assert.All (GameManager.team1Players.Concat (GameManager.team2Players), p => Assert.Equal ("walk", p.animation.playing));
		Assert.Contains ("load Menu", cmd ("frames 250"));
		Assert.All (Enumerable.Range (0, 20), i => Assert.Equal (0, GameManager.getRank (i)));
	}

	[Fact]
	public void championshipMatchStoresTheDayAndShowsItsResults ()
	{
		string s = championshipDay ();
		Assert.Contains ("load Results", s);
		int o = OpponentSelection.opponentTeam;
		Assert.Equal (1, GameManager.getScore (0, 1));
		// Liverpool's 1-0 win is worth at least 3 points.
		Assert.True (GameManager.getRank (1) >= 3);
		var day = fixtures ().FindAll (f => f.day == 0);
		int points = Enumerable.Range (0, 20).Sum (GameManager.getRank);
		// Each match adds 2 points to the table when drawn and 3 when won, so the total lies
		// between these bounds.
		Assert.InRange (points, 2 * day.Count, 3 * day.Count);
		// Goal differences cancel out across the table.
		Assert.Equal (0, Enumerable.Range (0, 20).Sum (GameManager.getAverage));
		s = cmd ("frames 1");
		// The first day, index 0, is shown as "day 1".
		Assert.Contains ("label: day 1", s);
		foreach (var f in day)
			Assert.Contains ("label: " + TeamSelection.teamNames [1] [f.a] + " " + GameManager.getScore (0, f.a) + "\nlabel: " + GameManager.getScore (0, f.b) + " " + TeamSelection.teamNames [1] [f.b] + "\n", s);
		Assert.Contains ("load Menu", cmd ("key escape"));
	}

	[Fact]
	public void rankingOrdersByPointsThenGoalDifferenceAndMovesTheDayOn ()
	{
		championshipDay ();
		string s = cmd ("click 0");
		Assert.Contains ("load Rank", s);
		Assert.Equal (1, PlayerPrefs.GetInt ("ligueday", 0));
		// Skips the first label, then reads four labels per team: 20 teams give 80.
		string[] labels = s.Split ('\n').Where (l => l.StartsWith ("label: ")).Select (l => l.Substring (7)).Skip (1).ToArray ();
		Assert.Equal (80, labels.Length);
		int[] order = Enumerable.Range (0, 20).Select (i => Array.IndexOf (TeamSelection.teamNames [1], labels [4 * i + 1])).ToArray ();
		for (int i = 1; i < 20; i++) {
			int a = order [i - 1], b = order [i];
			// Points descend; on equal points, goal difference descends, with negative values
			// counted as zero.
			Assert.True (GameManager.getRank (a) > GameManager.getRank (b) || (GameManager.getRank (a) == GameManager.getRank (b) && Math.Max (0, GameManager.getAverage (a)) >= Math.Max (0, GameManager.getAverage (b))));
			// Points are zero-padded to two digits, as in "03 Pts".
			Assert.Equal ((GameManager.getRank (b) < 10 ? "0" : "") + GameManager.getRank (b) + " Pts", labels [4 * i + 2]);
		}
		Assert.Contains ("load Menu", cmd ("click 0"));
	}

	[Fact]
	public void rankingAfterTheLastDayStartsTheSeasonAgain ()
	{
		championshipDay (19, 3);
		Assert.Equal ((1, 0), (GameManager.getScore (19, 1), GameManager.getScore (19, 3)));
		// Winning 1-0 away at team 3 gives 3 points and +1 to Liverpool, and 0 points and -1 to
		// team 3.
		Assert.Equal ((3, 0, 1, -1), (GameManager.getRank (1), GameManager.getRank (3), GameManager.getAverage (1), GameManager.getAverage (3)));
		cmd ("click 0");
		// After day 19 the ranking sets ligueday back to -1 and clears every team's points and
		// goal difference.
		Assert.Equal (-1, PlayerPrefs.GetInt ("ligueday", 0));
		Assert.All (Enumerable.Range (0, 20), i => Assert.Equal ((0, 0), (GameManager.getRank (i), GameManager.getAverage (i))));
	}

	[Fact]
	public void cameraFollowsTheBallWithinTheField ()
	{
		friendly ();
		cmd ("frames 60");
		cmd ("kick 0 20");
		cmd ("frames 50");
		Transform cam = Camera.main.transform;
		Assert.InRange (cam.position.z - find<Ball> ().transform.position.z, -2, 2);
		cmd ("kick 0 100");
		cmd ("frames 60");
		Assert.True (find<Ball> ().transform.position.z > 100);
		// The camera stays within 2 of the ball along z, but it stops at 63.5 when the ball goes
		// past 100.
		Assert.Equal (63.5f, cam.position.z);
	}

	[Fact]
	public void linesmenShadowTheBallAlongTheirLinesAndLeaveAtFullTime ()
	{
		friendly ();
		cmd ("frames 300");
		foreach (bool right in new[] { true, false }) {
			// Each linesman keeps to its line at x = ±35 and stays 2 to 6 units from the ball's z.
			Assert.Equal (right ? 35 : -35, linesman (right).transform.position.x, 3);
			Assert.InRange (Math.Abs (linesman (right).transform.position.z), 2, 6);
		}
		// Phase 2 begins 5400 frames after kick-off, and the linesmen walk off then, reaching x =
		// -100 on the left within 200 frames.
		cmd ("frames 5100");
		Assert.Equal ("walk", linesman (true).animation.playing);
		cmd ("frames 200");
		Assert.Equal (-100, linesman (false).transform.position.x);
	}
}
