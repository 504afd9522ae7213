// The game's start: a short host that does the Unity engine's part, through the engine's stand-in
// in stubs/UnityEngine. It makes each scene's objects, runs the frames, takes typed commands and
// prints the screen. Run: dotnet run --project example
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	static HashSet<GameObject> started = new HashSet<GameObject> ();
	static HashSet<(Rigidbody, Collider)> inside = new HashSet<(Rigidbody, Collider)> ();

	public static void Main ()
	{
		Console.Write (start ());
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null)
			Console.Write (command (line));
	}

	// A fresh run from the first scene.
	public static string start ()
	{
		PlayerPrefs.DeleteAll ();
		Application.log.Clear ();
		Application.quitting = false;
		load ("ChampSelection");
		return print ();
	}

	public static string command (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		int n = 0;
		if (w.Length == 2 && w [0] == "click" && int.TryParse (w [1], out n) && n >= 0 && n < buttons ().Count) {
			Rect r = buttons () [n].rect;
			frame (new Vector2 (r.x + r.width / 2, r.y + r.height / 2));
		} else if (w.Length == 2 && w [0] == "key" && w [1] == "escape") {
			Input.held.Add (KeyCode.Escape);
			frame (null);
			Input.held.Clear ();
		} else if (w.Length == 2 && w [0] == "frames" && int.TryParse (w [1], out n)) {
			for (int i = 0; i < n && !Application.quitting; i++)
				frame (null);
		} else if (w.Length == 3 && w [0] == "kick" && GameObject.FindGameObjectsWithTag ("ball").Length > 0) {
			((Rigidbody)GameObject.FindGameObjectsWithTag ("ball") [0].GetComponent (typeof(Rigidbody))).velocity =
				new Vector3 (float.Parse (w [1], CultureInfo.InvariantCulture), 0, float.Parse (w [2], CultureInfo.InvariantCulture));
		} else
			Application.log.Add ("can't do: " + line + " (click N, key escape, frames N, kick VX VZ in stadium1)");
		return print ();
	}

	static List<GUI.Drawn> buttons ()
	{
		return GUI.drawn.FindAll (d => d.kind == "button");
	}

	static void frame (Vector2? click)
	{
		List<GameObject> objects = new List<GameObject> (GameObject.scene);
		send (objects, "Update");
		send (objects, "FixedUpdate");
		physics (objects);
		if (click != null) {
			Event.current = new Event { type = EventType.MouseUp, mousePosition = click.Value };
			send (objects, "OnGUI");
		}
		repaint ();
		awaken ();
		if (Application.levelToLoad != null && !Application.quitting)
			load (Application.levelToLoad);
	}

	static void send (List<GameObject> objects, string message)
	{
		foreach (GameObject o in objects)
			if (GameObject.scene.Contains (o))
				o.SendMessage (message);
	}

	static void repaint ()
	{
		GUI.drawn.Clear ();
		Event.current = new Event { type = EventType.Repaint };
		send (new List<GameObject> (GameObject.scene), "OnGUI");
	}

	// Awake, then Start, for the objects that have had neither, including those made meanwhile.
	static void awaken ()
	{
		List<GameObject> fresh;
		while ((fresh = GameObject.scene.FindAll (o => !started.Contains (o))).Count > 0) {
			started.UnionWith (fresh);
			send (fresh, "Awake");
			send (fresh, "Start");
		}
	}

	// Each Rigidbody moves by its velocity; entering a trigger box tells both sides.
	static void physics (List<GameObject> objects)
	{
		List<Collider> triggers = objects.SelectMany (o => o.components).OfType<Collider> ().Where (c => c.isTrigger).ToList ();
		foreach (GameObject o in objects) {
			Rigidbody r = o.GetComponent (typeof(Rigidbody)) as Rigidbody;
			if (r == null)
				continue;
			o.transform.position = o.transform.position + r.velocity * 0.02f;
			foreach (Collider c in triggers) {
				if (c.gameObject == o)
					continue;
				if (!c.contains (o.transform.position))
					inside.Remove ((r, c));
				else if (inside.Add ((r, c))) {
					c.gameObject.SendMessage ("OnTriggerEnter", o.GetComponent (typeof(Collider)));
					o.SendMessage ("OnTriggerEnter", c);
				}
			}
		}
	}

	static void load (string level)
	{
		Application.levelToLoad = null;
		Application.loadedLevelName = level;
		GameObject.scene.Clear ();
		started.Clear ();
		inside.Clear ();
		GameObject cam = new GameObject ("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera> ();
		switch (level) {
		case "ChampSelection":
			script<ChampSelection> ("ChampSelection");
			break;
		case "SelectPlayerTeam":
			shirtView (cam);
			script<TeamSelection> ("TeamSelection").shirt = shirt ();
			break;
		case "SelectOppoTeam":
			shirtView (cam);
			script<OpponentSelection> ("OpponentSelection").shirt = shirt ();
			break;
		case "Menu":
			Menu3D menu = script<Menu3D> ("Menu3D");
			menu.player = model ();
			menu.objCamera = new GameObject ("objCamera").AddComponent<Camera> ();
			break;
		case "Strategy":
			script<Strategy3D> ("Strategy3D");
			break;
		case "Opponent":
			Opponent opponent = script<Opponent> ("Opponent");
			opponent.player = model ();
			opponent.objCamera = new GameObject ("objCamera").AddComponent<Camera> ();
			break;
		case "stadium1":
			stadium (cam);
			break;
		case "Results":
			script<Results> ("Results");
			break;
		case "Rank":
			script<Rank> ("Rank");
			break;
		default:
			Application.log.Add ("no scene " + level);
			break;
		}
		awaken ();
		repaint ();
	}

	static void stadium (GameObject cam)
	{
		GameObject prefab = new GameObject ("player");
		prefab.AddComponent<Player> ();
		prefab.AddComponent<CharacterController> ();
		prefab.AddComponent<Animation> ();
		trigger (prefab, new Vector3 (1, 2, 1));
		GameObject.scene.Remove (prefab);
		script<GameManager> ("GameManager").player = prefab;

		GameObject ball = new GameObject ("ball") { tag = "ball" };
		ball.AddComponent<Ball> ();
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<Collider> ();
		ball.transform.position = new Vector3 (0, 0.11f, 0);

		foreach (float z in new float[] { 53.75f, -53.75f }) {
			CageGoalScipt goal = script<CageGoalScipt> ("goal");
			goal.transform.position = new Vector3 (0, 1.22f, z);
			trigger (goal.gameObject, new Vector3 (7.32f, 2.44f, 2.5f));
		}

		fill (cam.AddComponent<CameraScript> ()).target = ball.transform;

		foreach (float x in new float[] { 35, -35 }) {
			GameObject linesman = new GameObject ("linesman") { tag = "linesman" };
			linesman.AddComponent<SideRefereePlayer> ();
			linesman.AddComponent<CharacterController> ();
			linesman.AddComponent<Animation> ();
			linesman.transform.position = new Vector3 (x, 0, -x * 25 / 35);
		}
	}

	static void trigger (GameObject o, Vector3 size)
	{
		Collider c = o.AddComponent<Collider> ();
		c.isTrigger = true;
		c.size = size;
	}

	// The camera over the shirt grid (x 0.5 to 29.9, y 0 to 12).
	static void shirtView (GameObject cam)
	{
		cam.transform.position = new Vector3 (15.2f, 6, -10);
		((Camera)cam.GetComponent (typeof(Camera))).orthographicSize = 10;
	}

	static GameObject shirt ()
	{
		GameObject o = new GameObject ("shirt");
		o.AddComponent<MeshRenderer> ().materials = new Material[] { new Material () };
		o.AddComponent<ShirtScript> ();
		GameObject.scene.Remove (o);
		return o;
	}

	static GameObject model ()
	{
		GameObject o = new GameObject ("player");
		o.AddComponent<Animation> ();
		GameObject body = new GameObject ("PM_player");
		body.transform.parent = o.transform;
		body.AddComponent<SkinnedMeshRenderer> ().materials = new Material[] { new Material (), new Material (), new Material () };
		return o;
	}

	static T script<T> (string name) where T : Component, new()
	{
		return fill (new GameObject (name).AddComponent<T> ());
	}

	// Public Texture, Font and AudioClip fields and arrays (of 6) get blank placeholders named
	// after the field.
	static T fill<T> (T script) where T : Component
	{
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType;
			if (t != typeof(Texture) && t != typeof(Font) && t != typeof(AudioClip))
				continue;
			if (!f.FieldType.IsArray) {
				f.SetValue (script, placeholder (t, f.Name));
				continue;
			}
			Array a = Array.CreateInstance (t, 6);
			for (int i = 0; i < 6; i++)
				a.SetValue (placeholder (t, f.Name + i), i);
			f.SetValue (script, a);
		}
		return script;
	}

	static Object placeholder (Type t, string name)
	{
		Object o = (Object)Activator.CreateInstance (t);
		o.name = name;
		return o;
	}

	// The scene's name, what the last Repaint drew (or, where nothing was drawn, each object),
	// then what the game asked of the engine since the last command.
	static string print ()
	{
		StringBuilder s = new StringBuilder ("== " + Application.loadedLevelName + "\n");
		if (GUI.drawn.Count == 0)
			foreach (GameObject o in GameObject.scene)
				s.Append (o.name + " " + o.transform.position + (o.animation != null ? " " + o.animation.playing : "") + "\n");
		List<GUI.Drawn> buttons = Host.buttons ();
		string text = "";
		GUI.Drawn last = null;
		foreach (GUI.Drawn d in GUI.drawn) {
			if (d.kind == "glyph") {
				float gap = last == null ? 0 : (d.rect.x - last.rect.x) / d.rect.width;
				if (last != null && d.rect.y == last.rect.y && gap > 0.5f && gap < 4)
					text += new string (' ', (int)Math.Round (gap) - 1);
				else if (text != "") {
					s.Append ("text: " + text + "\n");
					text = "";
				}
				text += glyph (d.texCoords);
				last = d;
				continue;
			}
			if (text != "")
				s.Append ("text: " + text + "\n");
			text = "";
			last = null;
			if (d.kind == "texture")
				s.Append ("texture: " + d.texture.name + "\n");
			if (d.kind == "label" && !buttons.Exists (b => overlap (b.rect, d.rect)))
				s.Append ("label: " + d.text + "\n");
			if (d.kind == "button")
				s.Append (("button " + buttons.IndexOf (d) + ": " + d.texture.name + " " + string.Join (" / ", GUI.drawn.FindAll (l => l.kind == "label" && overlap (d.rect, l.rect)).Select (l => l.text))).TrimEnd () + "\n");
		}
		if (text != "")
			s.Append ("text: " + text + "\n");
		foreach (string line in Application.log)
			s.Append (line + "\n");
		Application.log.Clear ();
		return s.ToString ();
	}

	// A label is on a button when its middle is within the button's width and they overlap.
	static bool overlap (Rect button, Rect label)
	{
		float middle = label.x + label.width / 2;
		return middle >= button.x && middle <= button.x + button.width && label.y < button.y + button.height && button.y < label.y + label.height;
	}

	// The placeholder font atlas: cell n, 6 to a row, shows what write() puts there.
	static char glyph (Rect uv)
	{
		int n = (int)Math.Round ((0.875f - uv.y) * 8) * 6 + (int)Math.Round (uv.x * 8);
		if (n < 26)
			return (char)('a' + n);
		if (n >= 30 && n <= 40)
			return (char)('0' + n - 30);
		return n == 27 ? '%' : '?';
	}
}
