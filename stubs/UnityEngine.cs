// A stand-in for the Unity engine, which is not rebuilt: only the members this project's files call.
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		/// <summary>
		/// Calls the behaviour's method of that name, private or not, as Unity calls Awake, Start and Update.
		/// </summary>
		public void SendMessage (string a_method)
		{
			GetType ().GetMethod (a_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null);
		}
	}

	public static class Debug
	{
		public static void Log (object a_message)
		{
			System.Console.WriteLine (a_message);
		}
	}

	public enum KeyCode { T }

	public static class Input
	{
		/// <summary>
		/// The key the host has set as pressed this frame, if any.
		/// </summary>
		public static KeyCode? m_pressed;

		public static bool GetKeyDown (KeyCode a_key)
		{
			return m_pressed == a_key;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Set by the host each frame.
		/// </summary>
		public static float deltaTime;
	}
}

namespace UnityEngine.UI { }
