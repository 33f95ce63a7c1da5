using UnityEngine;

/// <summary>
/// Completely halts narrative, allowing for a menu system to take over.
/// </summary>
public class EndScene : NEAction
{
	/// <summary>
	/// Causes this scene to end.
	/// </summary>
	/// <returns></returns>
	public override NEActionResult Update()
	{
		// Returning ABORT rather than SUCCESS stops the whole scene instead of moving on to the
		// next action.
		return NEActionResult.ABORT;
	}
}
