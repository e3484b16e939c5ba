/*
 * Covers the auto-scratch coroutine that clears a texture's alpha in column strips over time,
 * BoundingBox rounding and clamping, and the DataProvider payout table.
 */
using UnityEngine;
using Xunit;

public class HelperTests : SceneTest
{
	[Fact]
	public void AutoScratchClearsAStripAnIntervalThenCallsBack()
	{
		Texture2D texture = new Texture2D(8, 2);
		bool done = false;
		new GameObject("Scratch").AddComponent<NewBehaviourScript>()
			.StartCoroutine(AutoScratchUtil.AutoScratchRectFromLeftToRight(texture, 4, 0.5f, () => done = true));
		// On this 8 by 2 texture, the first two columns clear at once and two more every 0.5 s;
		// the callback waits one more interval after the last strip.
		Assert.Equal(0, texture.GetPixel(1, 1).a);
		Assert.Equal(1, texture.GetPixel(2, 0).a);
		Engine.Run(0.5f);
		Assert.Equal(0, texture.GetPixel(3, 1).a);
		Assert.Equal(1, texture.GetPixel(4, 0).a);
		Engine.Run(1.5f);
		Assert.Equal(0, texture.GetPixel(7, 1).a);
		Assert.False(done);
		Engine.Run(0.5f);
		Assert.True(done);
	}

	[Fact]
	public void BoundingBoxRoundsUpClampsContainsAndClones()
	{
		RectTransform rt = new GameObject("Box").GetComponent<RectTransform>();
		rt.anchoredPosition = new Vector2(10.2f, -10.8f);
		rt.sizeDelta = new Vector2(20.5f, 30);
		BoundingBox box = new BoundingBox(rt);
		// Position and size round up: 10.2 gives 11, -10.8 gives -10, 20.5 gives 21.
		Assert.Equal("x:11,y:-10,w:21,h:30", box.ToString());
		// The right edge 11 + 21 = 32 counts as inside; 32.5 does not.
		Assert.True(box.contains(new Vector2(32, 20)));
		Assert.False(box.contains(new Vector2(32.5f, 20)));

		rt.anchoredPosition = new Vector2(1, 2);
		// clone rereads the RectTransform, so the moved position (1, 2) shows.
		Assert.Equal("x:1,y:2,w:21,h:30", box.clone().ToString());
		box.scale(2, 0.5f);
		Assert.Equal("x:22,y:-5,w:42,h:15", box.ToString());
		box.checkBounds(40, 40);
		Assert.True(box.equals(new BoundingBox(22, 0, 40, 15)));
		box.set(new Vector2(-0.5f, 1.5f), new Vector2(3.1f, 4));
		Assert.Equal("x:0,y:2,w:4,h:4", box.ToString());
		Assert.True(new BoundingBox(1, 2, 3, 4).clone().equals(new BoundingBox(1, 2, 3, 4)));
	}

	[Fact]
	public void PayoutTableHasOneRowPerPickCountFromOneToTen()
	{
		// GetSpot(n) has n + 1 entries, and counts outside 1 to 10 give an empty table.
		Assert.Equal(23, DataProvider.GetSpot(3)[3]);
		Assert.Equal(2, DataProvider.GetSpot(1).Count);
		Assert.Equal(100000, DataProvider.GetSpot(10)[10]);
		Assert.Equal(11, DataProvider.GetSpot(10).Count);
		Assert.Empty(DataProvider.GetSpot(0));
		Assert.Empty(DataProvider.GetSpot(11));
	}
}
