/*
 * Plays a running level and checks what each pickup and obstacle does to the fish, the gauge and
 * the game state. Every test starts from PlayToRun, then spawns or instantiates a thing, moves the
 * fish or the thing onto the other, and steps frames so collisions, flights and timers run. Touch
 * is the shared step that puts the fish on an object and advances one frame. Several tests weight
 * one entry of Common.iGameLevelBarrierPre[0] at 100 and the rest at 0 before lifting the fish, so
 * that barrier kind is what turns up.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

// What the fish meets on the way up: items, barriers, dangers, the dragon and the black fish.
public class WorldTests : GameTest
{
	static void Touch(GameControl gc, GameObject thing)
	{
		gc.fish.position = thing.transform.position;
		Frames(1);
	}

	[Fact]
	public void CoinsPayGouyuFillsTheGaugeAndAFullGaugeSpeedsUp()
	{
		var gc = PlayToRun();
		Touch(gc, SpawnItem(gc, 1));
		Frames(60);
		// One coin adds 2 both to the saved money and to this level's count; the 60 frames let the
		// item finish and be removed.
		Assert.Equal((2, 2), (Common.MONEY, gc.GetCurLevelMoney()));
		Assert.Null(Engine.Objects.FirstOrDefault(g => g.GetComponent("Item")));
		Touch(gc, SpawnItem(gc, 0));
		Frames(60);
		Assert.Equal(1, gc.speedupNum);
		// A charge of MAX_SPEEDUP[0] - MAX_GOUYU counts as full; one frame lets the gauge see it
		// before Button("") is tapped to start the speed-up.
		gc.speedupNum = Common.MAX_SPEEDUP[0] - Common.MAX_GOUYU;
		Frames(1);
		Tap(Button(""));
		Assert.Equal(Common.MAX_SPEEDUP_TIME, gc.speedupTime, 0);

		// on a scaled screen the gauge fills as far as the speed-up time left, or the charge, reaches
		Common.iScreenSize = 1.5f;
		gc.speedupTime = Common.MAX_SPEEDUP_TIME / 2;
		Frames(1);
		// With half the speed-up time left, the fill should be half the gauge height, allowing one
		// pixel of rounding down.
		Assert.InRange(Fill().height, Gauge().height / 2 - 1, Gauge().height / 2);
		gc.speedupTime = 0;
		gc.speedupNum = 2;
		Frames(1);
		// With no time left the fill follows the charge: 2 out of a full charge of the gauge
		// height, truncated to int.
		Assert.Equal((int)(2 * Gauge().height / (Common.MAX_SPEEDUP[0] - Common.MAX_GOUYU)), Fill().height, 0);
	}

	static Rect Gauge() { return Engine.Drawn.First(d => d.Name == "speedupGUI0").Rect; }
	/// <summary>
	/// The fill is taken as whatever rect was drawn just before speedupGUI1, so this helper depends
	/// on that draw order.
	/// </summary>
	static Rect Fill() { return Engine.Drawn[Engine.Drawn.FindIndex(d => d.Name == "speedupGUI1") - 1].Rect; }

	[Fact]
	public void FishingNetItemPlacesANewSafetyNet()
	{
		var gc = PlayToRun();
		// The existing net is removed first, so a net found afterwards can only come from the
		// item.
		gc.DestroySafe();
		Frames(1);
		Assert.Null(Named("safe(Clone)"));
		var net = SpawnItem(gc, 4);
		Touch(gc, net);
		for (int i = 0; i < 80 && net; i++) Frames(1);
		Assert.NotNull(Named("safe(Clone)"));
	}

	[Fact]
	public void ItemsFlyToTheirPanels()
	{
		// coins to the money panel (top left), gouyu to the gauge (top right), the net to the bottom strip
		foreach (var (kind, left, top) in new (int, bool?, bool)[] { (1, true, true), (0, false, true), (4, null, false) })
		{
			var gc = PlayToRun();
			var item = SpawnItem(gc, kind);
			Touch(gc, item);
			Vector3 p = default;
			// p keeps the last screen point sampled while the item still existed, capped at 40
			// frames.
			for (int i = 0; i < 40 && item; i++, Frames(1)) p = Camera.main.WorldToScreenPoint(item.transform.position);
			if (left.HasValue) Assert.True(left.Value ? p.x < 200 : p.x > 280, kind + " x " + p.x);
			Assert.True(top ? p.y > Screen.height * 0.7f : p.y < Screen.height * 0.3f, kind + " y " + p.y);
		}
		// an item given another kind turns as that kind does: a coin made a net lies flat, a net made a coin stands up
		Transform Made(int prefab, ItemType type)
		{
			var other = (GameObject)Object.Instantiate(Find<GameControl>().itemPreabs[prefab], Vector3.zero, Quaternion.identity);
			((Item)other.GetComponent("Item")).SetItemType(type);
			return other.transform;
		}
		Assert.Equal(1, Made(3, ItemType.ITEM_YUWANG).up.z, 3);
		Assert.Equal(1, Made(1, ItemType.ITEM_TONGQIAN).up.y, 3);
	}

	[Fact]
	public void DragonItemTurnsTheFishIntoTheDragonWhichSmashesBarriers()
	{
		var gc = PlayToRun();
		Common.iGameLevelBarrierPre[0] = new float[] { 100, 0, 0, 0, 0 };
		Touch(gc, SpawnItem(gc, 5));
		Frames(1);
		Assert.True(gc.dragon.gameObject.active);
		Assert.False(gc.fish.gameObject.active);
		var wall = Engine.Objects.First(g => g.tag == "Barrier");
		wall.transform.position = gc.dragon.position;
		Frames(1);
		// A destroyed Unity object compares equal to null, which is why == is used here.
		Assert.True(wall == null);
		Assert.NotNull(Named("barrierExplosion(Clone)"));
		// Steps MAX_LONG seconds at 0.02 s a frame, plus one frame, so the dragon's time has run
		// out.
		Frames((int)(Common.MAX_LONG / 0.02f) + 1);
		Assert.True(gc.fish.gameObject.active);
		Assert.False(gc.dragon.gameObject.active);
	}

	[Fact]
	public void WallsBreakBoardsAndBounceTheFish()
	{
		var gc = PlayToRun();
		Frames(5);
		// Dragging across the screen lays a spring board, which the walls placed on it then break.
		Drag(140, 300, 340, 300);
		var board = Named("springBoard0(Clone)");
		var walls = (Transform)Object.Instantiate(gc.barrier[2].transform, board.transform.position, Quaternion.identity);
		Frames(1);
		Assert.True(board == null);
		var piece = walls.GetChild(0).gameObject;
		gc.fish.position = piece.transform.position;
		gc.fish.rigidbody.velocity = new Vector3(0, 20, 0);
		Frames(1);
		// A fish rising at 20 into a wall piece comes back at -5 to the nearest whole unit, and
		// the piece starts to fall.
		Assert.Equal(-5, gc.fish.rigidbody.velocity.y, 0);
		Assert.True(piece.rigidbody.useGravity);
	}

	[Fact]
	public void StonesTurnTheFishAndBubblesPop()
	{
		var gc = PlayToRun();
		var stone = (Transform)Object.Instantiate(gc.barrier[1].transform, new Vector3(0, 20, 0), Quaternion.identity);
		// The fish starts 2.45 to the left of the stone, moving right; one frame later its x
		// velocity is negative.
		gc.fish.position = new Vector3(-2.45f, 20, 0);
		gc.fish.rigidbody.velocity = new Vector3(5, 0, 0);
		Frames(1);
		Assert.True(gc.fish.rigidbody.velocity.x < 0);
		var bubble = (Transform)Object.Instantiate(gc.barrier[0].transform, new Vector3(0, 60, 0), Quaternion.identity);
		gc.fish.position = bubble.position;
		Frames(1);
		// A hit bubble shows its third frame, then is gone 20 frames later.
		Assert.Equal("Sprite2D.iFrames[2]", bubble.renderer.material.mainTexture.name);
		Frames(20);
		Assert.True(bubble == null);
	}

	[Fact]
	public void NianyuLeapsAfterAWarningAndEndsTheGameOnContact()
	{
		var gc = PlayToRun();
		Common.iGameLevelBarrierPre[0] = new float[] { 0, 100, 0, 0, 0 };
		Lift(gc, 10);
		Frames(1);
		// The warning mark comes first; 155 frames later the nianyu is out and rising.
		Assert.NotNull(Named("gantanhao(Clone)"));
		Frames(155);
		var fish = Named("nianyu(Clone)");
		Assert.True(fish.rigidbody.velocity.y > 0);
		fish.transform.position = gc.fish.position;
		Frames(1);
		Assert.False(gc.fish.gameObject.active);
		// 52 frames after the fish is hidden, the game has reached the result state.
		Frames(52);
		Assert.Equal(GameControl.GameState.STATE_RESULT, gc.iState);
	}

	[Fact]
	public void WindPushesTheFishAndGeeseFlyAcross()
	{
		var gc = PlayToRun();
		Common.iGameLevelBarrierPre[0] = new float[] { 0, 0, 0, 100, 0 };
		Lift(gc, 10);
		Frames(155);
		Assert.Contains(Engine.Objects, g => g.name.StartsWith("feng"));
		Assert.NotEqual(0, gc.fish.rigidbody.velocity.x);
		var goose = (GameObject)Object.Instantiate(gc.dayanPreab, Vector3.zero, Quaternion.identity);
		((Dayan)goose.GetComponent("Dayan")).SetDir(true);
		float x = goose.transform.position.x;
		Frames(10);
		Assert.True(goose.transform.position.x > x);
		Frames(1700);
		Assert.True(goose == null);
	}

	[Fact]
	public void BlackFishAppearsAndDiesOnItsFifthBump()
	{
		var gc = PlayToRun(6, GameControl.GameModel.MODEL_H);
		Lift(gc, 110);
		Frames(1);
		var black = Engine.Objects.First(g => g.GetComponent("BlackFish"));
		Assert.True(black.rigidbody.velocity.y > 0);
		for (int bump = 1; bump <= 5; bump++)
		{
			Assert.True(black.active);
			// Each bump touches the fish, then moves 8 units away, so the next frame starts apart
			// and the next touch counts as a new bump.
			black.transform.position = gc.fish.position;
			Frames(1);
			black.transform.position = gc.fish.position + new Vector3(8, 0, 0);
			Frames(1);
		}
		Assert.False(black.active);
		Assert.NotNull(Named("itemExplosion(Clone)"));
	}
}
