using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's objects, PlayerPrefs and the game's statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene with nothing saved, and reads the sounds played off the console.
public abstract class SceneTest {

	protected StringWriter sounds = new StringWriter();

	protected SceneTest () {
		Engine.objects.Clear();
		PlayerPrefs.DeleteAll();
		GameLoad.Level = 0;
		GameLoad.modeSelect = 0;
		GamePlay.instance = null;
		GamePlay.act = false;
		UICButton.instance = null;
		AudioCtr.instance = null;
		GameMap.instance = null;
		PopupPauseCtr.instance = null;
		PopupRateCtr.instance = null;
		Console.SetOut(sounds);
	}

	// The map and the play objects for a level, started.
	protected void play ( int level ) {
		Scene.map();
		GameLoad.Level = level;
		Scene.play();
		Engine.Frame();
	}

	// Shows the win pop-up for a result and waits until it reveals the stars.
	protected PopupWinCtr win ( int stars ) {
		GamePlay.instance.starNum = stars;
		UICButton.instance.showPopupWin(true);
		PopupWinCtr w = UICButton.instance.popupWin.GetComponent<PopupWinCtr>();
		Scene.until(() => w.sw == 100);
		return w;
	}
}
