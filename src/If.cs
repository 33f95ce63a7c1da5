using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Run a set of NEActions only if a condition is met

/// </summary>
public class If : NEActionSequence, INEAction
{
	/// <summary>
	/// The conditions.
	/// </summary>
	public List<NECondition> m_conditions;

	/// <summary>
	/// Kept apart from NEAction's scene field because If implements INEAction directly; the Scene
	/// setter must be called before Update.
	/// </summary>
	private NEScene m_scene;

	/// <summary>
	/// The scene this sequence exists in.
	/// </summary>
	/// <value>The scene.</value>
	public NEScene Scene {
		get { return m_scene; }
		set{ m_scene = value; }
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public NEActionResult Update ()
	{
		foreach (NECondition condition in m_conditions)
		{
			// Every condition must hold; the first false one skips the whole sequence, and an
			// empty list always runs it.
			if(!condition.Evaluate(m_scene.m_context))
			{
				return NEActionResult.FAILURE;
			}
		}
		
		// Reroute to the normal flow
		m_scene.RerouteActionSequence(this);
		// REROUTE hands control to this sequence's own actions, so its actions run as the scene's
		// current flow.
		return NEActionResult.REROUTE;
	}



	/// <summary>
	/// Start the action sequence instance.
	/// </summary>
	public void Start()
	{

	}

	/// <summary>
	/// Stop the action sequence instance.
	/// </summary>
	public void Stop()
	{

	}
}
