using System;
using System.Collections.Generic;
using System.Text;
using NCalc;

/// <summary>
/// Reads [Tag.Path] tags from a context and evaluates expressions with NCalc.
/// </summary>
public static class NEUtils
{
	/// <summary>
	/// The string as an NCalc string literal that evaluates back to it.
	/// </summary>
	public static string MakeStringEvaluationCompliant (string a_string)
	{
		return "'" + a_string.Replace ("\\", "\\\\").Replace ("'", "\\'") + "'";
	}

	/// <summary>
	/// Replaces each [Path] tag by the value it names; a tag inside a tag is read first, plainly.
	/// </summary>
	public static string Interpret (NEObject a_context, string a_text, bool a_stringEvaluationCompliant)
	{
		Stack<StringBuilder> parts = new Stack<StringBuilder> ();
		parts.Push (new StringBuilder ());
		foreach (char c in a_text) {
			if (c == '[') {
				parts.Push (new StringBuilder ());
			} else if (c == ']' && parts.Count > 1) {
				string path = parts.Pop ().ToString ();
				int dot = path.LastIndexOf ('.');
				NEObject owner = (dot < 0 ? a_context : InterpretTagAsReference (a_context, path.Substring (0, dot))) as NEObject ?? new NEObject ();
				parts.Peek ().Append (owner.GetAsString (path.Substring (dot + 1), a_stringEvaluationCompliant && parts.Count == 1));
			} else {
				parts.Peek ().Append (c);
			}
		}
		// An unclosed tag stays as written.
		while (parts.Count > 1) {
			string rest = parts.Pop ().ToString ();
			parts.Peek ().Append ('[').Append (rest);
		}
		return parts.Peek ().ToString ();
	}

	/// <summary>
	/// The object a path such as Game.Hero names, or null.
	/// </summary>
	public static INEHandled InterpretTagAsReference (NEObject a_context, string a_path)
	{
		INEHandled handled = a_context;
		foreach (string key in a_path.Split ('.'))
			handled = (handled as NEObject)?.GetAsReference (key);
		return handled;
	}

	public static float EvaluateNumericExpression (NEObject a_context, string a_expression)
	{
		return Convert.ToSingle (new Expression (Interpret (a_context, a_expression, true)).Evaluate ());
	}
}
