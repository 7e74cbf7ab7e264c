/*
 * Drives the splash, Loading and main menu scenes with Engine frames, taps and keys. Each test
 * then checks what the last frame drew, MainMenuScript.iState, Common's values, and what reached
 * PlayerPrefs and Engine.Log. Buttons are looked up in Engine.Drawn by recorded name and drawing
 * order. Button("", n) is thus the nth button with an empty name drawn in the last frame, and each
 * lookup depends on the menu's draw order.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

// Splash, Loading and the main menu's screens.
public class MenuTests : GameTest
{
	/// <summary>
	/// The frame after Load runs Start, Update and one OnGUI pass, so Engine.Drawn holds the menu's
	/// buttons before any lookup.
	/// </summary>
	static MainMenuScript Menu() { Engine.Load("mainmenuScens"); Frames(1); return Find<MainMenuScript>(); }

	[Fact]
	public void SplashPlaysTheMovieAndGoesToTheMenuThroughLoading()
	{
		Engine.Load("logo");
		Frames(1);
		Assert.Contains("PlayMovie xiyou.mp4", Engine.Log);
		Assert.True(Shows("logo.bg"));
		// Scene changes requested in a frame are applied at its end, so one scene is expected per
		// frame: logo, then Loading, then the menu.
		Frames(1);
		Assert.True(Shows("Loading.bg"));
		Frames(1);
		Assert.NotNull(Find<MainMenuScript>());
	}

	[Fact]
	public void LoadingShowsTheNextTipAndLoadsTheNextScene()
	{
		Loading.iConrentsIndex = 3;
		Common.LoadLevel("mainmenuScens");
		Frames(2);
		Assert.True(Shows("Loading.conrents[0]"));
		Assert.NotNull(Find<MainMenuScript>());
	}

	[Fact]
	public void MainMenuFountainMoreGamesStartAndEscape()
	{
		Menu();
		// 200 frames are 4 simulated seconds, long enough for the fountain to have spawned a menu
		// fish.
		Frames(200);
		Assert.Contains(Engine.Objects, g => g.name == "menuFish(Clone)" && g.GetComponent("Fish"));
		// Only the first 14 characters are compared, so any frame suffix after backgrounFrame
		// passes.
		Assert.Equal("backgrounFrame", Named("background").renderer.material.mainTexture.name[..14]);
		Tap(450, 760);
		Assert.Contains("OpenURL http://www.moregames.example/more.html", Engine.Log);
		// A queued key is seen only by the next frame, so one frame is enough for Escape to reach
		// the menu.
		Engine.Key(KeyCode.Escape);
		Frames(1);
		Assert.Contains("Quit", Engine.Log);
		Tap(Button("", 0));
		Assert.Equal(MenuState.STATE_SELECT_FISH, MainMenuScript.iState);
	}

	[Fact]
	public void HelpSlidesInTurnsPagesAndSlidesOut()
	{
		var menu = Menu();
		Tap(Button("", 3));
		Frames(60);
		// After 60 frames, 1.2 seconds, the help panel is expected at y 0.3, to two decimals.
		Assert.Equal(0.3f, menu.help.transform.position.y, 2);
		Assert.True(Shows("language_help1"));
		Tap(Button("GUILanguage[11]"));
		Assert.True(Shows("language_help2"));
		Tap(Button("GUILanguage[10]"));
		Assert.True(Shows("language_help1"));
		Tap(Button("GUILanguage[12]"));
		Frames(80);
		Assert.Equal(MenuState.STATE_MAIN, MainMenuScript.iState);
	}

	[Fact]
	public void MenuSettingsToggleMusicAndEffectsAndSaveThem()
	{
		var menu = Menu();
		Tap(Button("", 2));
		Assert.Equal(MenuState.STATE_SET, MainMenuScript.iState);
		Tap(Button("", 1));
		Assert.False(Common.iMusicOpen);
		Assert.False(menu.audio.isPlaying);
		Tap(Button("", 0));
		Assert.False(Common.iMusicEffectOpen);
		// With a default of 1, a 0 here can only come from a stored value.
		Assert.Equal(0, PlayerPrefs.GetInt("iMusicOpen", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("iMusicEffectOpen", 1));
	}

	static void OpenShop(int money)
	{
		Menu();
		Common.MONEY = money;
		Tap(Button("", 1));
		Frames(60);
	}

	[Fact]
	public void ShopBuysEveryUpgradeAndFishTwoWithCoins()
	{
		OpenShop(4000);
		for (int i = 0; i < 4; i++)
		{
			Tap(Button("GUIContent[1]", i));
			// The tip indices run 0, 1, 3, 2 for the four upgrade buttons in drawing order, and
			// the empty-named button closes each tip.
			Assert.True(Shows("shopTips[" + new[] { 0, 1, 3, 2 }[i] + "]"));
			Tap(Button(""));
		}
		Tap(Button("buy", 0));
		Assert.Equal((2, 2, 2, 2, 1), (Common.MAX_LENGTH_LEVEL, Common.MAX_REN_LEVEL, Common.MAX_LONG_LEVEL, Common.MAX_GOUYU_LEVEL, Common.isHaveFish[1]));
		// Five purchases of 100, 300, 300, 300 and 2500 leave 500 of the 4000.
		Assert.Equal(4000 - 100 - 300 - 300 - 300 - 2500, Common.MONEY);
		Assert.Equal(Common.MONEY, PlayerPrefs.GetInt("Money", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("MaxGouyuLevel", 0));
	}

	[Fact]
	public void ShopRefusesWhenCoinsAreShort()
	{
		OpenShop(50);
		Tap(Button("GUIContent[2]", 0));
		Tap(Button("buynull", 0));
		Assert.Equal((50, 1, 0), (Common.MONEY, Common.MAX_LENGTH_LEVEL, Common.isHaveFish[1]));
		Assert.False(Shows("shopTips[0]"));
	}

	[Fact]
	public void FishSelectPicksAnOwnedFishOrGoesToTheShop()
	{
		Common.isNeedPingjia = false;
		Menu();
		Common.isHaveFish[1] = 1;
		Tap(Button("", 0));
		Tap(Button("buy"));
		Assert.Equal(MenuState.STATE_SHOP, MainMenuScript.iState);
		// The state is set by hand and redrawn with one frame, so the fish buttons exist again
		// before the tap.
		MainMenuScript.iState = MenuState.STATE_SELECT_FISH;
		Frames(1);
		Tap(Button("fishs[2]"));
		Assert.Equal(1, Common.curFish);
		Assert.Equal(MenuState.STATE_LEVEL_SELECTED, MainMenuScript.iState);
	}

	[Fact]
	public void LevelSelectDrawsStatesOpensAPageAndStartsTheGame()
	{
		Common.isBackMainMenu = true;
		Common.isNeedPingjia = false;
		Menu();
		Common.iGameLevelStates[0] = GAME_LEVEL_STATE.PERFECT;
		Common.iGameLevelStates[1] = GAME_LEVEL_STATE.COMPLETE;
		Common.iGameLevelStates[2] = GAME_LEVEL_STATE.OPEN;
		Frames(1);
		var states = Engine.Drawn.Where(d => d.Name != null && d.Name.StartsWith("gameLevelState")).Select(d => d.Name).ToArray();
		// The first four icons follow the levels' states: PERFECT draws gameLevelState[3],
		// COMPLETE [2], OPEN [1], and the unset level 3 draws [0].
		Assert.Equal(new[] { "gameLevelState[3]", "gameLevelState[2]", "gameLevelState[1]", "gameLevelState[0]" }, states[..4]);
		Tap(Button("", 3));
		Assert.Equal(MenuState.STATE_LEVEL_SELECTED, MainMenuScript.iState);
		Tap(Button("GUILanguage[11]"));
		Assert.Equal(3, Engine.Drawn.Count(d => d.Name == "gameLevelState[0]"));
		Tap(Button("GUILanguage[10]"));
		Tap(Button("", 2));
		Assert.Equal((MenuState.STATE_LEVEL, 2), (MainMenuScript.iState, Common.iCurGameLevel));
		Assert.True(Shows("gameLevelBNames[2]") && Shows("modelFont[2]"));
		Tap(Button("GUILanguage[16]"));
		Assert.True(Shows("Loading.bg"));
		Assert.NotNull(Find<GameControl>());
	}

	[Fact]
	public void RatingPromptOnFirstLevelSelectVisit()
	{
		Common.isBackMainMenu = true;
		Menu();
		// isNeedPingjia is true from GameTest's setup, so coming back to the menu goes straight to
		// the rating prompt, which clears the flag.
		Assert.Equal(MenuState.STATE_PINGJIA, MainMenuScript.iState);
		Assert.False(Common.isNeedPingjia);
		Frames(1);
		Assert.True(Shows("pingjia"));
		Tap(Button("late"));
		Assert.Equal(MenuState.STATE_LEVEL_SELECTED, MainMenuScript.iState);
		MainMenuScript.iState = MenuState.STATE_PINGJIA;
		Frames(1);
		Tap(Button("yes"));
		Assert.Contains("OpenURL market://details?id=com.example.fishjumpen", Engine.Log);
	}
}
