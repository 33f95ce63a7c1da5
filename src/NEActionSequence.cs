using System.Collections.Generic;

/// <summary>
/// A named list of actions; a scene's main flow and its branches.
/// </summary>
public class NEActionSequence
{
	public string m_name;

	public List<INEAction> m_actions = new List<INEAction> ();

	/// <summary>
	/// The choices the scene waits on once the actions are done.
	/// </summary>
	public List<Choice> m_choices = new List<Choice> ();
}
