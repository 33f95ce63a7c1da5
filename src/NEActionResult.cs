/// <summary>
/// What an action tells its scene to do next.
/// </summary>
public enum NEActionResult
{
	SUCCESS,
	FAILURE,
	ABORT,
	REROUTE
}
