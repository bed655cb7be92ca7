// Stand-in for the Unity engine's value types, attributes, input, physics, camera, rendering, sound,
// scene loading and stored preferences: only what the game calls, done plainly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 (0, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color (1, 0, 0);
		public static Color blue => new Color (0, 0, 1);
		public static Color yellow => new Color (1, 0.92f, 0.016f);
		public static Color white => new Color (1, 1, 1);
	}

	public class SerializeField : Attribute { }

	public class NotConverted : Attribute { }

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Input
	{
		internal static bool mouseDown;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;
	}

	/// <summary>An orthographic camera looking at a screen of pixelWidth x pixelHeight.</summary>
	public class Camera : Behaviour
	{
		public const int pixelWidth = 800, pixelHeight = 600;
		public float orthographicSize = 5;

		public static Camera main => Engine.Objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);

		float unitsPerPixel => 2 * orthographicSize / pixelHeight;

		public Vector3 ScreenToWorldPoint (Vector3 p) => new Vector3 (transform.position.x + (p.x - pixelWidth / 2) * unitsPerPixel, transform.position.y + (p.y - pixelHeight / 2) * unitsPerPixel);

		public Vector3 WorldToScreenPoint (Vector3 p) => new Vector3 (pixelWidth / 2 + (p.x - transform.position.x) / unitsPerPixel, pixelHeight / 2 + (p.y - transform.position.y) / unitsPerPixel);
	}

	public class BoxCollider2D : Behaviour { }

	public struct RaycastHit2D
	{
		public Transform transform;
		public static implicit operator bool (RaycastHit2D hit) => hit.transform != null;
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the enabled 1 x 1 box collider of an active object under the point, if any.</summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction)
		{
			GameObject hit = Engine.Objects.FirstOrDefault (o => o.activeInHierarchy && o.GetComponent<BoxCollider2D> ()?.enabled == true
				&& Math.Abs (o.transform.position.x - origin.x) <= 0.5f && Math.Abs (o.transform.position.y - origin.y) <= 0.5f);
			return new RaycastHit2D { transform = hit?.transform };
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class SpriteRenderer : Renderer { }

	public class AudioClip
	{
		public string name;
	}

	/// <summary>There is no sound device: it keeps the names of the clips it played.</summary>
	public class AudioSource : Behaviour
	{
		public readonly List<string> played = new List<string> ();

		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip.name);
		}
	}

	public static class Application
	{
		/// <summary>The scene is swapped at the start of the next frame.</summary>
		public static void LoadLevel (int index)
		{
			Engine.LoadLevel (index);
		}
	}

	/// <summary>Kept in a file in the working folder, so they outlast the run.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
			: new Dictionary<string, int> ();

		public static bool HasKey (string key) => Prefs.ContainsKey (key);

		public static int GetInt (string key) => Prefs.TryGetValue (key, out int value) ? value : 0;

		public static void SetInt (string key, int value)
		{
			Prefs [key] = value;
			File.WriteAllLines (file, Prefs.Select (p => p.Key + "=" + p.Value));
		}
	}
}
