using System.Collections.Generic;

/// <summary>
/// Stores objects by their string key.
/// </summary>
public class NEDictionnary : Dictionary<string, object>
{
  public T Get <T> (string a_key)
  {
    return (T)this [a_key];
  }
}
