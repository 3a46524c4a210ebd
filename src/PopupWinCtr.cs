/*
 * Drives the level-complete popup. Start fills in the level label and the star sprites, records
 * the result in the selected mode's stage-status array and saves that array to PlayerPrefs. Update
 * then runs a small state machine keyed by sw. State 1 slides the children in and fades them up,
 * then hands over to state 100, which reveals the three stars one after another. State 2 slides
 * and fades the children out and then disables the popup. The layout depends on child order:
 * children 0, 1 and 6 are Text, child 1 holds the three star Images, and children 2 to 5 are
 * Images.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupWinCtr : MonoBehaviour {

	/// <summary>
	/// Shared fade level for the whole popup in states 1 and 2, stepped by 0.05 each frame.
	/// </summary>
	private float alp;
	/// <summary>
	/// State selector for Update: 1 shows the popup, 100 animates the stars, 2 hides it, and any
	/// other value idles. This class only moves it from 1 to 100 and from 2 to 0.
	/// </summary>
	public int sw;
	/// <summary>
	/// Set to 1 once the tweens of the current state have been started, so they start only on that
	/// state's first frame; it is reset to 0 when the state ends.
	/// </summary>
	public int t;
	
	/// <summary>
	/// Per-star alpha for state 100; star i starts its fade only after star i-1 has passed 1.
	/// </summary>
	private float[] alps = new float[3];
	/// <summary>
	/// Per-star scale; each star shrinks while it fades in and is snapped to 1 when the next star
	/// begins.
	/// </summary>
	private float[] sc = new float[3];
	
	/// <summary>
	/// Start uses only indexes 0 and 1 for the earned-star images; star slots it does not set keep
	/// the sprite they already have.
	/// </summary>
	public Sprite[] star;
	
	[SerializeField]
	private Sprite bthome;
	
	void Start () {
	
		// Stars begin at triple size so state 100 can shrink them toward 1.
		sc[0] = 3f;
		sc[1] = 3f;
		sc[2] = 3f;
		
		transform.GetChild(1).GetComponent<Text>().text = "LEVEL - "+( GamePlay.instance.Level + 1);

        // Only starNum values 1, 2 and 3 change the star sprites; any other value leaves all three
        // as they are.
        if ( GamePlay.instance.starNum==3 ) {
			
				transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().sprite = star[0];
				transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().sprite = star[1];
				transform.GetChild(1).transform.GetChild(2).GetComponent<Image>().sprite = star[0];
				
			}else if ( GamePlay.instance.starNum==2 ) {
				
				transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().sprite = star[0];
				transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().sprite = star[1];
				
			}else if ( GamePlay.instance.starNum==1 ) {
				
				transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().sprite = star[0];
				
			}
		
		
		// On the final stage of the selected mode, child 5 gets the bthome sprite at its native
		// size and child 6 is shown.
		if ( GameLoad.Level == GameLoad.maxStage[GameLoad.modeSelect]-1 ) {
			
			transform.GetChild(5).GetComponent<Image>().sprite = bthome;
			transform.GetChild(5).GetComponent<Image>().SetNativeSize();
			transform.GetChild(6).gameObject.active = true;
			
		}
		
		// The three mode blocks differ only in their array and PlayerPrefs key. A cleared stage
		// stores starNum+2, and the unlock step turns 0 into 1. Example: stored "3" (one star)
		// followed by a two-star clear gives 4 > 3, so "4" is written; a later one-star clear
		// gives 3 > 4, which is false, so "4" is kept.
		if ( GameLoad.modeSelect == 0 ) {
		
		if ( GamePlay.instance.starNum+2 > int.Parse(GameLoad._stts0[GameLoad.Level]) ||
			 int.Parse(GameLoad._stts0[GameLoad.Level]) == 1			 				) {
			GameLoad._stts0[GameLoad.Level] = ""+(GamePlay.instance.starNum+2);
		}
		
		// next level unlock
		if ( GameLoad.Level < GameLoad.maxStage[GameLoad.modeSelect]-1 && 
			 int.Parse(GameLoad._stts0[GameLoad.Level+1]) == 0 			) {
			// Only a following stage still at 0 is raised to 1, so a stage that was already
			// cleared keeps its star value. The last stage has no following entry, which is why
			// the bound check comes first.
			GameLoad._stts0[GameLoad.Level+1] = "1";
		}
		
		// Passes the whole array to FScript.arrJoin with a comma separator and stores the result
		// under this mode's key.
		PlayerPrefs.SetString( GameLoad._STATUSSTAGE0, FScript.arrJoin(GameLoad._stts0,",") );
		
		}
		
		
		// Same steps as mode 0, using _stts1 and _STATUSSTAGE1.
		if ( GameLoad.modeSelect == 1 ) {
		
		if ( GamePlay.instance.starNum+2 > int.Parse(GameLoad._stts1[GameLoad.Level]) ||
			 int.Parse(GameLoad._stts1[GameLoad.Level]) == 1			 				) {
			GameLoad._stts1[GameLoad.Level] = ""+(GamePlay.instance.starNum+2);
		}
		
		// next level unlock
		if ( GameLoad.Level < GameLoad.maxStage[GameLoad.modeSelect]-1 && 
			 int.Parse(GameLoad._stts1[GameLoad.Level+1]) == 0 			) {
			GameLoad._stts1[GameLoad.Level+1] = "1";
		}
		
		PlayerPrefs.SetString( GameLoad._STATUSSTAGE1, FScript.arrJoin(GameLoad._stts1,",") );
		
		}
		
		
		// Same steps as mode 0, using _stts2 and _STATUSSTAGE2.
		if ( GameLoad.modeSelect == 2 ) {
		
		if ( GamePlay.instance.starNum+2 > int.Parse(GameLoad._stts2[GameLoad.Level]) ||
			 int.Parse(GameLoad._stts2[GameLoad.Level]) == 1			 				) {
			GameLoad._stts2[GameLoad.Level] = ""+(GamePlay.instance.starNum+2);
		}
		
		// next level unlock
		if ( GameLoad.Level < GameLoad.maxStage[GameLoad.modeSelect]-1 && 
			 int.Parse(GameLoad._stts2[GameLoad.Level+1]) == 0 			) {
			GameLoad._stts2[GameLoad.Level+1] = "1";
		}
		
		PlayerPrefs.SetString( GameLoad._STATUSSTAGE2, FScript.arrJoin(GameLoad._stts2,",") );
		
		}

	
	}
	
	void Update () {
	
	
	switch (sw) {
		
	case 1:
		
		
			// On the first frame of the show state, starts 0.5-second iTween moves for all seven
			// children. Each target is an offset from the popup's y, divided by 100, at z 90.
			if ( t==0 ) {
				iTween.MoveTo( transform.GetChild(0).gameObject , new Vector3(0f,(transform.position.y+322f)/100,90f) , 0.5f);
				iTween.MoveTo( transform.GetChild(1).gameObject , new Vector3(0f,(transform.position.y+251f)/100,90f) , 0.5f);
				iTween.MoveTo( transform.GetChild(2).gameObject , new Vector3(0f,(transform.position.y+73f)/100,90f) , 0.5f);
				iTween.MoveTo( transform.GetChild(3).gameObject , new Vector3(0f,(transform.position.y-42f)/100,90f) , 0.5f);
				iTween.MoveTo( transform.GetChild(4).gameObject , new Vector3(0f,(transform.position.y-156)/100,90f) , 0.5f);
				iTween.MoveTo( transform.GetChild(5).gameObject , new Vector3(0f,(transform.position.y-279f)/100,90f) , 0.5f);
				iTween.MoveTo( transform.GetChild(6).gameObject , new Vector3(0f,(transform.position.y-385f)/100,90f) , 0.5f);
				t=1;
			}
			
			// Alpha climbs by 0.05 a frame, so starting from 0 the fade takes about 20 frames. At
			// 1 the code clears t and switches to the star state 100.
			alp += 0.05f;
			
			if ( alp>=1 ) { t=0;alp=1;sw=100; }
			
			// Each child keeps its RGB values; only its alpha is replaced with alp.
			transform.GetChild(0).GetComponent<Text>().color = new Color( transform.GetChild(0).GetComponent<Text>().color.r , transform.GetChild(0).GetComponent<Text>().color.g , transform.GetChild(0).GetComponent<Text>().color.b , alp );
			transform.GetChild(1).GetComponent<Text>().color = new Color( transform.GetChild(1).GetComponent<Text>().color.r , transform.GetChild(1).GetComponent<Text>().color.g , transform.GetChild(1).GetComponent<Text>().color.b , alp );
			transform.GetChild(2).GetComponent<Image>().color = new Color( transform.GetChild(2).GetComponent<Image>().color.r , transform.GetChild(2).GetComponent<Image>().color.g , transform.GetChild(2).GetComponent<Image>().color.b , alp );
			transform.GetChild(3).GetComponent<Image>().color = new Color( transform.GetChild(3).GetComponent<Image>().color.r , transform.GetChild(3).GetComponent<Image>().color.g , transform.GetChild(3).GetComponent<Image>().color.b , alp );
			transform.GetChild(4).GetComponent<Image>().color = new Color( transform.GetChild(4).GetComponent<Image>().color.r , transform.GetChild(4).GetComponent<Image>().color.g , transform.GetChild(4).GetComponent<Image>().color.b , alp );
			transform.GetChild(5).GetComponent<Image>().color = new Color( transform.GetChild(5).GetComponent<Image>().color.r , transform.GetChild(5).GetComponent<Image>().color.g , transform.GetChild(5).GetComponent<Image>().color.b , alp );
			transform.GetChild(6).GetComponent<Text>().color  = new Color( transform.GetChild(6).GetComponent<Text>().color.r   , transform.GetChild(6).GetComponent<Text>().color.g   , transform.GetChild(6).GetComponent<Text>().color.b   , alp );
			
			
		break;
		
		
	case 2:
		
		
			// The hide state moves only children 0 to 5. It shifts children 2 and 3 sideways by
			// 257 and 248 before dividing by 100, and it fades the same six children.
			if ( t==0 ) {
				iTween.MoveTo( transform.GetChild(0).gameObject , new Vector3(0f,(transform.position.y+428f)/100,90f) , 0.5f);
				iTween.MoveTo( transform.GetChild(1).gameObject , new Vector3(0f,(transform.position.y+318f)/100,90f) , 0.5f);
				iTween.MoveTo( transform.GetChild(2).gameObject , new Vector3((transform.position.x-257)/100,(transform.position.y+73f)/100,90f) , 0.5f);
				iTween.MoveTo( transform.GetChild(3).gameObject , new Vector3((transform.position.x+248)/100,(transform.position.y-42f)/100,90f) , 0.5f);
				iTween.MoveTo( transform.GetChild(4).gameObject , new Vector3(0f,(transform.position.y-285)/100,90) , 0.5f);
				iTween.MoveTo( transform.GetChild(5).gameObject , new Vector3(0f,(transform.position.y-542f)/100,90f) , 0.5f);
				t=1;
			}
			
			alp -= 0.05f;
			
			// When alpha reaches 0, the popup is disabled, GamePlay.act is cleared and sw returns
			// to 0. A later show therefore starts with t and alp at 0.
			if ( alp<=0 ) { gameObject.active=false;GamePlay.act=false;t=0;alp=0;sw=0; }
			
			transform.GetChild(0).GetComponent<Text>().color = new Color( transform.GetChild(0).GetComponent<Text>().color.r , transform.GetChild(0).GetComponent<Text>().color.g , transform.GetChild(0).GetComponent<Text>().color.b , alp );
			transform.GetChild(1).GetComponent<Text>().color = new Color( transform.GetChild(1).GetComponent<Text>().color.r , transform.GetChild(1).GetComponent<Text>().color.g , transform.GetChild(1).GetComponent<Text>().color.b , alp );
			transform.GetChild(2).GetComponent<Image>().color = new Color( transform.GetChild(2).GetComponent<Image>().color.r , transform.GetChild(2).GetComponent<Image>().color.g , transform.GetChild(2).GetComponent<Image>().color.b , alp );
			transform.GetChild(3).GetComponent<Image>().color = new Color( transform.GetChild(3).GetComponent<Image>().color.r , transform.GetChild(3).GetComponent<Image>().color.g , transform.GetChild(3).GetComponent<Image>().color.b , alp );
			transform.GetChild(4).GetComponent<Image>().color = new Color( transform.GetChild(4).GetComponent<Image>().color.r , transform.GetChild(4).GetComponent<Image>().color.g , transform.GetChild(4).GetComponent<Image>().color.b , alp );
			transform.GetChild(5).GetComponent<Image>().color = new Color( transform.GetChild(5).GetComponent<Image>().color.r , transform.GetChild(5).GetComponent<Image>().color.g , transform.GetChild(5).GetComponent<Image>().color.b , alp );
			
			
		break;
		
		
	case 100:
	
			
			
			
			// alps[0] is exactly 0 only on the first frame of this state, so the sound plays once,
			// and only if at least one star was earned. All three stars fade in regardless of
			// starNum.
			if ( alps[0] == 0 && GamePlay.instance.starNum >= 1 ) { FScript._play(AudioCtr.instance.ting); }
			// While alps[0] is at most 1, it grows by 0.05 a frame and its scale shrinks by 0.05.
			// This lasts about 21 frames and leaves sc[0] near 1.95 until the next star snaps it
			// to 1.
			if ( alps[0] <= 1 ) {
				
				alps[0] += 0.05f;
				sc[0]   -= 0.05f;
				
			}else {
				
				// The second star's sound plays only when starNum is at least 2.
				if ( alps[1] == 0 && GamePlay.instance.starNum >= 2 ) { FScript._play(AudioCtr.instance.ting); }
				if ( alps[1] <= 1 ) {
					
					alps[1] += 0.05f;
					sc[0] = 1f;
					sc[1]   -= 0.05f;
					
				}else {
					
					// The third star's sound plays only for exactly 3 stars. Once alps[2] passes
					// 1, its scale is set to 1 and the state keeps redrawing the same values.
					if ( alps[2] == 0 && GamePlay.instance.starNum == 3 ) { FScript._play(AudioCtr.instance.ting); }
					if ( alps[2] <= 1 ) {
					
						alps[2] += 0.05f;
						sc[1] = 1f;
						sc[2]   -= 0.05f;
					
					}else {
						
						if ( sc[2] != 1f ) { sc[2] = 1f; }
						
					}
					
				}
			
			}
			
			// Scales and alphas are reapplied on every frame of state 100, including after all
			// three stars have finished.
			transform.GetChild(1).transform.GetChild(0).transform.localScale = new Vector3( sc[0] , sc[0] , 1f);
			transform.GetChild(1).transform.GetChild(1).transform.localScale = new Vector3( sc[1] , sc[1] , 1f);
			transform.GetChild(1).transform.GetChild(2).transform.localScale = new Vector3( sc[2] , sc[2] , 1f);
			
			transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().color = new Color( transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().color.r , transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().color.g , transform.GetChild(1).transform.GetChild(0).GetComponent<Image>().color.b , alps[0] );
			transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().color = new Color( transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().color.r , transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().color.g , transform.GetChild(1).transform.GetChild(1).GetComponent<Image>().color.b , alps[1] );
			transform.GetChild(1).transform.GetChild(2).GetComponent<Image>().color = new Color( transform.GetChild(1).transform.GetChild(2).GetComponent<Image>().color.r , transform.GetChild(1).transform.GetChild(2).GetComponent<Image>().color.g , transform.GetChild(1).transform.GetChild(2).GetComponent<Image>().color.b , alps[2] );
			
			
		break;
		
}
		
	}
	
}
