// Stand-in for the Unity engine's host loop: it keeps the loaded scene's objects, runs the scripts'
// Awake, Start and Update and their coroutines frame by frame, and loads the scenes that the start
// registered. It draws nothing; the start prints what would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Builders of the scenes, by build index, registered by the start.</summary>
		public static readonly List<Action> Scenes = new List<Action> ();
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public const float deltaTime = 1f / 64;
		public static int scene = -1;
		static double time;
		static int sceneToLoad = -1;
		static readonly List<(IEnumerator routine, double wake)> routines = new List<(IEnumerator, double)> ();

		internal static void LoadLevel (int index)
		{
			sceneToLoad = index;
		}

		/// <summary>Holds the left mouse button down at a screen point for the next frame.</summary>
		public static void Click (Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.mouseDown = true;
		}

		/// <summary>Runs one frame, loading first a scene that was asked for.</summary>
		public static void Frame ()
		{
			if (sceneToLoad >= 0) {
				Objects.Clear ();
				routines.Clear ();
				scene = sceneToLoad;
				sceneToLoad = -1;
				Scenes [scene] ();
			}
			time += deltaTime;
			List<MonoBehaviour> scripts = Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour script in scripts.Where (s => !s.awoken)) {
				script.awoken = true;
				Call (script, "Awake");
			}
			foreach (MonoBehaviour script in scripts.Where (s => s.enabled && !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
			foreach (MonoBehaviour script in scripts.Where (s => s.enabled && s.gameObject.activeInHierarchy))
				Call (script, "Update");
			foreach (var waiting in routines.Where (r => r.wake <= time).ToList ()) {
				routines.Remove (waiting);
				StartCoroutine (waiting.routine);
			}
			Input.mouseDown = false;
		}

		/// <summary>Runs a coroutine up to its next yield; a WaitForSeconds holds it for that much frame time.</summary>
		internal static void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		/// <summary>Prints what a script throws and goes on, as the engine does.</summary>
		static void Call (MonoBehaviour script, string message)
		{
			MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try {
				method?.Invoke (script, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}
	}
}
