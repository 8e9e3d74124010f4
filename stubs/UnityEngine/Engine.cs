// Stand-in for the Unity engine: the host side. It runs the player loop for a host (the example or
// a test), which plays the part of the player, the device and the physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double at;
			public int frame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		internal static double clock;
		static int frame;
		static Vector2? click;
		internal static Rect window;
		internal static string typed;
		internal static string nextLevel;

		public static string[] buildOrder = new string[0];
		/// <summary>Called with a level's name when it loads, to make its objects.</summary>
		public static Action<string> sceneBuilder;
		/// <summary>What the last OnGUI pass drew.</summary>
		public static readonly List<string> drawn = new List<string>();
		public static bool quit;
		public static string url;
		public static float axis;
		public static Vector3 acceleration;

		public static void Click(float x, float y) => click = new Vector2(x, y);
		public static void Type(string text) => typed = text;
		public static void Hold(KeyCode key) => held.Add(key);

		public static void Release(KeyCode key)
		{
			held.Remove(key);
			released.Add(key);
		}

		/// <summary>
		/// Runs frames of that many seconds: Starts due, Update, coroutines, LateUpdate, OnGUI, then
		/// a level load asked for in the frame and the destroys that are due.
		/// </summary>
		public static void Frame(float seconds, int count = 1)
		{
			for (int i = 0; i < count; i++)
			{
				frame++;
				Time.deltaTime = seconds * Time.timeScale;
				clock += Time.deltaTime;
				foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
				{
					script.started = true;
					script.Call("Start");
				}
				Run("Update");
				foreach (Routine routine in routines.ToList())
				{
					if (!routine.owner)
					{
						routines.Remove(routine);
					}
					else if (routine.frame < frame && routine.at <= clock + 1e-4)
					{
						routines.Remove(routine);
						Step(routine);
					}
				}
				Run("LateUpdate");
				drawn.Clear();
				GUI.matrix = new Matrix4x4();
				GUI.skin = null;
				Run("OnGUI");
				click = null;
				typed = null;
				released.Clear();
				if (nextLevel != null)
				{
					string level = nextLevel;
					nextLevel = null;
					scene.Where(obj => !obj.kept).ToList().ForEach(Remove);
					Application.loadedLevelName = level;
					sceneBuilder?.Invoke(level);
				}
				foreach (var due in destroys.Where(due => due.at <= clock + 1e-4).ToList())
				{
					destroys.Remove(due);
					Remove(due.obj);
				}
			}
		}

		/// <summary>Empties the scene and forgets time, input, prefs and what was drawn.</summary>
		public static void Reset()
		{
			scene.ToList().ForEach(Remove);
			destroys.Clear();
			routines.Clear();
			held.Clear();
			released.Clear();
			drawn.Clear();
			clock = 0;
			click = null;
			typed = nextLevel = url = null;
			quit = false;
			axis = 0;
			acceleration = new Vector3();
			Time.timeScale = 1;
			AudioListener.pause = false;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll();
		}

		static List<MonoBehaviour> Scripts() => scene.Where(obj => obj.active).SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();

		static void Run(string method)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && script.active) script.Call(method);
			}
		}

		static void Remove(GameObject obj)
		{
			obj.destroyed = true;
			scene.Remove(obj);
		}

		/// <summary>Runs a coroutine up to its next yield; a WaitForSeconds holds it that long in game time.</summary>
		internal static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext()) return;
			routine.at = clock + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
			routine.frame = frame;
			routines.Add(routine);
		}

		/// <summary>True once for the pending click, when the rect holds it.</summary>
		internal static bool Hit(Rect rect)
		{
			if (click == null || !rect.Contains(new Vector2(click.Value.x - window.x, click.Value.y - window.y))) return false;
			click = null;
			return true;
		}
	}
}
