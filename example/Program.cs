// The start: builds the scene's objects, runs frames, gives input and prints what each job did.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the scenes in order, and each part relies on state the part before it left: GameLoad.Level,
/// GamePlay.act and the saved PlayerPrefs.
/// </summary>
static class Program {

	static void Main () {
		// Settings saved by an earlier run: music on, sound off.
		PlayerPrefs.SetInt(GameLoad._MUSIC, 1);
		// The pause toggles read these values, so here they show music on and sound off.
		PlayerPrefs.SetInt(GameLoad._SOUND, 0);

		Console.WriteLine("1. Stage map");
		Scene.map();
		GameObject st = Scene.stage("3", false), locked = Scene.stage("4", true);
		// The blink advances once per frame, so the printed alpha depends on this count.
		for ( int i = 0 ; i < 25 ; i++ ) { Engine.Frame(); }
		Console.WriteLine("blink alpha after 25 frames: " + st.transform.GetChild(0).GetComponent<Image>().color.a.ToString("0.##"));
		Scene.click(st, 0);
		// Moving the stage between press and release counts as a drag, so the release below
		// selects nothing.
		st.transform.position = new Vector3(0, 1, 0);
		Scene.click(st, 0, false);
		Console.WriteLine("after a drag: map sw " + GameMap.instance.sw);
		// A locked stage ignores press and release, and no stage is chosen.
		Scene.click(locked, 0);
		Scene.click(locked, 0, false);
		Console.WriteLine("on the locked stage 4: map sw " + GameMap.instance.sw);
		// A fresh press and release with no move selects stage "3", which gives GameLoad.Level 2
		// and map sw 1.
		Scene.click(st, 0);
		Scene.click(st, 0, false);
		Console.WriteLine("stage 3: GameLoad.Level " + GameLoad.Level + ", map sw " + GameMap.instance.sw);

		Console.WriteLine("2. Grid");
		Scene.play();
		GameObject a = Scene.square(0), b = Scene.square(1), c = Scene.square(2), block = Scene.block();
		Engine.Frame();
		GamePlay.instance.fuckMode = true;
		// In mark mode a left click on an empty square sets sw 1 and tints it to 255, 201, 69 out
		// of 255.
		Scene.click(c, 0);
		Console.WriteLine("left click in mark mode: sw " + c.GetComponent<SqrCtr>().sw + ", colour " + c.transform.GetChild(0).GetComponent<SpriteRenderer>().color);
		// A right click in mark mode sets sw back to 0 and turns the colour white again.
		Scene.click(c, 1);
		Console.WriteLine("right click in mark mode: sw " + c.GetComponent<SqrCtr>().sw + ", colour " + c.transform.GetChild(0).GetComponent<SpriteRenderer>().color);
		GamePlay.instance.fuckMode = false;
		// Placing a block is not in the files: the block is set on squares 0 and 1 as the game would.
		block.transform.position = new Vector3(0.5f, 0, 0);
		// Both squares point at the same block, and that link is how a pick-up finds every square
		// the block covers.
		foreach ( GameObject q in new[] { a, b } ) { q.GetComponent<SqrCtr>()._status(1); q.GetComponent<SqrCtr>().ob = block; }
		// While GamePlay.act is set, clicks on squares change nothing.
		GamePlay.act = true;
		Scene.click(a, 0);
		Console.WriteLine("click while GamePlay.act: square 0 sw " + a.GetComponent<SqrCtr>().sw);
		GamePlay.act = false;
		// Clicking either square of the block empties both, and the block moves back to (0, -3,
		// 0).
		Scene.click(b, 0);
		Scene.until(() => block.transform.position == new Vector3(0, -3, 0));
		Console.WriteLine("picked up: squares sw " + a.GetComponent<SqrCtr>().sw + " " + b.GetComponent<SqrCtr>().sw + ", block back at " + block.transform.position);
		a.GetComponent<SqrCtr>().act = true;
		for ( int i = 0 ; i < 10 ; i++ ) { Engine.Frame(); }
		Console.WriteLine("square with act: pulse alpha after 10 frames " + a.transform.GetChild(2).GetComponent<SpriteRenderer>().color.a.ToString("0.##"));

		Console.WriteLine("3. Block cell");
		SqrBlCtr cell = block.transform.GetChild(0).GetComponent<SqrBlCtr>();
		// The collision is raised by message, naming the square touched; an empty square sets act
		// and is held in ob.
		block.transform.GetChild(0).gameObject.SendMessage("OnCollisionStay2D", new Collision2D { gameObject = c });
		Console.WriteLine("touching empty square 2: act " + cell.act + ", ob " + cell.ob.name + " at " + cell.ob.transform.position);
		// Leaving the square clears act.
		block.transform.GetChild(0).gameObject.SendMessage("OnCollisionExit2D", new Collision2D { gameObject = c });
		Console.WriteLine("left it: act " + cell.act);

		Console.WriteLine("4. Pause pop-up");
		PopupPauseCtr pause = PopupPauseCtr.instance;
		Transform toggles = pause.transform.GetChild(0);
		Console.WriteLine("toggles: " + toggles.GetChild(0).GetComponent<Image>().sprite + " / " + toggles.GetChild(0).GetChild(0).GetComponent<Image>().sprite
			+ ", " + toggles.GetChild(1).GetComponent<Image>().sprite + " / " + toggles.GetChild(1).GetChild(0).GetComponent<Image>().sprite);
		// sw 1 shows the pop-up until sw reaches 100, and sw 2 hides it down to 0. Hiding the
		// pause pop-up clears GamePlay.act.
		GamePlay.act = true;
		pause.sw = 1;
		Scene.until(() => pause.sw == 100);
		Console.WriteLine("shown: sw 100, alpha " + toggles.GetComponent<Image>().color.a);
		pause.sw = 2;
		Scene.until(() => pause.sw == 0);
		Console.WriteLine("hidden: active " + pause.gameObject.active + ", GamePlay.act " + GamePlay.act);

		Console.WriteLine("5. Rate pop-up");
		// The level's result, which the game sets when the level ends.
		GamePlay.instance.starNum = 2;
		PopupRateCtr rate = PopupRateCtr.instance;
		GamePlay.act = true;
		rate.sw = 1;
		Scene.until(() => rate.sw == 100);
		rate.sw = 2;
		Scene.until(() => rate.sw == 0);
		PopupWinCtr win = UICButton.instance.popupWin.GetComponent<PopupWinCtr>();
		Console.WriteLine("hidden: active " + rate.gameObject.active + "; win pop-up active " + win.gameObject.active + ", sw " + win.sw);

		Console.WriteLine("6. Win pop-up");
		Scene.until(() => win.sw == 100);
		// 70 frames let the star reveal finish; the test checks every star at scale 1 after the
		// same count.
		for ( int i = 0 ; i < 70 ; i++ ) { Engine.Frame(); }
		Transform stars = win.transform.GetChild(1);
		Console.WriteLine(stars.GetComponent<Text>().text + ", stars: " + stars.GetChild(0).GetComponent<Image>().sprite + ", " + stars.GetChild(1).GetComponent<Image>().sprite + ", " + stars.GetChild(2).GetComponent<Image>().sprite);
		// From no saved string, level index 2 with two stars saves "1,0,4,1" followed by zeros up
		// to the mode's stage count.
		Console.WriteLine("saved " + GameLoad._STATUSSTAGE0 + ": " + PlayerPrefs.GetString(GameLoad._STATUSSTAGE0));
		// Its button, whose handler is not in the files, hides it through UICButton.
		UICButton.instance.showPopupWin(false);
		Scene.until(() => win.sw == 0);
		Console.WriteLine("hidden: active " + win.gameObject.active + ", GamePlay.act " + GamePlay.act);
		// Another clear, on the mode's last stage (set here rather than chosen on the map again).
		GameLoad.Level = GameLoad.maxStage[0] - 1;
		// A new pop-up is built and assigned before it is shown, because the previous one has been
		// hidden.
		UICButton.instance.popupWin = Scene.win();
		UICButton.instance.showPopupWin(true);
		Engine.Frame();
		win = UICButton.instance.popupWin.GetComponent<PopupWinCtr>();
		Console.WriteLine(win.transform.GetChild(1).GetComponent<Text>().text + ": button " + win.transform.GetChild(5).GetComponent<Image>().sprite + ", child 6 active " + win.transform.GetChild(6).gameObject.active);
	}
}
