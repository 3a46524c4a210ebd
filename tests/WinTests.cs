/*
 * Checks the win pop-up's level text, its star reveal, its sounds, its next or home button, and
 * the stage string it saves under the chosen mode's key. A clear keeps the better of the saved
 * entry and stars + 2, and opens the next stage only while that stage is "0".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WinTests : SceneTest {

	[Fact]
	public void winShowsRevealsSavesAndHides () {
		Scene.map();
		GameObject st = Scene.stage("3", false);
		Scene.click(st, 0);
		// Choosing stage "3" sets Level 2 and prints btt, the first of the three expected sounds.
		Scene.click(st, 0, false);
		Scene.play();
		Engine.Frame();
		PopupWinCtr w = win(2);
		// These frames let the two stars reveal, and each one prints ting.
		for ( int i = 0 ; i < 70 ; i++ ) { Engine.Frame(); }
		Transform level = w.transform.GetChild(1);
		Assert.Equal("LEVEL - 3", level.GetComponent<Text>().text);
		Assert.Equal(new[] { "star", "middle star", "no star" }, Enumerable.Range(0, 3).Select(i => level.GetChild(i).GetComponent<Image>().sprite.name));
		Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(1f, level.GetChild(i).localScale.x));
		Assert.Equal("sound: btt,sound: ting,sound: ting", string.Join(",", sounds.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries)));
		// Entry 2 becomes 2 + 2 = 4 and locked entry 3 opens to 1, and the other 26 entries of 30
		// stay 0.
		Assert.Equal("1,0,4,1," + string.Join(",", Enumerable.Repeat("0", GameLoad.maxStage[0] - 4)), PlayerPrefs.GetString(GameLoad._STATUSSTAGE0));
		Assert.Equal("next", w.transform.GetChild(5).GetComponent<Image>().sprite.name);
		Assert.False(w.transform.GetChild(6).gameObject.active);
		UICButton.instance.showPopupWin(false);
		Scene.until(() => w.sw == 0);
		Assert.False(w.gameObject.active);
		Assert.False(GamePlay.act);
	}

	// Stage 1's saved entry and stage 2's, the stars earned on stage 1, and what is saved.
	[Theory]
	[InlineData("3,0", 2, "4,1")]
	[InlineData("5,3", 1, "5,3")]
	[InlineData("1,1", 0, "2,1")]
	public void keepsTheBestResultAndUnlocksOnlyALockedNextStage ( string saved, int stars, string expected ) {
		// load splits the saved string as it is, so the result keeps two entries. For "3,0" with 2
		// stars, 4 beats 3 and the locked next stage opens. For "5,3" with 1 star, 3 loses to 5.
		// For "1,1" with 0 stars, 2 replaces 1 and the open next stage stays 1.
		PlayerPrefs.SetString(GameLoad._STATUSSTAGE0, saved);
		play(0);
		win(stars);
		Assert.Equal(expected, PlayerPrefs.GetString(GameLoad._STATUSSTAGE0));
	}

	[Fact]
	public void theLastStageUnlocksNothingAndShowsHome () {
		play(GameLoad.maxStage[0] - 1);
		PopupWinCtr w = win(3);
		// Entry 28 stays 0 and entry 29 becomes 3 + 2 = 5, with no stage after it to open.
		Assert.EndsWith(",0,5", PlayerPrefs.GetString(GameLoad._STATUSSTAGE0));
		Assert.Equal("home", w.transform.GetChild(5).GetComponent<Image>().sprite.name);
		Assert.True(w.transform.GetChild(6).gameObject.active);
	}

	[Theory]
	[InlineData(1, GameLoad._STATUSSTAGE1)]
	[InlineData(2, GameLoad._STATUSSTAGE2)]
	public void eachModeSavesUnderItsOwnKey ( int mode, string key ) {
		PlayerPrefs.SetString(key, "1,0");
		GameLoad.modeSelect = mode;
		play(0);
		win(1);
		// "1,0" with 1 star becomes 1 + 2 = 3, and the locked next stage opens.
		Assert.Equal("3,1", PlayerPrefs.GetString(key));
		Assert.False(PlayerPrefs.HasKey(GameLoad._STATUSSTAGE0));
	}
}

public class GameLoadTests : SceneTest {

	[Fact]
	public void loadsTheSavedStringsElseOpensStageOne () {
		// Only mode 1 is saved, so mode 0 falls back to stage one open and the rest 0.
		PlayerPrefs.SetString(GameLoad._STATUSSTAGE1, "5,4,1");
		Scene.map();
		Engine.Frame();
		Assert.Equal(new[] { "5", "4", "1" }, GameLoad._stts1);
		Assert.Equal(new[] { "1" }.Concat(Enumerable.Repeat("0", GameLoad.maxStage[0] - 1)), GameLoad._stts0);
	}
}
