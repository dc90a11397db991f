// Plain stand-in for the Unity engine (the host, not rebuilt): only the members that Slots.cs calls.
using System.Collections;
using System.IO;
using System.Threading;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			while(routine.MoveNext())
			{
				if(routine.Current is WaitForSeconds wait)
					Thread.Sleep((int)(wait.seconds * 1000));
			}
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Blank placeholder art
	public class Sprite
	{
		public string name;
	}

	// No sound device: playing logs the name
	public class AudioSource
	{
		public string name;

		public void Play()
		{
			Debug.Log("Sound: " + name);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Random
	{
		public static int Range(int min, int max)
		{
			return System.Random.Shared.Next(min, max);
		}
	}

	// Each key is a file in the working folder, kept between runs
	public static class PlayerPrefs
	{
		public static bool HasKey(string key)
		{
			return File.Exists(key + ".pref");
		}

		public static int GetInt(string key)
		{
			return int.Parse(File.ReadAllText(key + ".pref"));
		}

		public static void SetInt(string key, int value)
		{
			File.WriteAllText(key + ".pref", value.ToString());
		}
	}
}

namespace UnityEngine.UI
{
	public class Text
	{
		public string text;
	}

	public class Image
	{
		public Sprite sprite;
	}

	public class Button
	{
		public bool interactable = true;
	}
}
