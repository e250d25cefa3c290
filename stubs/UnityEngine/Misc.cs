// Stand-in for the Unity engine: it renders nothing and simulates no physics (written from Unity's docs).
// Misc.cs: Debug, PlayerPrefs, Input, Application, QualitySettings, render/audio data, WWW, scenes.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message ?? "Null");
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	// Kept in memory only; EngineStandIn.Reset clears it.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> data = new();
		public static void SetInt(string key, int value) => data[key] = value;
		public static int GetInt(string key, int defaultValue) => data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetString(string key, string value) => data[key] = value;
		public static string GetString(string key, string defaultValue) => data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void DeleteAll() => data.Clear();
	}

	// No device here: the host sets the values.
	public static class Input {
		static readonly Dictionary<string, float> axes = new();
		// 0 for an axis never set.
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
		// STAND-IN ONLY: the host sets an axis value.
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		// The setter is STAND-IN ONLY (the host tilts the device).
		public static Vector3 acceleration { get; set; }
		internal static void Clear() { axes.Clear(); acceleration = default; }
	}

	public static class Application {
		// STAND-IN ONLY: every address OpenURL was given, in order.
		public static readonly List<string> openedURLs = new();
		// No browser here: records and logs the address.
		public static void OpenURL(string url) {
			openedURLs.Add(url);
			Debug.Log("Application.OpenURL: " + url);
		}
	}

	public static class QualitySettings {
		static readonly string[] levels = { "Low", "Medium", "High" };
		internal static int level;
		public static string[] names => (string[])levels.Clone();
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => level = Mathf.Clamp(index, 0, levels.Length - 1);
	}

	public class Material : Object {
		readonly Dictionary<string, Color> colors = new();
		public Material() { name = "New Material"; }
		public Material(Material source) {
			name = source.name;
			foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
		}
		public void SetColor(string name, Color value) => colors[name] = value;
		// White for a colour never set.
		public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
	}

	public class Renderer : Component {
		[SerializeField] Material[] m_Materials = new Material[0];
		[NonSerialized] bool owned;

		// The first get gives this renderer its own copies (other renderers keep theirs); later gets return the same array.
		public Material[] materials {
			get {
				if (!owned) {
					for (int i = 0; i < m_Materials.Length; i++) if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]);
					owned = true;
				}
				return m_Materials;
			}
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); owned = false; }
		}
	}

	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class Texture2D : Object {
		public int width { get; }
		public int height { get; }
		// STAND-IN ONLY: the bytes the texture was loaded from (nothing is decoded).
		public byte[] rawData;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		Sprite() { }
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public float pitch = 1f;
	}

	public class CanvasGroup : Behaviour { public float alpha = 1f; }

	// No network here: a file:// address is read from disk, any other ends with error set. Done at once.
	public class WWW : CustomYieldInstruction {
		public byte[] bytes { get; } = new byte[0];
		public string error { get; }
		public override bool keepWaiting => false;
		public Texture2D texture => new Texture2D(0, 0) { rawData = bytes };

		public WWW(string url) {
			if (url == null || !url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) { error = "Cannot connect to destination host (no network in the engine stand-in)"; return; }
			try { bytes = File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7))); }
			catch (Exception e) { error = e.Message; }
		}
	}
}

namespace UnityEngine.Audio {
	// Exposed values by name; GetFloat is false for a name never set.
	public class AudioMixer : Object {
		readonly Dictionary<string, float> values = new();
		public bool SetFloat(string name, float value) { values[name] = value; return true; }
		public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode { Single }

	public struct Scene {
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager {
		static Scene active;
		// Raised after LoadScene; the host builds the scene there.
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		// Immediate: destroys every root except DontDestroyOnLoad ones, then raises sceneLoaded.
		public static void LoadScene(int sceneBuildIndex) {
			foreach (var g in EngineStandIn.objects.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keep) Object.Destroy(g);
			active = new Scene { buildIndex = sceneBuildIndex };
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}

		internal static void Clear() { active = default; sceneLoaded = null; }
	}
}
