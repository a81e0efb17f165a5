// Stand-in for the Unity engine's services that src/ calls: level loading (Application and
// SceneManager; the scenes themselves are not written), JsonUtility, PlayerPrefs, Debug, the
// immediate-mode GUI and UI.Text. What the game would show is printed and kept in Engine.log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		internal static readonly List<string> levels = new List<string>();

		public static string loadedLevelName;
		public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistentData")).FullName;

		/// <summary>A level's index is its place among the levels loaded so far.</summary>
		public static int loadedLevel { get { return levels.IndexOf(loadedLevelName); } }
		/// <summary>The stand-in plays the part of the phone, not of the editor.</summary>
		public static bool isEditor { get { return false; } }

		/// <summary>
		/// Ends every object not kept with DontDestroyOnLoad, as loading a level does.
		/// </summary>
		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name))
				levels.Add(name);
			loadedLevelName = name;
			Engine.Report("Level loaded: " + name);
			foreach (GameObject o in Engine.objects.ToArray())
				if (!o.kept)
					Object.Destroy(o);
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(levels[index]);
		}

		public static void OpenURL(string url)
		{
			Engine.Report("Open URL: " + url);
		}

		public static void Quit()
		{
			Engine.Report("The game quits");
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), options);
		}

		public static T FromJson<T>(string json)
		{
			try
			{
				return JsonSerializer.Deserialize<T>(json, options);
			}
			catch (JsonException e)
			{
				throw new ArgumentException("JSON parse error: " + e.Message, e);
			}
		}
	}

	/// <summary>Kept for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public Font font;
		public GUIStyle box = new GUIStyle();
	}

	public static class GUI
	{
		public static Color color;
		public static GUISkin skin = new GUISkin();
		/// <summary>The text and colour of the last box drawn, for the host to show.</summary>
		public static string boxText;
		public static Color boxColor;

		public static void Box(Rect position, string text)
		{
			boxText = text;
			boxColor = color;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public static class SceneManager
	{
		/// <summary>The scenes loaded on top of the level.</summary>
		public static readonly List<string> loadedOnTop = new List<string>();

		public static void LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			loadedOnTop.Add(sceneName);
			Engine.Report("Scene loaded on top: " + sceneName);
		}

		public static void UnloadScene(string sceneName)
		{
			loadedOnTop.Remove(sceneName);
			Engine.Report("Scene unloaded: " + sceneName);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.Serialization
{
	/// <summary>SaveSystem names this namespace; nothing in src/ uses the attribute.</summary>
	public class FormerlySerializedAsAttribute : Attribute
	{
	}
}
