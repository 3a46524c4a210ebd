using UnityEngine;

/// <summary>
/// Loading script: the saved settings' keys, the chosen mode and level, and each mode's stage
/// entries ("0" locked, "1" open, stars + 2 once cleared), loaded from PlayerPrefs in Start.
/// </summary>
public class GameLoad : MonoBehaviour {

	public const string _MUSIC = "_MUSIC";
	public const string _SOUND = "_SOUND";
	public const string _STATUSSTAGE0 = "_STATUSSTAGE0";
	public const string _STATUSSTAGE1 = "_STATUSSTAGE1";
	public const string _STATUSSTAGE2 = "_STATUSSTAGE2";

	public static int Level;
	public static int modeSelect;
	// Stages in each mode.
	public static int[] maxStage = { 30, 30, 30 };

	public static string[] _stts0;
	public static string[] _stts1;
	public static string[] _stts2;

	void Start () {
		_stts0 = load(_STATUSSTAGE0, maxStage[0]);
		_stts1 = load(_STATUSSTAGE1, maxStage[1]);
		_stts2 = load(_STATUSSTAGE2, maxStage[2]);
	}

	// The saved string split on ',', the reverse of FScript.arrJoin; with nothing saved, only
	// stage 1 is open.
	string[] load ( string key, int n ) {
		if ( PlayerPrefs.HasKey(key) ) { return PlayerPrefs.GetString(key).Split(','); }
		string[] s = new string[n];
		for ( int i = 0 ; i < n ; i++ ) { s[i] = i == 0 ? "1" : "0"; }
		return s;
	}
}
