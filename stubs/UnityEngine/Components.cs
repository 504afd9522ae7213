// Stand-in of the Unity 4 engine (UnityEngine), not the engine itself: the components and assets
// that the game's scripts use. Nothing is rendered and nothing sounds; what is asked for is recorded.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default, Loop }

	public class AnimationState
	{
		public float speed = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		// The clip now playing.
		public string playing;

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		public void CrossFade (string name)
		{
			playing = name;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	// A box of the given size around its transform.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);

		public bool contains (Vector3 p)
		{
			Vector3 c = transform.position;
			return Mathf.Abs (p.x - c.x) <= size.x / 2 && Mathf.Abs (p.y - c.y) <= size.y / 2 && Mathf.Abs (p.z - c.z) <= size.z / 2;
		}
	}

	public class CharacterController : Collider
	{
		public void Move (Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	public class Texture : Object
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1)
		{
			Application.log.Add ("sound " + clip.name);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject[] cams = GameObject.FindGameObjectsWithTag ("MainCamera");
				return cams.Length > 0 ? cams [0].GetComponent (typeof(Camera)) as Camera : null;
			}
		}

		public void Render ()
		{
		}

		// An orthographic view along +z from the camera's position; y counts from the bottom.
		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			float k = Screen.height / 2f / orthographicSize;
			Vector3 c = transform.position;
			return new Vector3 (Screen.width / 2f + (p.x - c.x) * k, Screen.height / 2f + (p.y - c.y) * k, p.z - c.z);
		}
	}
}
