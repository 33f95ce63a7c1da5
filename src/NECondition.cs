using NCalc;

/// <summary>
/// An NCalc expression whose tags read the context.
/// </summary>
public class NECondition
{
	public string m_expression;

	/// <summary>
	/// True when the interpreted expression evaluates true.
	/// </summary>
	public bool Evaluate (NEObject a_context)
	{
		return true.Equals (new Expression (NEUtils.Interpret (a_context, m_expression, true)).Evaluate ());
	}
}
