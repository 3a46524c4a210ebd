/*
 * Checks choosing a stage on the map and the grid's handling of squares and block cells. Each test
 * builds its objects with Scene and drives them with Scene.click and Engine.Frame. It starts from
 * SceneTest's cleared scene, so no instance exists until a frame has run Start, and the sounds
 * played are read from the captured console.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : SceneTest {

	[Fact]
	public void pressAndReleaseSelectsTheStage () {
		// No frame has run yet, so the press frame runs every Start (which sets GameMap.instance)
		// before any Update.
		Scene.map();
		GameObject st = Scene.stage("3", false);
		Scene.click(st, 0);
		Scene.click(st, 0, false);
		// The label is 1-based, so stage "3" gives Level 2.
		Assert.Equal(2, GameLoad.Level);
		Assert.Equal(1, GameMap.instance.sw);
		Assert.Equal("sound: btt", sounds.ToString().Trim());
		// Two frames of the blink: up to 1, then down by 0.02 a frame.
		Assert.Equal(0.96f, st.transform.GetChild(0).GetComponent<Image>().color.a, 3);
	}

	[Theory]
	[InlineData("drag")]
	[InlineData("locked")]
	[InlineData("busy")]
	public void nothingIsSelected ( string why ) {
		Scene.map();
		// Only the "locked" case builds the stage with its lock child active.
		GameObject st = Scene.stage("3", why == "locked");
		Scene.click(st, 0);
		if ( why == "drag" ) { st.transform.position = new Vector3(0, 1, 0); }
		// GameMap.instance exists only after the press frame has run Start, so the busy flag has
		// to be set after the press and before the release.
		if ( why == "busy" ) { GameMap.instance.sw = 1; }
		Scene.click(st, 0, false);
		// Level 0 is the value SceneTest's constructor reset, so this shows that nothing was
		// chosen.
		Assert.Equal(0, GameLoad.Level);
		Assert.Equal("", sounds.ToString());
	}
}

public class GridTests : SceneTest {

	/// <summary>
	/// Marks a square as holding the block the way a placement would, with sw 1 and ob pointing at
	/// that block.
	/// </summary>
	static SqrCtr place ( GameObject square, GameObject block ) {
		SqrCtr q = square.GetComponent<SqrCtr>();
		q._status(1);
		q.ob = block;
		return q;
	}

	[Fact]
	public void pickUpEmptiesOnlyThatBlocksSquares () {
		play(0);
		GameObject a = Scene.square(0), b = Scene.square(1), c = Scene.square(2), block = Scene.block(), other = Scene.block();
		// BlockCtr.Start records (0, -3, 0) in this frame, so the block must be moved only
		// afterwards, or PickUp would send it back to the moved spot.
		Engine.Frame();
		block.transform.position = new Vector3(0.5f, 0, 0);
		SqrCtr qa = place(a, block), qb = place(b, block), qc = place(c, other);
		// Squares a and b share one block, so a click on b empties both, while c keeps the other
		// block.
		Scene.click(b, 0);
		Assert.Equal(0, qa.sw);
		Assert.Null(qa.ob);
		Assert.Equal(0, qb.sw);
		Assert.Equal(1, qc.sw);
		Assert.Same(other, qc.ob);
		Assert.Equal("sound: pUp", sounds.ToString().Trim());
		// The block takes about 30 frames of 1/60 s to make iTween's 0.5 s move, and the final
		// step lands exactly on the target.
		Scene.until(() => block.transform.position == new Vector3(0, -3, 0));
	}

	[Fact]
	public void markModeMarksAndUnmarks () {
		play(0);
		GameObject q = Scene.square(0);
		Engine.Frame();
		GamePlay.instance.fuckMode = true;
		Scene.click(q, 0);
		Color c = q.transform.GetChild(0).GetComponent<SpriteRenderer>().color;
		Assert.Equal(1, q.GetComponent<SqrCtr>().sw);
		// The channels are compared on the 0 to 255 scale with a 0.01 tolerance, because Color
		// stores each as a float, such as 201 / 255.
		Assert.Equal(new[] { 255f, 201, 69 }, new[] { c.r * 255, c.g * 255, c.b * 255 }, (x, y) => System.Math.Abs(x - y) < 0.01);
		// Outside mark mode a marked square holds no block, so a left click leaves it marked.
		GamePlay.instance.fuckMode = false;
		Scene.click(q, 0);
		Assert.Equal(1, q.GetComponent<SqrCtr>().sw);
		Assert.Equal("", sounds.ToString());
		GamePlay.instance.fuckMode = true;
		Scene.click(q, 1);
		Assert.Equal(0, q.GetComponent<SqrCtr>().sw);
		Assert.Equal(new Color(1, 1, 1, 1), q.transform.GetChild(0).GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void clicksDoNothingWhilePlayIsPaused () {
		play(0);
		GameObject empty = Scene.square(0), taken = Scene.square(1), block = Scene.block();
		Engine.Frame();
		SqrCtr q = place(taken, block);
		GamePlay.act = true;
		Scene.click(taken, 0);
		// With GamePlay.act set, neither mark-mode click changes anything.
		GamePlay.instance.fuckMode = true;
		Scene.click(empty, 0);
		Scene.click(taken, 1);
		Assert.Equal(1, q.sw);
		Assert.Same(block, q.ob);
		Assert.Equal(0, empty.GetComponent<SqrCtr>().sw);
		Assert.Equal("", sounds.ToString());
	}

	[Fact]
	public void aSquareWithActPulses () {
		play(0);
		GameObject q = Scene.square(0);
		// act is set before any frame, so all 10 frames run the pulse.
		q.GetComponent<SqrCtr>().act = true;
		for ( int i = 0 ; i < 10 ; i++ ) { Engine.Frame(); }
		Assert.Equal(0.5f, q.transform.GetChild(2).GetComponent<SpriteRenderer>().color.a, 3);
	}

	[Fact]
	public void aBlockCellHoldsTheEmptySquareItTouches () {
		play(0);
		GameObject empty = Scene.square(0), taken = Scene.square(1), block = Scene.block();
		Engine.Frame();
		place(taken, block);
		GameObject cell = block.transform.GetChild(0).gameObject;
		SqrBlCtr c = cell.GetComponent<SqrBlCtr>();
		// A square already holding a block does not take the cell.
		cell.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = taken });
		Assert.False(c.act);
		cell.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = empty });
		Assert.True(c.act);
		Assert.Same(empty, c.ob);
		cell.SendMessage("OnCollisionExit2D", new Collision2D { gameObject = empty });
		Assert.False(c.act);
	}
}
