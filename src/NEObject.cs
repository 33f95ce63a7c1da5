/*
 * Holds arbitrary values under string keys in an NEDictionnary and reads them back as typed
 * values, strings or INEHandled references. Set overwrites an existing key and otherwise falls
 * back to Register, so callers can use it without checking Contains first.
 */
using System.Collections.Generic;

/// <summary>
/// Generic dictionnary storing objects tagged by a string.
/// </summary>
public class NEObject : INEHandled
{
  protected NEDictionnary m_variables = new NEDictionnary ();

  public NEObject () { }

  public void Register (string a_key, object a_object)
  {
    m_variables.Add (a_key, a_object);
  }

  public bool Contains (string a_key)
  {
    return m_variables.ContainsKey (a_key);
  }

  public void Set (string a_key, object a_object)
  {
    if (m_variables.ContainsKey (a_key))
      m_variables [a_key] = a_object;
    else
      Register (a_key, a_object);
  }

  public void Unregister (string a_key)
  {
    m_variables.Remove (a_key);
  }

  /// <summary>
  /// Gets the variable by its key.
  /// </summary>
  /// <returns>The variable.</returns>
  /// <param name="a_key">A key.</param>
  public T Get <T> (string a_key)
  {
    return m_variables.Get <T> (a_key); 
  }

  public string GetAsString (string a_key, bool a_stringEvaluationCompliant = false)
  {
    // A missing key and a null value both yield an empty string, which is made evaluation
    // compliant when requested.
    if (!m_variables.ContainsKey (a_key) || m_variables [a_key] == null)
      return a_stringEvaluationCompliant ? NEUtils.MakeStringEvaluationCompliant (string.Empty) : string.Empty;

    // Only values whose exact type is string are made compliant, and booleans are lowercased, so
    // true prints as "true" rather than "True".
    if (a_stringEvaluationCompliant && m_variables [a_key].GetType () == typeof (string))
      return NEUtils.MakeStringEvaluationCompliant (m_variables [a_key].ToString ());
    else if (m_variables [a_key].GetType () == typeof (bool))
      return m_variables [a_key].ToString ().ToLower ();
    return m_variables [a_key].ToString ();
  }

  public INEHandled GetAsReference (string a_key)
  {
    // Missing keys and values that do not implement INEHandled both give null.
    if (m_variables.ContainsKey (a_key) && m_variables [a_key] is INEHandled)
      return (INEHandled)m_variables [a_key];
    else
      return null;
  }
  
  public string ToString (bool a_stringEvaluationCompliant)
  {
    string s = ToString ();
    if (a_stringEvaluationCompliant)
      return NEUtils.MakeStringEvaluationCompliant (s);
    return s;
  }
}
