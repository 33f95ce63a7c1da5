/*
 * When T is pressed, logs a bracketed tag template interpreted against the narrative engine
 * context, then logs the NCalc result of each sample expression.
 */
using NCalc;
using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour
{
  /// <summary>
  /// The sample expressions cover comparisons, logical operators, string equality and bare string
  /// literals, including an empty one.
  /// </summary>
  private string[] expressions = new string[]
                                 {
                                   "2>=3",
                                   "2>=1 && 1>=2",
                                   "2>=1 || 1>=2",
                                   "'toto'=='toto'",
                                   "'toto'=='totu'",
                                   "'toto'",
                                   "''"
                                 };

  private void Start ()
  {
  }

  void Update ()
  {
    if (Input.GetKeyDown (KeyCode.T))
    {
      Debug.Log (NEUtils.Interpret (NarrativeEngineManager.instance.Context, "Total bioronite : [Game.Bioronite] units or [Game.[Game.FieldBioronite]]", false));

      foreach (string expression in expressions)
        Debug.Log ("Evaluating '" + expression + "':" + new Expression (expression).Evaluate ());
    }
  }
}
