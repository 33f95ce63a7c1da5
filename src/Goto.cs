using UnityEngine;

/// <summary>
/// Moves the flow of control to the specified branch.
/// </summary>
public class Goto : NEAction
{
	/// <summary>
	/// The name of the branch we intend to move control to.
	/// </summary>
	public string m_branch;

	/// <summary>
	/// Reroutes the scene to the branch specified.
	/// Will fail if this branch does not exist.
	/// </summary>
	/// <returns></returns>
	public override NEActionResult Update()
	{
		// A null or empty branch name fails here without touching the scene's flow.
		if (!string.IsNullOrEmpty (m_branch)) {
			m_scene.RerouteActionSequence (m_scene.GetBranchByName (m_branch));
			return NEActionResult.REROUTE;
		} else {
			return NEActionResult.FAILURE;
		}
	}
}
