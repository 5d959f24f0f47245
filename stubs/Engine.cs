// Stand-in for Unity's PlayerPrefs (kept in memory), Random, Debug, WaitForSeconds, Coroutine and
// the inspector attributes Header and Space: only what the scripts, the example and the tests call.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>As Unity's integer Range: max is excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine { }

	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class SpaceAttribute : System.Attribute
	{
		public SpaceAttribute(float height) { }
	}
}
