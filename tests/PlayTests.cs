/*
 * Plays the game scene through GameTest's load, run, lift and tap helpers. It checks
 * GameControl.iState, the fish's motion, boards, pause and settings, and records sent to
 * PlayerPrefs and GameCenterBinding. It also covers level progress and oxygen. Time follows
 * Engine's fixed 0.02 second step, so 50 frames are one simulated second, and a Time.timeScale of
 * 0 stops it.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

// The game scene: start, boards, pause, game over and level progress.
public class PlayTests : GameTest
{
	[Fact]
	public void FirstPlayShowsHelpCountsDownAndWaitsForTheFirstBoard()
	{
		// Loaded directly rather than through LoadGame, which sets Common.TEACHING to 0 and so
		// skips the help pages.
		Engine.Load("gameScens");
		var gc = Find<GameControl>();
		Frames(1);
		Assert.True(Shows("language_help1"));
		// Four taps of three frames each page through the help, after which the stored Teaching
		// value is expected to be 0.
		for (int i = 0; i < 4; i++) Tap(240, 400);
		Assert.Equal(GameControl.GameState.STATE_READY, gc.iState);
		Assert.Equal(0, PlayerPrefs.GetInt("Teaching", 1));
		Assert.True(Shows("gameUI[2]"));
		// The countdown image is expected to change every 50 frames, one simulated second, from
		// gameUI[2] down to gameUI[0].
		Frames(50);
		Assert.True(Shows("gameUI[1]"));
		Frames(50);
		Assert.True(Shows("gameUI[0]"));
		Frames(60);
		Assert.Equal(GameControl.GameState.STATE_TEACHING, gc.iState);
		Assert.True(gc.fish.rigidbody.velocity.y > 0);
		// The safety net is expected 22 below the camera, as the banner test below also checks.
		Assert.Equal(-22, Named("safe(Clone)").transform.position.y, 1);
		Frames(60);
		Assert.False(gc.fish.gameObject.active);
		Assert.Contains(Engine.Drawn, d => d.Name.StartsWith("teachAnimation"));
		// A level left-to-right drag across GUI y 500, the same one PlayToRun uses, draws the
		// first board.
		Drag(140, 500, 340, 500);
		Assert.Equal(GameControl.GameState.STATE_RUN, gc.iState);
		Assert.True(gc.fish.gameObject.active);
	}

	[Fact]
	public void FishBouncesOffTheBoardWhichBreaksAndTheCameraFollows()
	{
		var gc = PlayToRun();
		Assert.NotNull(Named("springBoard0(Clone)"));
		Frames(30);
		// Within 30 frames of the run starting, the fish is expected to have bounced, the board to
		// be gone, and its explosion to be in its place.
		Assert.True(gc.fish.rigidbody.velocity.y > 30);
		Assert.Null(Named("springBoard0(Clone)"));
		Assert.NotNull(Named("barrierExplosion2(Clone)"));
		Frames(60);
		Assert.True(gc.GetHeight() >= 2);
		Assert.True(Shows("guiNumber[" + (int)gc.GetHeight() + "]"));
	}

	[Fact]
	public void BoardRules()
	{
		var gc = PlayToRun();
		Frames(5);
		// longer than the ink: capped at MAX_LENGTH
		Drag(0, 700, 480, 300);
		var board = Named("springBoard0(Clone)");
		Assert.Equal(Common.MAX_LENGTH, board.transform.localScale.x, 3);
		// hit from behind: the fish is pushed down
		board.transform.eulerAngles = new Vector3(0, 0, 0);
		gc.fish.position = board.transform.position + new Vector3(0, -1.2f, 0);
		gc.fish.rigidbody.velocity = new Vector3(0, -1, 0);
		Frames(1);
		Assert.True(gc.fish.rigidbody.velocity.y < -30);
	}

	[Fact]
	public void PauseMenuResumesAndReturnsToTheMainMenu()
	{
		var gc = PlayToRun();
		Tap(Button("GUILanguage[1]"));
		Assert.Equal(GameControl.GameState.STATE_MENU, gc.iState);
		// Engine multiplies deltaTime by timeScale, so at 0 Time.time stops and rigidbodies stand
		// still.
		Assert.Equal(0, Time.timeScale);
		Tap(Button("", 2));
		Assert.Equal(GameControl.GameState.STATE_RUN, gc.iState);
		Assert.Equal(1, Time.timeScale);
		// Sent without a frame, so the state change is checked at once.
		Named("GameControl").SendMessage("OnApplicationPause");
		Assert.Equal(GameControl.GameState.STATE_MENU, gc.iState);
		Engine.Key(KeyCode.Escape);
		Frames(2);
		Assert.Equal(GameControl.GameState.STATE_RUN, gc.iState);
		gc.Pause();
		Frames(1);
		Tap(Button("", 0));
		Frames(1);
		Assert.NotNull(Find<MainMenuScript>());
		// isNeedPingjia is still true from setup, so the menu opens on the rating prompt.
		Assert.Equal(MenuState.STATE_PINGJIA, MainMenuScript.iState);
	}

	[Fact]
	public void GameSettingsToggleMusicAndEffects()
	{
		var gc = PlayToRun();
		gc.Pause();
		Frames(1);
		Tap(Button("", 1));
		Assert.Equal(GameControl.GameState.STATE_SET, gc.iState);
		Tap(Button("", 1));
		Tap(Button("", 0));
		Assert.False(Common.iMusicOpen || Common.iMusicEffectOpen);
		Assert.False(gc.audio.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("iMusicOpen", 1));
		Tap(Button("GUILanguage[9]"));
		Assert.Equal(GameControl.GameState.STATE_MENU, gc.iState);
	}

	[Fact]
	public void GameOverSavesAndReportsTheRecordAndTheResultRates()
	{
		var gc = PlayToRun();
		// 600 frames, 12 simulated seconds, with no further board drawn, are expected to end the
		// run.
		Frames(600);
		Assert.Equal(GameControl.GameState.STATE_RESULT, gc.iState);
		float record = Common.iGameLevelHights[0];
		Assert.True(record > 1 && gc.newRecoder);
		Assert.Equal(record, PlayerPrefs.GetFloat("GameLevelHight0", 0));
		// Level 0 reports to leaderboard level1en, as the record times 10 truncated to a whole
		// number.
		Assert.Equal((long)(record * 10), GameCenterBinding.Scores["level1en"]);
		Assert.Contains(Engine.Drawn, d => d.Name.StartsWith("recoderAnimation"));
		Tap(Button("xin"));
		Assert.Equal(GameControl.GameState.STATE_PINGJIA, gc.iState);
		Tap(Button("yes"));
		Assert.Contains("OpenURL market://details?id=APP_ID_PLACEHOLDER", Engine.Log);
		Assert.Equal(GameControl.GameState.STATE_RESULT, gc.iState);
		Tap(Button("GUILanguage[8]"));
		Frames(1);
		Assert.NotNull(Find<MainMenuScript>());
	}

	[Fact]
	public void RestartAfterTheNetIsGoneLoadsTheGameAgain()
	{
		var gc = PlayToRun();
		Frames(600);
		Assert.Null(Named("safe(Clone)"));
		Tap(Button("GUILanguage[5]"));
		Frames(1);
		var again = Find<GameControl>();
		// A different GameControl instance shows the scene was loaded again rather than reset.
		Assert.NotSame(gc, again);
		Assert.Equal(GameControl.GameState.STATE_READY, again.iState);
	}

	[Fact]
	public void ReachingTheHeightsOpensTheNextLevelThenPaysThePerfectBonus()
	{
		Common.isNeedPingjia = false;
		var gc = PlayToRun(2);
		Common.iGameLevelStates[2] = GAME_LEVEL_STATE.OPEN;
		Lift(gc, 1000);
		Frames(1);
		Assert.Equal((GAME_LEVEL_STATE.COMPLETE, GAME_LEVEL_STATE.OPEN), (Common.iGameLevelStates[2], Common.iGameLevelStates[3]));
		Assert.Equal(GameControl.GameState.STATE_OPEN_LEVEL, gc.iState);
		Assert.Equal(1, PlayerPrefs.GetInt("GameLevelState3", 0));
		// Opening a level sets isNeedPingjia again, after the test cleared it.
		Assert.True(Common.isNeedPingjia);
		Assert.True(Shows("openLevel") && Shows("game_levelB3"));
		Tap(Button("continueFont"));
		Assert.Equal(GameControl.GameState.STATE_RUN, gc.iState);
		int money = Common.MONEY;
		Lift(gc, 4500);
		// At 4500 the level is expected to turn PERFECT and pay 200 coins just once across the
		// three frames.
		Frames(3);
		Assert.Equal(GAME_LEVEL_STATE.PERFECT, Common.iGameLevelStates[2]);
		Assert.Equal(money + 200, Common.MONEY);
		Assert.Equal(200, gc.GetCurLevelMoney());
	}

	[Fact]
	public void TheLastLevelOpensNothingFurther()
	{
		// Level 9 in MODEL_H has no next level, so completing it keeps the run going without the
		// open-level screen.
		var gc = PlayToRun(9, GameControl.GameModel.MODEL_H);
		Common.iGameLevelStates[9] = GAME_LEVEL_STATE.OPEN;
		Lift(gc, 2000);
		Frames(1);
		Assert.Equal(GAME_LEVEL_STATE.COMPLETE, Common.iGameLevelStates[9]);
		Assert.Equal(GameControl.GameState.STATE_RUN, gc.iState);
	}

	[Fact]
	public void IosBannerHeightMovesTheSafetyNet()
	{
		var gc = PlayToRun();
		Named("IosCall").SendMessage("SetAdbH");
		Frames(1);
		float camera = Camera.main.transform.position.y;
		// SetAdbH is expected to raise the net by 4 above its usual place 22 below the camera, and
		// ClearAdbH to put it back.
		Assert.Equal(camera - 22 + 4, Named("safe(Clone)").transform.position.y, 1);
		Named("IosCall").SendMessage("ClearAdbH");
		Frames(1);
		Assert.Equal(Camera.main.transform.position.y - 22, Named("safe(Clone)").transform.position.y, 1);
	}

	[Fact]
	public void OxygenDrainsAndAtZeroEndsTheGame()
	{
		var gc = PlayToRun(0, GameControl.GameModel.MODEL_O);
		float before = gc.renVolume;
		Frames(50);
		// 50 frames are expected to drain about 1 from renVolume, compared to one decimal.
		Assert.Equal(before - 1, gc.renVolume, 1);
		Assert.True(Shows("o2_bg"));
		// A small remainder empties within a frame, and three frames allow the switch to the
		// result screen.
		gc.renVolume = 0.01f;
		Frames(3);
		Assert.Equal(GameControl.GameState.STATE_RESULT, gc.iState);
	}
}
