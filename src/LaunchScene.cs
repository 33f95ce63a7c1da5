using UnityEngine;

/// <summary>
/// Instructs a second scene, possibly of too high a priority to run simultaneously, to begin running,
/// optionally causing this script to prematurely end.
/// </summary>
public class LaunchScene : NEAction
{
	/// <summary>
	/// The name of the scene we're starting.
	/// </summary>
	public string m_id;

	/// <summary>
	/// Should the scene instruct us to abort?
	/// </summary>
	public bool m_abort;

    /// <summary>
    /// -1 marks "no timer"; any other value, including 0, means launch from Start with a delay.
    /// </summary>
    private float m_duration = -1;
    public string m_time;

    private string id;

	public override void Start ()
	{
        id = (string)new NCalc.Expression(NEUtils.Interpret(m_scene.m_context, NEUtils.MakeStringEvaluationCompliant(m_id), true)).Evaluate();

        if (!string.IsNullOrEmpty(m_time))
        {
            m_duration = string.IsNullOrEmpty(m_time) ? 0 : NEUtils.EvaluateNumericExpression(Scene.m_context, m_time);
        }

        // Else, ones with a timer get launched on start, instead of update
        if (m_duration != -1)
        {
            // Timed scenes are queued once here, so Update only has to end this scene.
            NarrativeEngineManager.instance.LaunchSceneDelayed(id, m_duration, true);
        }
	}

    public override NEActionResult Update()
	{
		

        // If there's no timer on this, launch the second scene instantly and if neccessary, abort this one
        if (m_duration == -1)
        {
            // Untimed scenes launch on the first Update, after Start has resolved the id.
            NarrativeEngineManager.instance.LaunchSceneFromOtherScene(id);
        }
        else
        {
            return NEActionResult.ABORT;
        }

        NEActionResult ret = m_abort ? NEActionResult.ABORT : NEActionResult.SUCCESS;
		Debug.Log ("Launch scene returning : " + ret);
		return ret;
	}
}
