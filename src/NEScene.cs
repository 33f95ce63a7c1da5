using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Runs its main action sequence one action a frame, with its branches and references.
/// </summary>
public class NEScene
{
	public string m_id;

	public NEObject m_context;

	public NEActionSequence m_main = new NEActionSequence ();

	public List<NEActionSequence> m_branches = new List<NEActionSequence> ();

	public List<NEReference> m_references = new List<NEReference> ();

	/// <summary>
	/// The sequences being run, innermost last, and the index of each one's next action.
	/// </summary>
	private List<NEActionSequence> m_flow = new List<NEActionSequence> ();
	private List<int> m_next = new List<int> ();

	/// <summary>
	/// The names this scene's references registered in the context.
	/// </summary>
	private List<string> m_registered = new List<string> ();

	public void Start ()
	{
		m_context = NarrativeEngineManager.instance.Context;
		foreach (NEReference reference in m_references) {
			reference.m_scene = this;
			if (reference.Evaluate () != null)
				m_registered.Add (reference.m_name);
		}
		RerouteActionSequence (m_main);
	}

	/// <summary>
	/// Runs the next action; false once the scene has ended.
	/// </summary>
	public bool Update ()
	{
		int top = m_flow.Count - 1;
		while (top >= 0 && m_next [top] >= m_flow [top].m_actions.Count) {
			if (m_flow [top].m_choices.Count > 0)
				return true;
			m_flow.RemoveAt (top);
			m_next.RemoveAt (top--);
		}
		if (top < 0)
			return End ();
		INEAction action = m_flow [top].m_actions [m_next [top]++];
		action.Scene = this;
		action.Start ();
		NEActionResult result = action.Update ();
		action.Stop ();
		return result != NEActionResult.ABORT || End ();
	}

	/// <summary>
	/// Runs the sequence from its first action, then goes back to the action after the current one.
	/// </summary>
	public void RerouteActionSequence (NEActionSequence a_sequence)
	{
		m_flow.Add (a_sequence);
		m_next.Add (0);
	}

	/// <summary>
	/// The choices shown to the dialogue system while the scene waits on them.
	/// </summary>
	public List<Choice> GetChoices ()
	{
		int top = m_flow.Count - 1;
		if (top < 0 || m_next [top] < m_flow [top].m_actions.Count)
			return new List<Choice> ();
		return m_flow [top].m_choices.FindAll (a_choice => a_choice.IsShown (m_context));
	}

	/// <summary>
	/// Runs the picked choice in place of the finished sequence; false when it is not enabled.
	/// </summary>
	public bool Choose (Choice a_choice)
	{
		if (!a_choice.IsEnabled (m_context))
			return false;
		m_flow [m_flow.Count - 1] = a_choice;
		m_next [m_next.Count - 1] = 0;
		return true;
	}

	public NEActionSequence GetBranchByName (string a_name)
	{
		return m_branches.First (a_branch => a_branch.m_name == a_name);
	}

	private bool End ()
	{
		m_flow.Clear ();
		m_next.Clear ();
		foreach (string name in m_registered)
			m_context.Unregister (name);
		m_registered.Clear ();
		return false;
	}
}
