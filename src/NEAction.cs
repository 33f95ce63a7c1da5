/// <summary>
/// The base of the actions a scene runs.
/// </summary>
public abstract class NEAction : INEAction
{
	/// <summary>
	/// The scene this action runs in.
	/// </summary>
	public NEScene m_scene;

	public NEScene Scene {
		get { return m_scene; }
		set { m_scene = value; }
	}

	public virtual void Start ()
	{
	}

	public abstract NEActionResult Update ();

	public virtual void Stop ()
	{
	}
}
