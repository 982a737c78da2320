// The host's part of the engine: starts the game, runs frames at 60 a second on a 960x640 screen,
// turns typed commands into input and says what the screen shows. Tests drive the same surface.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace GameHost
{
	public static class Session
	{
		/// <summary>
		/// Parsing and printing with the invariant culture reads "0.5" the same way whatever the
		/// machine's locale is.
		/// </summary>
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		/// <summary>Starts the program afresh: engine, game statics, preferences file, scenes, then Splash.</summary>
		public static void Start(bool echo)
		{
			// The order matters: the engine is reset first, then the statics are restored and the
			// random seed is fixed at 7 so runs repeat. The screen size is set before scenes
			// register, and scenes register before Splash loads by name.
			Engine.Reset();
			Engine.Echo = echo;
			RestoreStatics(typeof(GlobalVar));
			UnityEngine.Random.seed = 7;
			Screen.width = 960;
			Screen.height = 640;
			Scenes.Register();
			Engine.LoadLevel("Splash");
		}

		/// <summary>
		/// Kept for the whole process: the values first seen, by field.
		/// </summary>
		static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

		/// <summary>Puts a type's static fields back to their values at the first start, as a new run would have them.</summary>
		static void RestoreStatics(Type type)
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				// The first call records each field's value. Arrays are cloned both when recorded
				// and when restored, so the game's writes into an array never reach the record.
				if (!firstValues.ContainsKey(f)) firstValues[f] = f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null);
				f.SetValue(null, firstValues[f] is Array b ? b.Clone() : firstValues[f]);
			}
		}

		public static void Frames(int count)
		{
			// Stops early once the game asks to quit.
			for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Step();
		}

		/// <summary>
		/// The seconds become frames at 60 a second: 0.5 s is 30 frames, and anything that rounds
		/// to 0 still runs 1 frame.
		/// </summary>
		public static void Wait(float seconds) { Frames(Math.Max(1, (int)Math.Round(seconds * 60))); }

		/// <summary>
		/// Each input change is followed by one frame so that the game sees it.
		/// </summary>
		public static void Press(float x, float y) { Input.SetMouse(x, y, true); Frames(1); }
		public static void Move(float x, float y) { Input.SetMouse(x, y, true); Frames(1); }
		public static void Release(float x, float y) { Input.SetMouse(x, y, false); Frames(1); }

		public static void Swipe(float x1, float y1, float x2, float y2, float seconds)
		{
			Press(x1, y1);
			// The default 0.2 s gives 12 moves, so a swipe runs 14 frames in all. The last move
			// lands exactly on (x2, y2) because i / steps reaches 1.
			int steps = Math.Max(1, (int)Math.Round(seconds * 60));
			for (int i = 1; i <= steps; i++) Move(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
			Release(x2, y2);
		}

		public static void Key(KeyCode key) { Input.PressKey(key); Frames(1); }

		public static string Send(string name, string message)
		{
			GameObject go = GameObject.Find(name);
			if (go == null) return "no object named " + name;
			try { go.SendMessage(message); }
			catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }
			Frames(1);
			return null;
		}

		/// <summary>Presses and releases where a camera shows the object; null when done, else why not.</summary>
		public static string Tap(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go == null) return "no object named " + name + " is in the scene";
			Vector3? point = ScreenPoint(go);
			if (point == null) return name + " is not on screen";
			// A tap is a press and a release at the same point, which takes two frames.
			Press(point.Value.x, point.Value.y);
			Release(point.Value.x, point.Value.y);
			return null;
		}

		static IEnumerable<Camera> Cameras()
		{
			// Only enabled cameras are used, highest depth first, so the frontmost camera that
			// shows an object wins.
			return UnityEngine.Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).OrderByDescending(c => c.depth);
		}

		/// <summary>The middle of the part of the object's collider that a camera shows on screen.</summary>
		public static Vector3? ScreenPoint(GameObject go, bool flatOnly = false)
		{
			BoxCollider box = go.GetComponent<BoxCollider>();
			// Only box colliders count; a disabled one, such as the input blocker, makes the
			// object unreachable.
			if (box == null || !box.enabled) return null;
			foreach (Camera cam in Cameras())
			{
				if (flatOnly && !cam.orthographic) continue;
				float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
				bool front = true;
				for (int i = 0; i < 8; i++)
				{
					// The bits of i pick the sign on each axis (bit 0 x, bit 1 y, bit 2 z), so i =
					// 5 gives (+, -, +). The corners are local, so the object's scale applies.
					Vector3 corner = box.center + Vector3.Scale(box.size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					Vector3 s = cam.WorldToScreenPoint(go.transform.TransformPoint(corner));
					// If any corner lies outside the clip range, this camera is passed over.
					if (s.z < cam.nearClipPlane || s.z > cam.farClipPlane) front = false;
					x0 = Math.Min(x0, s.x); x1 = Math.Max(x1, s.x); y0 = Math.Min(y0, s.y); y1 = Math.Max(y1, s.y);
				}
				// Clamping keeps only the part on screen; a box that is wholly off screen ends up
				// with no width.
				x0 = Math.Max(x0, 0); y0 = Math.Max(y0, 0); x1 = Math.Min(x1, Screen.width); y1 = Math.Min(y1, Screen.height);
				// The visible part must be more than half a pixel wide and tall.
				if (front && x1 - x0 > 0.5f && y1 - y0 > 0.5f) return new Vector3((x0 + x1) / 2, (y0 + y1) / 2, 0);
			}
			return null;
		}

		static bool Shows(Camera cam, Vector3 world, out Vector3 s)
		{
			s = cam.WorldToScreenPoint(world);
			return s.z >= cam.nearClipPlane && s.z <= cam.farClipPlane && s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height;
		}

		/// <summary>The texts the cameras show, the buttons the flat (orthographic) cameras show, and the
		/// GUI labels of the last frame.</summary>
		public static string Look()
		{
			StringBuilder texts = new StringBuilder(), buttons = new StringBuilder();
			HashSet<GameObject> seen = new HashSet<GameObject>();
			foreach (Camera cam in Cameras())
				foreach (GameObject go in Engine.SceneObjects())
				{
					if (!go.active || seen.Contains(go)) continue;
					Renderer r = go.GetComponent<Renderer>();
					tk2dTextMesh t = go.GetComponent<tk2dTextMesh>();
					// Empty texts and texts with a disabled renderer are skipped. The seen set
					// lists each text once, under the first camera that shows it.
					if (t != null && t.shownText != "" && (r == null || r.enabled) && Shows(cam, go.transform.position, out Vector3 s))
					{
						texts.AppendLine("  " + go.name + ": \"" + t.shownText.Replace("\n", "\\n") + "\" at " + Pixel(s));
						seen.Add(go);
					}
				}
			foreach (GameObject go in Engine.SceneObjects())
			{
				Collider c = go.GetComponent<Collider>();
				Renderer r = go.GetComponent<Renderer>();
				// Trigger colliders, such as the score checks, are never listed as buttons.
				if (!go.active || c == null || !c.enabled || c.isTrigger || r == null || !r.enabled) continue;
				Vector3? p = ScreenPoint(go, true);
				if (p != null) buttons.AppendLine("  " + go.name + " at " + Pixel(p.Value));
			}
			StringBuilder all = new StringBuilder();
			all.AppendLine("screen " + Screen.width + "x" + Screen.height + ", scene " + Engine.LoadedLevel + ", " + Time.timeSinceLevelLoad.ToString("0.00", Inv) + " s");
			all.Append("texts:\n").Append(texts);
			all.Append("buttons:\n").Append(buttons);
			all.Append("labels:\n");
			foreach (string label in GUI.Labels) all.AppendLine("  \"" + label + "\"");
			return all.ToString().TrimEnd('\n');
		}

		static string Pixel(Vector3 s) { return "(" + Math.Round(s.x).ToString(Inv) + ", " + Math.Round(s.y).ToString(Inv) + ")"; }

		/// <summary>Runs one typed command; returns what the host prints for it (empty for none).</summary>
		public static string Run(string line)
		{
			// Splitting on a null separator splits on any whitespace.
			string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return "";
			float F(int i) { return float.Parse(w[i], Inv); }
			try
			{
				switch (w[0])
				{
					case "wait": Wait(F(1)); return "";
					// Tap returns null on success, and only a non-null reason matches the pattern.
					case "tap": return Tap(w[1]) is string why ? "refused: " + why : "";
					case "swipe": Swipe(F(1), F(2), F(3), F(4), w.Length > 5 ? F(5) : 0.2f); return "";
					case "press": Press(F(1), F(2)); return "";
					case "move": Move(F(1), F(2)); return "";
					case "release": Release(F(1), F(2)); return "";
					// Key names are matched ignoring case, so "escape" gives KeyCode.Escape.
					case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); return "";
					case "send": return Send(w[1], w[2]) is string err ? "refused: " + err : "";
					case "look": return Look();
					// Program ends its loop on this exact word.
					case "quit": return "bye";
					default: return "unknown command: " + w[0] + " (wait, tap, swipe, press, move, release, key, send, look, quit)";
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				return "bad command: " + line.Trim();
			}
		}
	}
}
