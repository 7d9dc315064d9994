using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base for the game's tests: a fresh engine (no objects, PlayerPrefs in memory) whose log a test can read,
/// and helpers that create objects the way a scene or prefab would hold them.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly StringWriter log = new StringWriter();
	readonly StringWriter errors = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly TextWriter stderr = Console.Error;

	protected GameTest() {
		Engine.Reset();
		GooglePlayGames.PlayGamesPlatform.Reset();
		Social.Active = null;
		IAP.answerPaid = false;
		ChartboostSDK.Chartboost.impressionVisible = false;
		Console.SetOut(log);
		Console.SetError(errors);
	}

	public void Dispose() {
		Console.SetOut(console);
		Console.SetError(stderr);
	}

	/// <summary>
	/// Everything Debug.Log printed since the test began.
	/// </summary>
	protected string Log {
		get { return log.ToString(); }
	}

	/// <summary>
	/// What Debug.LogError printed (exceptions in messages included); a job must leave none.
	/// </summary>
	protected string Errors {
		get { return errors.ToString(); }
	}

	protected static T Make<T>(string name) where T : Component {
		return new GameObject(name).AddComponent<T>();
	}

	protected static T Make<T>(string name, Component parent) where T : Component {
		T component = Make<T>(name);
		component.transform.parent = parent.transform;
		return component;
	}

	/// <summary>
	/// A tap on the element's centre through the UIManager's mouse path (the UI camera maps one
	/// pixel to one unit, centred on the screen).
	/// </summary>
	protected static void Click (UIElement element) {
		Vector3 point = element.position;
		Engine.mousePosition = new Vector3(point.x + Screen.width / 2f, point.y + Screen.height / 2f, 0);
		Engine.mouseButton = true;
		Engine.Step();
		Engine.mouseButton = false;
		Engine.Step();
	}

	/// <summary>
	/// A key pressed for one frame and released the next.
	/// </summary>
	protected static void Press (KeyCode key) {
		Engine.keys.Add(key);
		Engine.Step();
		Engine.keys.Remove(key);
		Engine.Step();
	}

	/// <summary>
	/// The start as Host runs it (Scenes.Start; loader, if given, builds the levels instead), stepped
	/// until Boot has loaded Main and its version check has shown "Main".
	/// </summary>
	protected static Main StartMain (Action<string> loader = null) {
		Scenes.Start();
		if (loader != null)
			Engine.sceneLoader = loader;
		Engine.Run(5.1f);
		return MainShown();
	}

	/// <summary>
	/// Frames until Main's version check has shown "Main".
	/// </summary>
	protected static Main MainShown () {
		Until(() => UIScreen.current.currentState == "Main");
		return UIScreenElement.Find<Main>();
	}

	/// <summary>
	/// Frames until done (downloads run on a thread), at most about ten seconds.
	/// </summary>
	protected static void Until (Func<bool> done) {
		for (int i = 0; i < 2000 && !done(); i++) {
			Engine.Step();
			System.Threading.Thread.Sleep(5);
		}
		Assert.True(done());
	}

	protected static TextAsset Data(string path) {
		return (TextAsset)Resources.Load(path);
	}
}
