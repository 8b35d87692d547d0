// Stand-in for Unity's engine services (Application, Resources, Time, Input, Random, Debug, PlayerPrefs):
// plain replacements. The host sets the input; PlayerPrefs lives in PlayerPrefs.txt in the working directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get { return Engine.Level; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.nextLevel = name;
		}

		public static void Quit()
		{
			Engine.Quitting = true;
			Engine.Components().ForEach(c => Engine.Send(c, "OnApplicationQuit"));
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			Object o;
			Engine.prefabs.TryGetValue(path, out o);
			return o;
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held, down, up, key;

		public static bool anyKey { get { return key || held; } }

		public static bool GetMouseButton(int button) { return button == 0 && held; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		/// <summary>The host's press or release: Down or Up holds for the one next frame.</summary>
		public static void SetMouseButton(bool pressed)
		{
			down = pressed && !held;
			up = held && !pressed;
			held = pressed;
		}

		/// <summary>The host's key: anyKey holds for the one next frame.</summary>
		public static void PressKey()
		{
			key = true;
		}

		internal static void EndFrame()
		{
			down = up = key = false;
		}

		internal static void Clear()
		{
			EndFrame();
			held = false;
			mousePosition = Vector3.zero;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>The upper bound is left out.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>Draws nothing: there is no renderer.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	/// <summary>Ints and strings kept in memory, read from and saved to PlayerPrefs.txt, one tab-separated line a key.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					foreach (string[] p in File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3) : new string[0][])
					{
						prefs[p[1]] = p[0] == "int" ? int.Parse(p[2]) : p[2];
					}
				}
				return prefs;
			}
		}

		/// <summary>Drops what is in memory, so the next read is from the file.</summary>
		internal static void Forget() { prefs = null; }

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

		public static int GetInt(string key) { object v; return Prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }

		public static string GetString(string key) { object v; return Prefs.TryGetValue(key, out v) ? v as string ?? "" : ""; }

		public static void SetInt(string key, int value) { Prefs[key] = value; }

		public static void SetString(string key, string value) { Prefs[key] = value; }

		public static void DeleteKey(string key) { Prefs.Remove(key); }

		public static void Save()
		{
			File.WriteAllLines(FileName, Prefs.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
		}
	}
}
