/*
 * Shows and hides the pause and rate pop-ups through sw: 1 runs the show up to 100 and 2 runs the
 * hide down to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupTests : SceneTest {

	[Fact]
	public void pauseShowsTheSavedStateAndHidesToResumePlay () {
		// Saved music 0 and sound 1 should switch the music toggle to its off sprites, while both
		// toggles were built showing on.
		PlayerPrefs.SetInt(GameLoad._MUSIC, 0);
		PlayerPrefs.SetInt(GameLoad._SOUND, 1);
		play(0);
		PopupPauseCtr pause = PopupPauseCtr.instance;
		Transform toggles = pause.transform.GetChild(0);
		Assert.Equal("music off", toggles.GetChild(0).GetComponent<Image>().sprite.name);
		Assert.Equal("knob off", toggles.GetChild(0).GetChild(0).GetComponent<Image>().sprite.name);
		Assert.Equal("sound on", toggles.GetChild(1).GetComponent<Image>().sprite.name);
		Assert.Equal("knob on", toggles.GetChild(1).GetChild(0).GetComponent<Image>().sprite.name);
		// Raised by hand, as when a pop-up opens, so the test can see the hide clear it.
		GamePlay.act = true;
		pause.sw = 1;
		Scene.until(() => pause.sw == 100);
		Assert.Equal(1f, pause.transform.GetChild(4).GetComponent<Text>().color.a);
		Assert.Equal(1f, toggles.GetChild(1).GetChild(0).GetComponent<Image>().color.a);
		pause.sw = 2;
		Scene.until(() => pause.sw == 0);
		Assert.False(pause.gameObject.active);
		Assert.False(GamePlay.act);
		Assert.Equal(0f, toggles.GetComponent<Image>().color.a);
	}

	[Fact]
	public void rateHideOpensTheWinPopup () {
		play(0);
		PopupRateCtr rate = PopupRateCtr.instance;
		rate.sw = 1;
		Scene.until(() => rate.sw == 100);
		Assert.Equal(1f, rate.transform.GetChild(2).GetComponent<Image>().color.a);
		rate.sw = 2;
		Scene.until(() => rate.sw == 0);
		GameObject win = UICButton.instance.popupWin;
		Assert.False(rate.gameObject.active);
		Assert.True(win.active);
		// The rate pop-up's hide opens the win pop-up, which is why GamePlay.act stays set.
		Assert.Equal(1, win.GetComponent<PopupWinCtr>().sw);
		Assert.True(GamePlay.act);
	}
}
