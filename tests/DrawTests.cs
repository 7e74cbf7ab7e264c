/*
 * Checks Common's number drawing and the prefabs the game places, by reading Engine.Drawn and
 * object positions, axes and textures after frames run. The digit textures are swapped for ten 20
 * by 30 textures named d0 to d9. Each drawn rectangle therefore names its digit and has a known
 * size.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

// Number drawing and the small behaviours placed in scenes.
public class DrawTests : GameTest
{
	static Drawn[] DigitsOf(System.Action draw)
	{
		Engine.Drawn.Clear();
		Common.number = Enumerable.Range(0, 10).Select(i => new Texture2D(20, 30) { name = "d" + i }).ToArray();
		draw();
		return Engine.Drawn.ToArray();
	}

	[Fact]
	public void NumbersAreDrawnDigitByDigitFromX()
	{
		var d = DigitsOf(() => Common.DrawNumber(305.7f, 2, 10, 40));
		Assert.Equal(new[] { "d3", "d0", "d5" }, d.Select(x => x.Name));
		// 305.7 is drawn as 3, 0, 5 with its fraction dropped, and consecutive digits are 22
		// apart: the 20 width plus 2.
		Assert.Equal(new float[] { 10, 32, 54 }, d.Select(x => x.Rect.x));
		Assert.All(d, x => Assert.Equal((40f, 20f, 30f), (x.Rect.y, x.Rect.width, x.Rect.height)));
		d = DigitsOf(() => Common.DrawNumberInSize(42, 0, 0, 0, 0.5f));
		// At scale 0.5 each digit is 10 by 15, and the second digit of 42 is expected at x 10, one
		// scaled width from 0.
		Assert.Equal((10f, 15f, 10f), (d[1].Rect.x, d[1].Rect.height, d[1].Rect.width));
	}

	[Fact]
	public void DrawNumberRightEndsAtX()
	{
		var d = DigitsOf(() => Common.DrawNumberRight(150, 1, 400, 0, 1f));
		Assert.Equal(new[] { "d1", "d5", "d0" }, d.Select(x => x.Name));
		Assert.Equal(400, d[2].Rect.x + d[2].Rect.width, 3);
	}

	[Fact]
	public void PatrolsKeepUprightBackgroundsAndSpritesAnimate()
	{
		var gc = LoadGame();
		var cloud = (GameObject)Object.Instantiate(gc.yunPreab, new Vector3(2, 0, 0), Quaternion.identity);
		float min = 2, max = 2;
		// Frames(1) runs in the loop's increment, so the first sample comes before any frame; 600
		// frames are 12 simulated seconds.
		for (int i = 0; i < 600; i++, Frames(1))
		{
			min = System.Math.Min(min, cloud.transform.position.x);
			max = System.Math.Max(max, cloud.transform.position.x);
		}
		Assert.True(min < -0.9f && min > -1.1f && max > 4.9f && max < 5.1f, min + " " + max);

		var board = (GameObject)Object.Instantiate(gc.springBoards[0], Vector3.zero, Quaternion.Euler(new Vector3(40, 0, 30)));
		Frames(1);
		Assert.Equal(0, board.transform.up.z, 3);

		var bubble = (GameObject)Object.Instantiate(gc.barrier[0], new Vector3(0, 10, 0), Quaternion.identity);
		var seen = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 30; i++, Frames(1)) seen.Add(bubble.renderer.material.mainTexture.name);
		Assert.Equal(new[] { "Sprite2D.iFrames[0]", "Sprite2D.iFrames[1]" }, seen.OrderBy(x => x));

		Engine.Load("mainmenuScens");
		var background = Find<MainMenuBackground>();
		Frames(1);
		string first = background.renderer.material.mainTexture.name;
		Frames(5);
		Assert.NotEqual(first, background.renderer.material.mainTexture.name);
	}
}
