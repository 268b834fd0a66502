// Stand-in for the Unity engine's runtime services: time, logging, saved preferences, the
// application and device, input, audio, particles, animator, physics bodies and colliders, and
// the attributes the scripts carry. Nothing is drawn or heard; state is kept so it can be read.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Time
	{
		// Summed in double, so that long runs keep whole frames on the second.
		static double elapsed;

		public static float time { get { return (float)elapsed; } }
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;

		internal static void Reset() { elapsed = 0; deltaTime = 0; fixedDeltaTime = 0.02f; timeScale = 1f; }

		internal static void Advance()
		{
			// Each frame here lasts exactly fixedDeltaTime times timeScale, 0.02 s at the
			// defaults. In Unity, deltaTime is the measured length of the last frame.
			deltaTime = fixedDeltaTime * timeScale;
			elapsed += (double)fixedDeltaTime * timeScale;
		}
	}

	public static class Debug
	{
		/// <summary>What was logged as an error since the last Engine.Reset.</summary>
		public static readonly List<string> errors = new List<string>();

		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message)
		{
			errors.Add(message.ToString());
			Console.Error.WriteLine("Error: " + message);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum SystemLanguage { English, Russian, Japanese, French, German, Korean, Portuguese, Spanish, Italian, Chinese, ChineseSimplified, ChineseTraditional, Unknown }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// In this stub this is a plain field that the host sets. In Unity it is read-only and
		/// reports the device's actual connection.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>The language of the process's culture (LANG=ru_RU.UTF-8 gives Russian).</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentUICulture;
				switch (culture.TwoLetterISOLanguageName)
				{
				case "en": return SystemLanguage.English;
				case "ru": return SystemLanguage.Russian;
				case "ja": return SystemLanguage.Japanese;
				case "fr": return SystemLanguage.French;
				case "de": return SystemLanguage.German;
				case "ko": return SystemLanguage.Korean;
				case "pt": return SystemLanguage.Portuguese;
				case "es": return SystemLanguage.Spanish;
				case "it": return SystemLanguage.Italian;
				case "zh":
					string name = culture.Name;
					return name.Contains("Hant") || name.EndsWith("TW") || name.EndsWith("HK") ? SystemLanguage.ChineseTraditional
						: name.Contains("Hans") || name.EndsWith("CN") ? SystemLanguage.ChineseSimplified : SystemLanguage.Chinese;
				// A culture the enum lacks, such as nl-NL, gives Unknown here, while Unity reports
				// Dutch as SystemLanguage.Dutch.
				default: return SystemLanguage.Unknown;
				}
			}
		}

		public static string loadedLevelName { get { return Engine.activeScene; } }

		public static void LoadLevel(string name) { Engine.LoadScene(name); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	/// <summary>Axis values are set by the host, as a player's device would.</summary>
	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>Every clip started here, in order.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play() { isPlaying = true; played.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class ParticleSystem : Component
	{
		public int plays { get; private set; }

		public void Play() { plays++; }
		/// <summary>
		/// Does nothing here. Unity removes the system's live particles.
		/// </summary>
		public void Clear() { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112 }

	/// <summary>Moves by its velocity each fixed step, slowed by drag; no gravity.</summary>
	public class Rigidbody : Component
	{
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool isKinematic;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			// Here the change lands on velocity at once, whereas Unity gathers added forces and
			// applies them at its next physics step.
			if (mode == ForceMode.Impulse)
				velocity += force / mass;
			else if (mode == ForceMode.VelocityChange)
				velocity += force;
			else
				velocity += force * (Time.fixedDeltaTime / (mode == ForceMode.Force ? mass : 1f));
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;

		/// <summary>The body this collider moves with: its own object's or a parent's.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody rb)
						return rb;
				return null;
			}
		}

		internal virtual bool Overlaps(Collider other) { return false; }
	}

	/// <summary>Axis-aligned: centre and size are scaled by the object, its rotation is ignored.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 scale = transform.lossyScale, c = transform.position + Vector3.Scale(center, scale);
			Vector3 half = Vector3.Scale(size, scale) / 2f;
			half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			min = c - half;
			max = c + half;
		}

		internal override bool Overlaps(Collider other)
		{
			var box = other as BoxCollider;
			// A box against any collider that is not a box never overlaps here, while Unity
			// detects contacts between colliders of all shapes.
			if (box == null)
				return false;
			Bounds(out Vector3 aMin, out Vector3 aMax);
			box.Bounds(out Vector3 bMin, out Vector3 bMax);
			return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
		}
	}

	public class Collision
	{
		public Collision(Collider collider) { this.collider = collider; }

		public Collider collider { get; private set; }
	}

	/// <summary>Editor drawing: nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public class Texture : Object { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForFixedUpdate { }

	public class AsyncOperation
	{
		internal string sceneName;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			if (!Engine.LoadScene(sceneName, true))
				return null;
			var op = new AsyncOperation { sceneName = sceneName };
			Engine.loads.Add(op);
			return op;
		}

		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}

namespace UnityEngine.UI
{
	public class Selectable : Behaviour { }
}
