using UnityEngine;
using System.Collections.Generic;
using NCalc;

/// <summary>
/// Chooses a result of an action sequence based on a dialog system that picks NE nodes.
/// </summary>
public class Choice : NEActionSequence
{
	/// <summary>
	/// The conditions.
	/// The node is only shown in the choice list if all conditions are met.
	/// </summary>
	public List<NECondition> m_conditions;
	
	/// <summary>
	/// Shows the node in the dialogue system.
	/// Can override conditions.
	/// </summary>
	public string m_show;

	/// <summary>
	/// The line of dialogue the player says by making the choice.
	/// </summary>
	public string m_line;

	/// <summary>
	/// The category of line.
	/// A string that describes our reason for wanting to say this line, to provide extra info for our gameplay system.
	/// </summary>
	public string m_why;

	/// <summary>
	/// Determines if this node can be chosen.
	/// Can override conditions and show.
	/// </summary>
	public string m_enabled = "true";
	
	/// <summary>
	/// Prevents the dialog from blurting out literal [] characters when it encounters them.
	/// Default to true, set'em all to false if you like that kind of thing (want the CC to inject values etc).
	/// Also handle it as is on client adapter basis.
	/// </summary>
	public bool m_useBracketEscape = true;

	/// <summary>
	/// Shown when m_show is true, or, when m_show is empty, when every condition holds.
	/// </summary>
	public bool IsShown (NEObject a_context)
	{
		if (string.IsNullOrEmpty (m_show))
			return m_conditions.TrueForAll (a_condition => a_condition.Evaluate (a_context));
		return new NECondition { m_expression = m_show }.Evaluate (a_context);
	}

	public bool IsEnabled (NEObject a_context)
	{
		return new NECondition { m_expression = m_enabled }.Evaluate (a_context);
	}

	/// <summary>
	/// The line, with its tags read when m_useBracketEscape is set.
	/// </summary>
	public string GetLine (NEObject a_context)
	{
		return m_useBracketEscape ? NEUtils.Interpret (a_context, m_line, false) : m_line;
	}
}
