public class NEReference
{
  public NEScene m_scene;

  public string m_name;

  public string m_target;

  public NEReference ()
  {
  }

  /// <summary>
  /// Gets the object referenced by tag.
  /// </summary>
  /// <returns>The object.</returns>
  /// <param name="a_key">A key.</param>
  public INEHandled Evaluate (string a_key = null)
  {
    // The resolved object is stored in the scene context under a_key, or under m_name when no key
    // is given; nothing is registered when resolution yields null.
    INEHandled refObj = NEUtils.InterpretTagAsReference (m_scene.m_context, m_target);
    if (refObj != null)
    {
      // Uses Register, not Set, so the name must not already be present in the context.
      m_scene.m_context.Register (a_key == null ? m_name : a_key, refObj);
      return refObj;
    }
    return null;
  }
}
