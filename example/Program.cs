/*
 * Sets up a context holding a Game object, builds an intro scene with a four-choice camp branch
 * and a mine scene, then drives eight frames of a quarter second each. Each frame runs the Test
 * behaviour and then the manager, prints the running scene ids, lists each waiting scene's choices
 * with their reason and enabled state, and reads a 1-based pick from the console.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Plays Unity's part and the game's: the context, two scenes, and a dialogue system on the console.
NarrativeEngineManager manager = new NarrativeEngineManager ();
// Awake sets the static instance that NEScene.Start reads its context from, so it has to run
// before any scene is launched.
manager.SendMessage ("Awake");
NEObject game = new NEObject ();
game.Register ("Bioronite", 40);
game.Register ("FieldBioronite", "Bioronite");
game.Register ("Level", 2);
manager.Context.Register ("Game", game);
List<NECondition> When (string a_expression) => new () { new NECondition { m_expression = a_expression } };

NEScene intro = new NEScene { m_id = "intro" };
intro.m_main.m_actions.AddRange (new INEAction[] { new If { m_conditions = When ("[Game.Bioronite] >= 40"), m_actions = { new LaunchScene { m_id = "mine" } } },
  new Goto { m_branch = "camp" }, new EndScene () });
intro.m_branches.Add (new NEActionSequence { m_name = "camp", m_choices = {
  new Choice { m_line = "Buy the mine", m_why = "greed", m_conditions = When ("[Game.Bioronite] > 100") },
  new Choice { m_line = "Sell [Game.Bioronite] units", m_why = "greed", m_enabled = "[Game.Bioronite] >= 50", m_conditions = new () },
  new Choice { m_line = "Rest", m_why = "calm", m_conditions = new (), m_actions = { new LaunchScene { m_id = "mine", m_time = "[Game.Level] / 4" } } },
  new Choice { m_line = "Ask about [Game.FieldBioronite]", m_why = "curiosity", m_useBracketEscape = false, m_conditions = new (),
    m_choices = { new Choice { m_line = "Thank [Game.FieldBioronite]", m_why = "manners", m_conditions = new () } } } } });
NEScene mine = new NEScene { m_id = "mine" };
mine.m_main.m_actions.AddRange (new INEAction[] { new Goto (), new EndScene () });
manager.m_scenes.AddRange (new[] { intro, mine });

// Start runs here, but intro's first action only runs on the manager's first Update inside the
// loop.
manager.LaunchSceneFromOtherScene ("intro");
// Delayed launches lose 0.25 seconds per manager Update, so a 0.5 second delay is used up after
// two frames.
Time.deltaTime = 0.25f;
for (int frame = 1; frame <= 8; frame++) {
  Input.m_pressed = frame == 2 ? KeyCode.T : null;
  new Test ().SendMessage ("Update");
  manager.SendMessage ("Update");
  Console.WriteLine ("frame " + frame + ": " + string.Join (", ", manager.m_runningScenes.ConvertAll (a_scene => a_scene.m_id)));
  foreach (NEScene scene in manager.m_runningScenes) {
    List<Choice> choices = scene.GetChoices ();
    for (int i = 0; i < choices.Count; i++)
      Console.WriteLine ("  " + (i + 1) + ". " + choices [i].GetLine (scene.m_context) + " (" + choices [i].m_why + (choices [i].IsEnabled (scene.m_context) ? ")" : ", disabled)"));
    // A line is read only when choices are shown, and a refused pick leaves the scene waiting on
    // the same choices.
    string pick = choices.Count > 0 ? Console.ReadLine () : null;
    if (pick != null && !scene.Choose (choices [int.Parse (pick) - 1]))
      Console.WriteLine ("  refused");
  }
}
