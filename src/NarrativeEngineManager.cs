using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the context and the scenes, launches them and updates the running ones once a frame.
/// </summary>
public class NarrativeEngineManager : MonoBehaviour
{
	public static NarrativeEngineManager instance;

	/// <summary>
	/// The context shared by the game and every scene.
	/// </summary>
	public NEObject Context { get; } = new NEObject ();

	/// <summary>
	/// The scenes the host fills.
	/// </summary>
	public List<NEScene> m_scenes = new List<NEScene> ();

	public List<NEScene> m_runningScenes = new List<NEScene> ();

	/// <summary>
	/// The ids of the scenes waiting to be launched, and the seconds left for each.
	/// </summary>
	private List<string> m_delayedIds = new List<string> ();
	private List<float> m_delays = new List<float> ();

	private void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// Starts the scene of that id; it runs from the next Update.
	/// </summary>
	public void LaunchSceneFromOtherScene (string a_id)
	{
		NEScene scene = m_scenes.First (a_scene => a_scene.m_id == a_id);
		scene.Start ();
		m_runningScenes.Add (scene);
	}

	/// <summary>
	/// Launches the scene once a_delay seconds of Update have passed.
	/// </summary>
	public void LaunchSceneDelayed (string a_id, float a_delay, bool a_fromOtherScene)
	{
		m_delayedIds.Add (a_id);
		m_delays.Add (a_delay);
	}

	private void Update ()
	{
		for (int i = m_delays.Count - 1; i >= 0; i--) {
			m_delays [i] -= Time.deltaTime;
			if (m_delays [i] <= 0) {
				string id = m_delayedIds [i];
				m_delayedIds.RemoveAt (i);
				m_delays.RemoveAt (i);
				LaunchSceneFromOtherScene (id);
			}
		}
		foreach (NEScene scene in m_runningScenes.ToArray ())
			if (!scene.Update ())
				m_runningScenes.Remove (scene);
	}
}
