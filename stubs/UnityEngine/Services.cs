// Stand-in for the Unity engine's services (UnityEngine): camera, physics components, sound, input,
// the device, saved data, UI text, Unity Analytics and the Social sign-in and leaderboard service.
// Nothing is drawn or heard: what would be is logged to the console.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Camera : Component {
		static readonly Matrix4x4 projection = new Matrix4x4 { m = System.Numerics.Matrix4x4.CreatePerspectiveFieldOfView(1.05f, 16f / 9, 0.3f, 1000) };

		public Matrix4x4 projectionMatrix = projection;

		//The camera on the object tagged MainCamera
		public static Camera main {
			get { return Engine.objects.Where(o => o != null && o.activeSelf && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}

		public void ResetProjectionMatrix() { projectionMatrix = projection; }

		//No view matrix is kept: nothing is drawn
		public void ResetWorldToCameraMatrix() { }
	}

	public static class GL {
		public static bool invertCulling;
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public class Rigidbody : Component {
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>
		/// Moves the transform at once, whereas Unity's MovePosition moves the body during the
		/// physics step.
		/// </summary>
		public void MovePosition(Vector3 position) { this.position = position; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public float volume = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// This only flags playing. Unity also clears isPlaying when the clip ends, while here it
		/// stays true until Pause.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Debug.Log("Sound: " + clip.name + " at " + position);
		}
	}

	public enum KeyCode { F9 }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		/// <summary>
		/// A settable field in this stub, where Unity's internetReachability is a read-only
		/// property.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		//Writes a blank placeholder image
		public static void CaptureScreenshot(string filename, int superSize) {
			File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg=="));
			Debug.Log("Screenshot: " + filename);
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	//Saved in the working folder, one key a line, so that saved data outlives a run
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string>();
					if (File.Exists(file)) {
						foreach (string line in File.ReadAllLines(file)) prefs[line.Remove(line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
					}
				}
				return prefs;
			}
		}

		static void Set(string key, string value) {
			Prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue) { return HasKey(key) ? int.Parse(prefs[key]) : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { return HasKey(key) ? float.Parse(prefs[key], CultureInfo.InvariantCulture) : defaultValue; }
		public static string GetString(string key, string defaultValue) { return HasKey(key) ? prefs[key] : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll() {
			prefs = new Dictionary<string, string>();
			File.Delete(file);
		}
	}

	public class LocalUser {
		public bool authenticated;
		public bool refuse; //A test sets it to have sign-ins refused

		public void Authenticate(Action<bool> callback) {
			authenticated = !refuse;
			callback(authenticated);
		}
	}

	//The sign-in and leaderboard service: keeps each leaderboard's best score and the unlocked achievements
	public static class Social {
		public static LocalUser localUser = new LocalUser();
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public static readonly HashSet<string> achievements = new HashSet<string>();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (!scores.TryGetValue(board, out long best) || score > best) scores[board] = score;
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (progress >= 100) achievements.Add(achievementID);
			callback(true);
		}

		public static void ShowLeaderboardUI() {
			Debug.Log("Leaderboards: " + string.Join(", ", scores.Select(p => p.Key + " " + p.Value)));
		}

		public static void ShowAchievementsUI() {
			Debug.Log("Achievements: " + string.Join(", ", achievements));
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) {
			Debug.Log("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
