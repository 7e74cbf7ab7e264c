/*
 * Checks that Common starts from empty prefs with level one open, level two locked and no money.
 * It also checks that SaveCommon followed by ReadCommon restores money, upgrade levels, level
 * states and heights, and that ReadCommon derives iScreenSize from Screen.width.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void EmptyPrefsOpenLevelOneAndSavedProgressReadsBack()
	{
		Assert.Equal(GAME_LEVEL_STATE.OPEN, Common.iGameLevelStates[0]);
		Assert.Equal(GAME_LEVEL_STATE.LOCK, Common.iGameLevelStates[1]);
		Assert.Equal(0, Common.MONEY);

		Common.MONEY = 1234;
		Common.MAX_LENGTH_LEVEL = 3;
		Common.MAX_REN_LEVEL = 2;
		Common.iGameLevelStates[0] = GAME_LEVEL_STATE.PERFECT;
		Common.iGameLevelStates[1] = GAME_LEVEL_STATE.COMPLETE;
		Common.iGameLevelHights[1] = 151.5f;
		Common.SaveCommon();
		// Zeroing MONEY before reading proves the asserted value comes back from the saved prefs.
		Common.MONEY = 0;
		Common.ReadCommon();

		Assert.Equal(1234, Common.MONEY);
		// Saved levels are read back as table entries: level 3 gives LENGTH[2], level 2 gives
		// REN[1].
		Assert.Equal(Common.LENGTH[2], Common.MAX_LENGTH);
		Assert.Equal(Common.REN[1], Common.MAX_REN);
		Assert.Equal(GAME_LEVEL_STATE.PERFECT, Common.iGameLevelStates[0]);
		Assert.Equal(GAME_LEVEL_STATE.COMPLETE, Common.iGameLevelStates[1]);
		Assert.Equal(151.5f, Common.iGameLevelHights[1]);
		Assert.Equal(1f, Common.iScreenSize);
		Screen.width = 720;
		Common.ReadCommon();
		Screen.width = 480;
		// 720 against 480 gives 1.5; the width is set back to 480 before asserting.
		Assert.Equal(1.5f, Common.iScreenSize);
	}
}
