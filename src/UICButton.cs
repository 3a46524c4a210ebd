using UnityEngine;

public class UICButton : MonoBehaviour {

	public static UICButton instance;

	// [0] music on, [1] sound on, [2] music off, [3] sound off.
	public Sprite[] btMS;

	public GameObject popupWin;

	void Start () {
		if(instance == null){
			instance = this;
		}
	}

	// true shows the win pop-up and pauses play; false starts its hide, which resumes play.
	public void showPopupWin ( bool show ) {
		if ( show ) {
			popupWin.active = true;
			GamePlay.act = true;
			popupWin.GetComponent<PopupWinCtr>().sw = 1;
		}else {
			popupWin.GetComponent<PopupWinCtr>().sw = 2;
		}
	}
}
