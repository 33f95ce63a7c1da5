/*
 * Checks object storage, tag interpretation, the Test behaviour's output, and how scenes run
 * actions, branches, launches, references and choices. xUnit builds a new instance per test, so
 * each test gets its own manager, made the static instance by Awake, and a Game object holding
 * Bioronite 40. Mark actions append to the test's shared log, so assertions on it show which
 * actions ran and in what order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Records that it ran, to show which actions a scene runs.
/// </summary>
class Mark : NEAction
{
	public List<string> m_log;
	public string m_text;

	public override NEActionResult Update ()
	{
		m_log.Add (m_text);
		return NEActionResult.SUCCESS;
	}
}

public class EngineTests
{
	List<string> m_log = new List<string> ();
	NarrativeEngineManager m_manager = new NarrativeEngineManager ();
	NEObject m_game = new NEObject ();

	public EngineTests ()
	{
		m_manager.SendMessage ("Awake");
		m_game.Register ("Bioronite", 40);
		m_game.Register ("FieldBioronite", "Bioronite");
		m_manager.Context.Register ("Game", m_game);
		Time.deltaTime = 0.5f;
	}

	Mark Mark (string a_text) => new Mark { m_log = m_log, m_text = a_text };

	NEScene Scene (string a_id, params INEAction[] a_actions)
	{
		NEScene scene = new NEScene { m_id = a_id };
		scene.m_main.m_actions.AddRange (a_actions);
		m_manager.m_scenes.Add (scene);
		return scene;
	}

	List<NECondition> When (string a_expression) => new () { new NECondition { m_expression = a_expression } };

	If If (string a_condition, params INEAction[] a_actions)
	{
		If sequence = new If { m_conditions = When (a_condition) };
		sequence.m_actions.AddRange (a_actions);
		return sequence;
	}

	/// <summary>
	/// A scene ends on the update after its last action, once its flow is empty: with Mark 1 and 2
	/// that is the third frame, so 20 frames end short scenes.
	/// </summary>
	void Run (string a_id, int a_frames = 20)
	{
		m_manager.LaunchSceneFromOtherScene (a_id);
		Frames (a_frames);
	}

	void Frames (int a_count)
	{
		for (int i = 0; i < a_count; i++)
			m_manager.SendMessage ("Update");
	}

	[Fact]
	public void NEObjectStoresAndReadsValues ()
	{
		NEObject o = new NEObject ();
		o.Register ("s", "it's");
		o.Set ("s", "a'b");
		o.Set ("b", true);
		o.Register ("o", m_game);
		Assert.True (o.Contains ("b"));
		Assert.Equal ("a'b", o.Get<string> ("s"));
		Assert.Equal ("'a\\'b'", o.GetAsString ("s", true));
		Assert.Equal ("true", o.GetAsString ("b", true));
		Assert.Equal ("''", o.GetAsString ("none", true));
		Assert.Same (m_game, o.GetAsReference ("o"));
		Assert.Null (o.GetAsReference ("s"));
		o.Unregister ("b");
		Assert.Equal ("", o.GetAsString ("b"));
	}

	[Fact]
	public void InterpretReadsNestedTagsAndQuotesStrings ()
	{
		m_game.Register ("Name", "O'Neil \\");
		// In [Game.[Game.FieldBioronite]] the inner tag reads Bioronite first, so the outer path
		// becomes Game.Bioronite and gives 40; Nope names nothing, so an empty NEObject gives an
		// empty value, leaving two spaces; the unclosed [x is put back as written.
		Assert.Equal ("40 40  [x", NEUtils.Interpret (m_manager.Context, "[Game.Bioronite] [Game.[Game.FieldBioronite]] [Nope.Name] [x", false));
		// Compliant mode quotes and escapes the value, so NCalc evaluates it back to the raw text
		// with its quote and backslash.
		Assert.Equal ("O'Neil \\", new NCalc.Expression (NEUtils.Interpret (m_manager.Context, "[Game.Name]", true)).Evaluate ());
		Assert.Equal (20f, NEUtils.EvaluateNumericExpression (m_manager.Context, "[Game.Bioronite] / 2"));
	}

	[Fact]
	public void TestBehaviourLogsOnT ()
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Input.m_pressed = KeyCode.T;
		new Test ().SendMessage ("Update");
		Input.m_pressed = null;
		Assert.Contains ("Total bioronite : 40 units or 40", output.ToString ());
		Assert.Contains ("Evaluating ''toto'':toto", output.ToString ());
	}

	[Fact]
	public void SceneRunsActionsInOrderAndEnds ()
	{
		Scene ("a", Mark ("1"), Mark ("2"));
		Run ("a");
		Assert.Equal (new[] { "1", "2" }, m_log);
		Assert.Empty (m_manager.m_runningScenes);
	}

	[Fact]
	public void IfRunsItsActionsOnlyWhenEveryConditionHolds ()
	{
		Scene ("a", If ("[Game.Bioronite] >= 40", Mark ("yes")), If ("[Game.Bioronite] > 40", Mark ("no")), Mark ("after"));
		Run ("a");
		Assert.Equal (new[] { "yes", "after" }, m_log);
	}

	[Fact]
	public void GotoRunsTheBranchAndAnEmptyNameFails ()
	{
		NEScene scene = Scene ("a", new Goto (), new Goto { m_branch = "b" }, Mark ("after"));
		scene.m_branches.Add (new NEActionSequence { m_name = "b", m_actions = { Mark ("branch") } });
		// The branch is pushed onto the scene's flow, and once it is exhausted the main sequence
		// resumes at after.
		Run ("a");
		Assert.Equal (new[] { "branch", "after" }, m_log);
		Assert.Throws<InvalidOperationException> (() => scene.GetBranchByName ("none"));
	}

	[Fact]
	public void EndSceneStopsTheScene ()
	{
		Scene ("a", Mark ("1"), new EndScene (), Mark ("2"));
		Run ("a");
		Assert.Equal (new[] { "1" }, m_log);
	}

	[Fact]
	public void LaunchSceneStartsTheNamedScene ()
	{
		m_game.Register ("Level", 2);
		Scene ("a", new LaunchScene { m_id = "b[Game.Level]" }, Mark ("a"));
		Scene ("c", new LaunchScene { m_id = "b2", m_abort = true }, Mark ("c"));
		Scene ("d", new LaunchScene { m_id = "b2", m_time = "[Game.Level] / 2" }, Mark ("d"));
		Scene ("b2", Mark ("b"));
		// A scene added to the running list during an update is not in the ToArray copy the
		// manager iterates, so it first runs on the next Update.
		Run ("a", 3);
		Run ("c", 3);
		Assert.Equal (new[] { "a", "b", "b" }, m_log);
		// Level 2 makes the time 1; the test expects nothing new in the log within d's two frames
		// and b on the frame after.
		Run ("d", 2);
		Assert.Equal (3, m_log.Count);
		Frames (1);
		Assert.Equal ("b", m_log [3]);
	}

	[Fact]
	public void ReferenceIsRegisteredWhileTheSceneRuns ()
	{
		m_game.Register ("Hero", new NEObject ());
		// The condition holds because a missing key is expected to read as an empty quoted string,
		// as checked in NEObjectStoresAndReadsValues.
		NEScene scene = Scene ("a", If ("[Hero.Missing] == ''", Mark ("hero")));
		scene.m_references.Add (new NEReference { m_name = "Hero", m_target = "Game.Hero" });
		Run ("a", 1);
		Assert.True (m_manager.Context.Contains ("Hero"));
		Frames (2);
		// The first run's End unregistered Hero; launching again registers it anew, and this run's
		// end removes it once more.
		Run ("a");
		Assert.False (m_manager.Context.Contains ("Hero"));
		Assert.Equal (new[] { "hero", "hero" }, m_log);
	}

	[Fact]
	public void ChoicesAreShownAndThePickRuns ()
	{
		NEScene scene = Scene ("a");
		Choice nested = new Choice { m_line = "bye", m_conditions = new (), m_actions = { Mark ("bye") } };
		scene.m_main.m_choices.AddRange (new[] {
			new Choice { m_line = "hidden", m_conditions = When ("false") },
			new Choice { m_line = "shown", m_show = "[Game.Bioronite] == 40", m_conditions = When ("false") },
			new Choice { m_line = "[Game.Bioronite]", m_enabled = "false", m_conditions = new () },
			new Choice { m_line = "[Game.Bioronite]", m_useBracketEscape = false, m_conditions = new (), m_actions = { Mark ("pick") }, m_choices = { nested } } });
		// The scene has no actions, so from its first update it waits on its choices and stays
		// running.
		Run ("a", 2);
		List<Choice> choices = scene.GetChoices ();
		Assert.Equal (new[] { "shown", "40", "[Game.Bioronite]" }, choices.ConvertAll (a_choice => a_choice.GetLine (m_manager.Context)));
		// The second shown choice has a false enabled expression, so Choose refuses it and the
		// same three choices stay shown.
		Assert.False (scene.Choose (choices [1]));
		Assert.Equal (3, scene.GetChoices ().Count);
		// Choose puts the picked choice in place of the finished main sequence at index 0: the
		// next update runs pick, and the one after finds its actions done and waits on its nested
		// choice.
		Assert.True (scene.Choose (choices [2]));
		Frames (2);
		Assert.Equal (new[] { "pick" }, m_log);
		Assert.Same (nested, Assert.Single (scene.GetChoices ()));
	}
}
