using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs in a temporary file, a fixed Random.seed and fresh game state.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Engine, Common and PlayerPrefs are static and shared, so tests run one at a time and each
	/// rebuilds that state here.
	/// </summary>
	protected GameTest()
	{
		Scenes.Register();
		Engine.Reset();
		// A new file per test keeps saved values from leaking between tests; Dispose deletes it.
		Engine.PrefsPath = Path.Combine(Path.GetTempPath(), "fishjump-" + Guid.NewGuid() + ".txt");
		// A fixed seed keeps spawns and other random choices the same on every run.
		UnityEngine.Random.seed = 7;
		GameCenterBinding.Scores.Clear();
		Common.isNeedPingjia = true;
		Common.isBackMainMenu = false;
		Common.iCurGameLevel = 0;
		Common.curFish = 0;
		Common.adbHB = 0;
		Common.GAME_MODEL = GameControl.GameModel.MODEL_B;
		Common.ReadCommon();
	}

	public void Dispose() { File.Delete(Engine.PrefsPath); }

	protected static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

	// GUI points: origin at the top left. A tap ends with a frame that draws the screen it leads to.
	protected static Vector2 At(float x, float y) { return new Vector2(x, Screen.height - y); }
	protected static void Tap(float x, float y)
	{
		// The Began frame presses; GUI buttons react only in the Ended frame, when the release is
		// seen.
		Engine.Touch(TouchPhase.Began, At(x, y)); Engine.Frame();
		Engine.Touch(TouchPhase.Ended, At(x, y)); Engine.Frame();
		Engine.Frame();
	}
	protected static void Tap(Drawn d) { Tap(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2); }
	protected static void Drag(float x1, float y1, float x2, float y2)
	{
		Engine.Touch(TouchPhase.Began, At(x1, y1)); Engine.Frame();
		Engine.Touch(TouchPhase.Moved, At(x2, y2)); Engine.Frame();
		Engine.Touch(TouchPhase.Ended, At(x2, y2)); Engine.Frame();
	}

	// The game scene for a level, past the help pages (not the first play).
	protected static GameControl LoadGame(int level = 0, GameControl.GameModel model = GameControl.GameModel.MODEL_B)
	{
		Common.iCurGameLevel = level;
		Common.GAME_MODEL = model;
		Common.TEACHING = 0;
		Engine.Load("gameScens");
		return Find<GameControl>();
	}

	// The countdown, the fish rises and stops, then a board drawn under it starts the run.
	protected static GameControl PlayToRun(int level = 0, GameControl.GameModel model = GameControl.GameModel.MODEL_B)
	{
		GameControl gc = LoadGame(level, model);
		// 210 frames, 4.2 s of game time, cover the countdown and the fish's rise before a board
		// can be drawn.
		Frames(210);
		Drag(140, 500, 340, 500);
		return gc;
	}

	// Puts the fish, at rest, and the camera at height y.
	protected static void Lift(GameControl gc, float y)
	{
		gc.fish.position = new Vector3(0, y, 0);
		gc.fish.rigidbody.velocity = Vector3.zero;
		Camera.main.transform.position = new Vector3(0, y, -30);
	}

	// Lets the game spawn only items of one kind (index in the level's item table) and lifts it until one is there.
	protected static GameObject SpawnItem(GameControl gc, int kind)
	{
		var pre = new float[6];
		pre[kind] = 100;
		Common.iGameLevelItemPre[Common.iCurGameLevel] = pre;
		// Lifts 10 units a frame until an Item exists; the loop has no other way out.
		for (float y = Camera.main.transform.position.y; !Engine.Objects.Any(g => g.GetComponent("Item")); y += 10)
		{
			Lift(gc, y);
			Frames(1);
		}
		return Engine.Objects.First(g => g.GetComponent("Item"));
	}

	protected static bool Shows(string name) { return Engine.Drawn.Any(d => d.Name == name); }
	protected static Drawn Button(string name, int nth = 0) { return Engine.Drawn.Where(d => d.Kind == "button" && d.Name == name).ElementAt(nth); }
	protected static GameObject Named(string name) { return Engine.Objects.FirstOrDefault(g => g.name == name); }
	/// <summary>
	/// Takes the first live component of type T and throws if the scene has none.
	/// </summary>
	protected static T Find<T>() where T : Component { return (T)Engine.Objects.Select(g => g.GetComponent(typeof(T))).First(c => c); }
}
