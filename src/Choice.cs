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
}
