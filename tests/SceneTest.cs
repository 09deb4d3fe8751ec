// The base of the tests: a fresh engine and save folder for each, the example's host set up, and a player's moves.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// A new folder for each test object, under the temp path with a new GUID; the constructor
	/// makes it the engine's save path.
	/// </summary>
	protected readonly string dir = Path.Combine(Path.GetTempPath(), "rfc-" + Guid.NewGuid().ToString("N"));

	protected SceneTest()
	{
		// The engine and the statics the tests change (save path, screen size, next scene
		// declaration, supporter choice and ad ID) start over before Host.Setup.
		EngineHost.Reset();
		Directory.CreateDirectory(dir);
		EngineHost.PersistentDataPath = dir;
		EngineHost.ScreenWidth = 1280; EngineHost.ScreenHeight = 720;
		PSSM_SceneLoader.next_SceneDeclaration = null;
		PS_SupporterLoader____PartMethod.SupporterIndex = -1;
		Scenes.AdsGameId = "1000000";
		Host.Setup();
	}

	public virtual void Dispose() { EngineHost.Reset(); Directory.Delete(dir, true); }

	/// <summary>
	/// The host must accept the command; its output is thrown away.
	/// </summary>
	protected static void Do(string command) { Assert.True(Host.Command(command, TextWriter.Null)); }
	/// <summary>
	/// Asserting the object first makes a missing widget fail under its own name.
	/// </summary>
	protected static void Click(string name) { Assert.NotNull(EngineHost.Find(name)); Do("click " + name); }
	protected static bool Shown(string name) { return EngineHost.Find(name) != null; }
	protected static string Text(string name) { return EngineHost.Find(name).GetComponent<UILabel>().text; }
	protected static T PM<T>() where T : PS_PartMethod { return (T)PicnicSystem.My.Loaded_Methods[typeof(T).Name]; }
	protected static GameObject Live(string name) { return EngineHost.LiveObjects.FirstOrDefault(g => g.name == name); }
	protected static void NoErrors() { Assert.Empty(EngineHost.Errors); }

	/// <summary>
	/// Checks before each frame, so it returns 0 when already done and otherwise the number of
	/// frames stepped; after max frames the test fails.
	/// </summary>
	protected static int Until(Func<bool> done, int max = 900)
	{
		for (int i = 0; i < max; i++) { if (done()) { return i; } EngineHost.Step(); }
		Assert.Fail("not within " + max + " frames");
		return max;
	}

	// in a stage: the controlled character, its status and its planner
	protected static GameObject Player() { PS_cLoader_fSS____CtrlCharacter c = PS_cLoader_fSS____PartMethod.My == null ? null : PS_cLoader_fSS____PartMethod.My.FindCtrlCharacter(); return c == null ? null : c.gameObject; }
	protected static PS_SimpleStatus____MoveUnit SS(GameObject g) { return g.GetComponent<PS_SimpleStatus____MoveUnit>(); }
	protected static PS_ParallelPlanner____MoveUnit PP(GameObject g) { return g.GetComponent<PS_ParallelPlanner____MoveUnit>(); }
}
