/*
 * Wraps a single public value of type T, starting at default(T).
 */
using System.Xml.Serialization;
using UnityEngine;

public class NEValue<T>
{
  public T m_value = default (T);

  public NEValue ()
  {

  }
}
