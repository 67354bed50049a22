/*
 * Drives the game scene's menu and popup UI as one part of UIManagerGameScene. Start lays out
 * every button from the screen size, and Update copies the game state from g_GameMangerScript into
 * t_nGameState each frame, then runs GameProcess and Android back handling. Several button
 * handlers clear b_CanInputBtn and set it again when their transition coroutine ends, so taps
 * during a transition are ignored. Alert popups are requested through b_AlertPopupOn and shown on
 * the next GameProcess frame, with the state before the popup kept by SetPrevState and restored on
 * close. Settings and pause toggles write GameManager.Instance flags into SaveData and save at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Collections;
using System;
using System.Collections.Generic;


public partial class UIManagerGameScene : _ConstData
{

	//버튼 위치 초기화
	void AllBtnPositionInit()
	{
		
		// All vertical positions use a unit of 9% of the screen height. With a height of 1920 the
		// unit is 172.8, so bottom-in is 210.8, bottom-out is -345.6 (below the screen), top-in is
		// 1747.2 and top-out is 2265.6.
		f_Btn_Bottom_In_Pos = Screen.height * 0.09f * 1.22f;
		f_Btn_Bottom_Out_Pos = Screen.height * 0.09f * 2.0f * -1;
		f_Btn_Top_In_Pos = Screen.height - (Screen.height * 0.09f * 1f);
		f_Btn_Top_Out_Pos = Screen.height + (Screen.height * 0.09f * 2.0f );
		// Horizontal positions use a unit of 16% of the screen width. With a width of 1080 the
		// unit is 172.8, so left-in is 31.1, left-out is -345.6 and right-in is 1045.4.
		f_Btn_Left_In_Pos = Screen.width * 0.16f * 0.18f;
		f_Btn_Left_Out_Pos = Screen.width * 0.16f * 2.0f * -1;
		f_Btn_Right_In_Pos = Screen.width -  Screen.width * 0.16f * 0.2f;
		f_Center_Pos = Screen.width * 0.5f;
		f_Center_Pos_Y = Screen.height * 0.5f;

		f_TimeCheck_Percent_01 = 0f;
		f_TimeCheck_Percent_02 = 0.15f;
		f_TimeCheck_Percent_03 = 0.3f;

		// The rank panel rests at 58% of the screen height when shown and 500 px above the top
		// when hidden. The zero-duration DOMoveY places it there at once, with no visible tween.
		f_RankPanle_In_Pos = Screen.height * 0.58f;
		f_RankPanle_Out_Pos = Screen.height + 500;
		obj_Rank_Panle.transform.DOMoveY (f_RankPanle_Out_Pos, 0f);

		//버튼에 위치 부여
		obj_Intro_Key_Set.transform.position = new Vector2 (f_Btn_Left_In_Pos,
			Screen.height * 0.09f * 10f);
		// The remove-ad and free-key buttons start off-screen to the left, on rows 8.45 and 6.9
		// height units up. With a height of 1920 these rows are 1460.2 and 1192.3, below the key
		// set at 1728.
		obj_Btn_Remove_AD.transform.position = new Vector2 (f_Btn_Left_Out_Pos,
			Screen.height * 0.09f * 8.45f);
		obj_Btn_Free_Key.transform.position = new Vector2 (f_Btn_Left_Out_Pos,
			Screen.height * 0.09f * 6.9f);

		// Every bottom-row button starts at bottom-out, below the screen, so a later Y move can
		// slide it into view.
		obj_Btn_Back.transform.position = new Vector2 (f_Btn_Left_In_Pos, f_Btn_Bottom_Out_Pos);
		obj_Btn_TryAgain.transform.position = new Vector2 (Screen.width * 0.16f * 0.75f, f_Btn_Bottom_Out_Pos);
		obj_Btn_Play.transform.position = new Vector2 (f_Btn_Right_In_Pos, f_Btn_Bottom_Out_Pos);
		// The play button and the gacha sub button share the same bottom-right spot.
		obj_Btn_Gacha_Sub.transform.position = new Vector2 (f_Btn_Right_In_Pos, f_Btn_Bottom_Out_Pos);

		obj_MainTitleImg.transform.position = new Vector2 (f_Center_Pos, f_Btn_Top_Out_Pos);
		t_New_Character.transform.position = new Vector2 (f_Center_Pos ,
			f_Btn_Top_In_Pos - (Screen.height * 0.09f * 0.3f));

		obj_Btn_Gacha_Play.transform.position = new Vector2 (f_Center_Pos, f_Btn_Bottom_Out_Pos);

		// The character name sits on the bottom-in row. The season label and the premium star
		// share one spot one height unit higher.
		t_Character_Name.transform.position = new Vector2 (f_Center_Pos, f_Btn_Bottom_In_Pos);
		t_Season_Character.transform.position = new Vector2 (f_Center_Pos, 
		   f_Btn_Bottom_In_Pos + (Screen.height * 0.09f * 1f));
		obj_Preminum_Star.transform.position = new Vector2 (f_Center_Pos ,
			f_Btn_Bottom_In_Pos + (Screen.height * 0.09f * 1f));

		// The four main buttons are spread around the centre at -0.9, -0.3, +0.3 and +0.9 width
		// units. With a width of 1080 that is offsets of -155.5, -51.8, +51.8 and +155.5.
		obj_Btn_LeaderBoard.transform.position = new Vector2 (f_Center_Pos - (Screen.width * 0.16f * 0.9f), f_Btn_Bottom_Out_Pos);
		obj_Btn_Achievement.transform.position = new Vector2 (f_Center_Pos - (Screen.width * 0.16f * 0.3f), f_Btn_Bottom_Out_Pos);
		obj_Btn_Gacha_Main.transform.position = new Vector2 (f_Center_Pos + (Screen.width * 0.16f * 0.3f), f_Btn_Bottom_Out_Pos);
		obj_Btn_Setting.transform.position = new Vector2 (f_Center_Pos + (Screen.width * 0.16f * 0.9f), f_Btn_Bottom_Out_Pos);
		obj_Btn_Setting_Restore.SetActive (false);
		// DOLocalMoveX with zero duration sets the local X at once, placing the BGM and effect
		// buttons 80 units left and right of their parent.
		obj_Btn_Setting_BGM.transform.DOLocalMoveX(-80f, 0f);
		obj_Btn_Setting_Effect.transform.DOLocalMoveX(80f, 0f);

		obj_ClearBtn.transform.position = new Vector2 (f_Center_Pos, f_Btn_Bottom_Out_Pos);
		obj_Clear_Btn_Present.transform.position = new Vector2 (f_Center_Pos, f_Btn_Bottom_Out_Pos);

		//alert popup
		img_Alert_Black_BG.rectTransform.sizeDelta = new Vector2( Screen.width + (Screen.width * 0.5f), Screen.height + (Screen.height * 0.5f));
	}

	// Use this for initialization
	void Start () {
		// Positions are set first, then the chosen character is taken from GameManager, the stage
		// data is prepared, and finally the default panels are reset.
		AllBtnPositionInit(); //버튼 위치 초기화
		// The confirmed character type starts as the saved player character. Later confirmations
		// overwrite it from n_ChooseMinionType or n_GachaType.
		n_FinalChooseMinionType = GameManager.Instance.N_PlayerCharacter;
		SetInitStageData();

		//UI INIT
		SetUIManagerGameSceneDefault();
	}


	// Update is called once per frame
	void Update () {
		// Within this file t_nGameState is written only here. A SetGameState call made later in
		// the same frame is seen by the handlers below only on the next frame.
		t_nGameState = g_GameMangerScript.GetGameState ();
		GameProcess  (); //게임상태에 따른 프로세스(입력 등)
		AndroidBackBtnProcess (); //플랫폼이 안드로이드 경우 뒤로 가기 버튼 처리
	}

	#region UI INIT CLASS
	/// <summary>
	/// Puts the scene back to its default panel state. The tutorial step goes back to 1, the rank
	/// panel jumps off-screen, the floor-clear rank is hidden, and the fail panel is collapsed to
	/// zero height and deactivated.
	/// </summary>
	public void SetUIManagerGameSceneDefault(){
		n_Tutorial_Step = 1;
		obj_Rank_Panle.transform.DOMoveY(f_RankPanle_Out_Pos, 0f);
		obj_Floor_Clear_Rank.SetActive (false);
		obj_Stage_Fail.transform.DOScaleY (0f, 0f);
		obj_Stage_Fail.SetActive (false);

	}

    
    //인트로 타이틀 이미지 등장 & 사라짐
    public void GameTitleMove(bool state)
    {
        // When true, the title slides over 1 s to 60% of the screen height (height minus 40%).
        // When false, it slides to 700 px above the top and the follow-up UI below is chosen.
        b_TitleImgIn = state;
        if (b_TitleImgIn == true)
        {
            GameObjectYAxisMove(obj_MainTitleImg, (Screen.height - (Screen.height * 0.4f)), 1f);
            obj_TabToStart.SetActive(true);
        }
        else
        {
            GameObjectYAxisMove(obj_MainTitleImg, Screen.height + 700, 1f);
            obj_TabToStart.SetActive(false);

			//닉네임 자동 설정 여부
			if (!GameManager.Instance.SaveData.SaveData_HasNickName) {
				obj_InputField_UI.SetActive (true);
				obj_iField_Nickname.SetActive (true);
			} else {
				obj_Intro_Key_Set.SetActive (true);
				if (GameManager.Instance.N_Selected_Floor > _ADUnlockStage && GameManager.Instance.B_server_info_View_CrossPromotion) {
					// The roll passes when it is less than or equal to the server percentage. For
					// example, with 30 every value from 0 to 30 passes. Invoke finds the method by
					// its name string, so the string must match the method name exactly.
					if (g_MinionManagerScript.RandomRange (0, 100) <= GameManager.Instance.N_server_info_CrossPromotion_percent) {
						Invoke ("CheckCrossPromoiotionPopup", 1f);
					}
				}
			}
        }
    }

	/// <summary>
	/// An empty nickname only plays the alert sound and leaves the input open. Otherwise the input
	/// is swapped for the key set, and the name, the has-nickname flag and a new unique ID are
	/// saved in one Save call. The saved flag is what stops GameTitleMove from showing the input
	/// again.
	/// </summary>
	public void SubmitInputField(){
		SetSkipPass (true);
		if(iField_Nickname.text.Length == 0){
			g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON_ALERT);
		}else{
			g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
			g_StageManagerScript.SetSelectStageDefault ();
			obj_Intro_Key_Set.SetActive (true);
			obj_InputField_UI.SetActive (false);
			obj_iField_Nickname.SetActive (false);

			GameManager.Instance.SaveData.SaveData_NickName = iField_Nickname.text;
			GameManager.Instance.SaveData.SaveData_HasNickName = true;
			// The unique ID is generated once, at the moment the nickname is first submitted.
			GameManager.Instance.SaveData.SaveData_uuid = GetUniqueID ();
			GameManager.Instance.Save ();
		}
	}

	#endregion


	#region ALERT POPUP CLASS
	/// <summary>
	/// Saves the current state as the previous state, switches to the alert state and lays out a
	/// message popup with an OK button. obj_Alert_UI itself is activated by GameProcess on the next
	/// frame through b_AlertPopupOn.
	/// </summary>
	public void AlertPopupON(string message){
		SetPrevState (t_nGameState);
		g_GameMangerScript.SetGameState (GAME_STATE_ALERT);
		obj_Alert_Text.SetActive (true);
		obj_Alert_Btn.SetActive (true);
		obj_Alert_Prograss.SetActive (false);
		b_AlertPopupOn = true;
		t_AlertMessage.text = message;
	}

	/// <summary>
	/// Unlike the other close paths, this sets the state passed in by the caller rather than the
	/// saved previous state.
	/// </summary>
	public void AlertPopupOFF(int state){
		g_GameMangerScript.SetGameState (state);
		b_AlertPopupOn = false;
		obj_Alert_UI.SetActive (false);
	}

	/// <summary>
	/// Restores the saved previous state and then clears the premium-character flags. After a
	/// successful purchase of item 4, a second SetGameState overrides the restored state with the
	/// stage-select state, because the last call wins.
	/// </summary>
	public void AlertPopupOFFByUIBtn(){
		g_GameMangerScript.SetGameState (t_nPrevState);
		b_AlertPopupOn = false;
		obj_Alert_UI.SetActive (false);
		if (b_PurchasedPreminumCharacter) {
			b_suggetPurchasePreminumCharacter = false;
			b_PurchasedPreminumCharacter = false;
		}

		if (b_PrucahseRequestSuccess && purchase_item_num == 4) {
			g_GameMangerScript.SetGameState (GAME_STATE_SELECT_STAGE_START);
			b_PrucahseRequestSuccess = false;
		}
	}

	/// <summary>
	/// Mode 1 turns an open popup into a message popup with a button. Mode 2 keeps the spinner and
	/// starts the 15 s timeout coroutine. Any other value changes nothing. Offline paths call
	/// AlertPopupPrograssON first and then mode 1.
	/// </summary>
	public void AlertPopupSwitch(int stateNum, string message){
		if (stateNum == 1) {
			obj_Alert_Text.SetActive (true);
			obj_Alert_Btn.SetActive (true);
			obj_Alert_Prograss.SetActive (false);
			b_AlertPopupOn = true;
			t_AlertMessage.text = message;
		} else if (stateNum == 2) {
			b_AlertPopupOn = true;
			b_AlertPrograssDone = false;
			StartCoroutine (StartLoadingPrograss ());
		}
	}

	/// <summary>
	/// Opens the popup in spinner mode: the result is reset to 0, the done flag is cleared and the
	/// spinner angle starts again from 0.
	/// </summary>
	public void AlertPopupPrograssON(){
		n_AlertPrograssResult = 0;
		SetPrevState (t_nGameState);
		g_GameMangerScript.SetGameState (GAME_STATE_ALERT);
		obj_Alert_Text.SetActive (false);
		obj_Alert_Btn.SetActive (false);
		obj_Alert_Prograss.SetActive (true);
		b_AlertPopupOn = true;
		b_AlertPrograssDone = false; 
		f_prograssAngle  = 0f;
	}

	public void AlertPopupProcessing(){
		// The angle falls by 150 degrees per second. At 60 fps that is about 2.5 degrees per
		// frame, or one full turn every 2.4 s.
		f_prograssAngle -= Time.deltaTime * 150f;
		obj_Alert_Prograss.transform.rotation = 
			Quaternion.AngleAxis ( f_prograssAngle , Vector3.forward);
	}

	/// <summary>
	/// A forced stop reports result 1 through the same path as a real result.
	/// </summary>
	void ForceStopPrograss(){
		LoadingPrograssDone (1);
	}

	/// <summary>
	/// Records that the spinner has finished and the result code it finished with.
	/// </summary>
	public void LoadingPrograssDone(int result){
		b_AlertPrograssDone = true;
		n_AlertPrograssResult = result;
	}

	/// <summary>
	/// Closes the popup and restores the saved previous state, without the purchase-flag handling
	/// done by AlertPopupOFFByUIBtn.
	/// </summary>
	void ForceCloseAlertPopup(){
		g_GameMangerScript.SetGameState (t_nPrevState);
		b_AlertPopupOn = false;
		obj_Alert_UI.SetActive (false);
	}

	/// <summary>
	/// Safety timeout for the spinner started by AlertPopupSwitch(2). After 15 seconds, if the
	/// popup is still open, the spinner is marked done with result 1. After a further 0.4
	/// seconds the popup is closed and the saved previous state is restored. This runs whether or
	/// not a real result arrived first.
	/// </summary>
	IEnumerator StartLoadingPrograss(){
		yield return new WaitForSeconds(15f);
		// b_AlertPopupOn is only GameProcess's one-frame request, so the popup's own object tells
		// whether it is still open.
		if (obj_Alert_UI.activeSelf) {
			ForceStopPrograss ();
		}
		yield return new WaitForSeconds(0.4f);
		if (obj_Alert_UI.activeSelf) {
			ForceCloseAlertPopup ();
		}
	}
	#endregion

	#region NICK NAME CONSTRUCTOR

	/// <summary>
	/// A new System.Random is created on each call, seeded from the clock.
	/// </summary>
	public string GetUniqueID(){
		 System.Random rand = new System.Random ();
		DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
		// Seconds since epochStart as a double. Convert.ToInt32 later rounds it to the nearest
		// whole number, so 1234.6 becomes 1235, which {0:X} writes as 4D3 (uppercase, with no
		// padding).
		double timestamp =  (System.DateTime.UtcNow - epochStart).TotalSeconds ;
		// The ID has the form language-platform-hex(seconds)-hex(Time.time in
		// microseconds)-hex(random below 1e9). For example, 1000 seconds of play gives
		// Time.time*1000000 = 1e9, which is 3B9ACA00 in hex. The microseconds are taken as a long,
		// so a long session does not overflow them.
		return Application.systemLanguage + "-" + platform + "-" + string.Format("{0:X}",Convert.ToInt32(timestamp)) 
		                                           + "-" + string.Format("{0:X}",Convert.ToInt64(Time.time * 1000000))
		+ "-" + string.Format("{0:X}",rand.Next(1000000000));
	}
	#endregion
	//게임 진행 관런 부문
	void GameProcess(){
		// One-frame latch: a request from any popup method activates obj_Alert_UI here and is
		// cleared at once, so the popup is activated only once. Only the close methods deactivate
		// the popup.
		if (b_AlertPopupOn) {
			obj_Alert_UI.SetActive (true);
			b_AlertPopupOn = false;
		}


		// Most cases do nothing. CHEARACTER_SELECT_START advances to ING, MAP_SELECT_START hides
		// the title, cancels a pending IntroBtnsMoveIn Invoke and advances to ING, and READY
		// advances to PLAY. Each new state reaches t_nGameState on the next frame.
		switch (t_nGameState) {
			
		case GAME_STATE_SELECT_STAGE_START:
			
			break;

		case GAME_STATE_INTRO_START:
			
			break;
			
		case GAME_STATE_INTRO_ING:
			
			break;
			
		case GAME_STATE_INTRO_WAIT:
			break;

		case GAME_STATE_CHEARACTER_SELECT_START:

			g_GameMangerScript.SetGameState (GAME_STATE_CHEARACTER_SELECT_ING);

			break;

		case GAME_STATE_CHEARACTER_SELECT_ING:

			break;
			
		case GAME_STATE_MAP_SELECT_START:
			CancelInvoke ("IntroBtnsMoveIn");
			GameObjectActiveOrUnactive(obj_MainTitleImg, false);
			g_GameMangerScript.SetGameState (GAME_STATE_MAP_SELECT_ING);
			break;

		case GAME_STATE_MAP_SELECT_ING:
			break;

			//게임 시작 ( in-game start )
		case GAME_STATE_READY:
			
			g_GameMangerScript.SetGameState (GAME_STATE_PLAY);

			break;
			
		case GAME_STATE_TUTORIAL:
			
			//초기 튜토리얼 용
			if (!b_IsUITutorialDone) {
				if (GameManager.Instance.N_Selected_Floor == 1) {
					Tutorial ();
				}
			}

			break;


			//타임어택
		case GAME_STATE_PLAY:
			//초기 튜토리얼 용
			if (!b_IsUITutorialDone) {
				if (GameManager.Instance.N_Selected_Floor == 1) {
					Tutorial ();
				}
			}

			// The stage timer counts only once the tutorial is done and b_TimeCount is set. The
			// boost timer runs on its own flag.
			if (b_IsUITutorialDone && b_TimeCount) {
				TimeCountDown();
			}

			if (b_IsBoosting) {
				BoostTimeCountDown ();
			}
			break;

		case GAME_STATE_SETTING:

			break;
		case GAME_STATE_CHARACTER_GACHA_START:
			break;

		case GAME_STATE_CHARACTER_GACHA_ING:
			break;

		case GAME_STATE_CHARACTER_GACHA_END:
			break;

		case GAME_STATE_SUCCESS:
		case GAME_STATE_OVER_START:
			break;

		case GAME_STATE_OVER:
			break;
			
		case GAME_STATE_RESTART:
			
			break;

		}


	}


	#region CHOOSE MINION BTN
	/// <summary>
	/// Clearing b_CanInputBtn ignores repeated taps. CharacterSelect restores it 0.1 s later, after
	/// the selection buttons are brought in.
	/// </summary>
	public void BtnClick_CharacterSelect(){
		if (b_CanInputBtn) {
			b_CanInputBtn = false;
			StartCoroutine (CharacterSelect ());
		}
	}

	IEnumerator CharacterSelect(){
		g_GameMangerScript.SetGameState (GAME_STATE_CHOOSE_MINION_START);
		yield return new WaitForSeconds (0.1f);
		SetDefaultBtn ();
		b_CanInputBtn = true;
	}
	#endregion


	/// <summary>
	/// Offline, a message popup is shown and input is re-enabled at once. Online, the
	/// cross-promotion popup is disabled and the ranking sequence starts, which re-enables input
	/// itself.
	/// </summary>
	public void BtnClick_Ranking(){
		if (b_CanInputBtn) {
			b_CanInputBtn = false;
			if (GetInternetCheck ()) {
				b_CanPopupCrossPromotion = false;
				StartCoroutine (StartRanking ());
			} else {
				AlertPopupPrograssON ();
				AlertPopupSwitch (1, text_Internet_Disconnect);
				b_CanInputBtn = true;
			}
		}
	}

	/// <summary>
	/// Audio is paused, and after 2 s the next pause is skipped and audio is muted before the Unity
	/// Social leaderboard opens. An exception thrown by that call shows an alert instead. In both
	/// cases audio returns to the wait state and input is re-enabled.
	/// </summary>
	IEnumerator StartRanking(){
		AudioMute ();
		yield return new WaitForSeconds (2f);
		AudioPlayPassAndMute ();
		try {
			Social.ShowLeaderboardUI ();
		} catch (Exception e) {
			print (e);
			AlertPopupPrograssON ();
			AlertPopupSwitch (1, text_not_allow_GooglePlayService);
		}
		StopMute ();
		b_CanInputBtn = true;
	}

	/// <summary>
	/// Back acts according to the cached state. Menu states return to the intro, credits goes
	/// straight back to settings, gacha-end returns to stage select, and coupon closes the coupon
	/// field. Any other state re-enables input at once so the button does not stay locked.
	/// </summary>
	public void BtnClick_BackBtn(){
		if (b_CanInputBtn) {
			b_CanInputBtn = false;
			switch (t_nGameState) {
			case GAME_STATE_CHARACTER_GACHA_START:
			case GAME_STATE_SETTING:
			case GAME_STATE_PURCHASE_KEY:
			case GAME_STATE_EVERY_PLAY:
			case GAME_STATE_RANKING:
			case GAME_STATE_FREE_AD:
			StartCoroutine(BackToIntroSequence());
			break;
			case GAME_STATE_POPUP_ON_CREDITS :
			g_GameMangerScript.SetGameState (GAME_STATE_SETTING);
			obj_Setting_UI.SetActive (true);
			obj_Credits_UI.SetActive (false);
			b_CanInputBtn = true;
			break;
			case GAME_STATE_CHARACTER_GACHA_END :
			StartCoroutine(CharacterChooseBackToSelectStageSequence());
			break;

            case GAME_STATE_COUPON:
                CloseCoupon();
                break;

			default:
			// Character-select-ing is handled by this check inside default rather than by a case
			// label, and it takes the same return path as gacha-end.
			if (t_nGameState == GAME_STATE_CHEARACTER_SELECT_ING) {
				StartCoroutine(CharacterChooseBackToSelectStageSequence());
			} else {
				b_CanInputBtn = true;
			}
			break;
			}
		}
	}

	/// <summary>
	/// Refreshes every name label for the current character. When n_Preminum is non-zero the season
	/// label shows the kind, for example 99 gives "(SEASON)" in pink. When it is zero the label is
	/// cleared, and the omni minion is shown only for CHARACTER_RO_030. After 1 s the controller
	/// icon is swapped and the state becomes CHOOSE_MINION_DONE.
	/// </summary>
	IEnumerator BackToSelectStage(){
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
		g_GameMangerScript.SetGameState (GAME_STATE_BACK_TO_HOME);
		obj_Btn_Rank.SetActive (false);
		obj_Btn_Achievement.SetActive (false);
		obj_Btn_Gacha_Main.SetActive (false);
		obj_Btn_Setting.SetActive (false);
		obj_MainTitleImg.SetActive (true);
		obj_Btn_Play.SetActive (false);
		t_Character_Name.text = s_CharacterName;
		t_Character_Name.color = new Color32 (255, 255, 255, 255);
		t_New_Character.color = new Color32 (255, 255, 255, 255);
		if (n_Preminum != 0) {
			obj_OmniMinion.SetActive (false);
			t_Season_Character.text = "(" +GetGachaKindString (n_Preminum) + ")";
			t_Season_Character.color = ConvertColorCodeToRGB ( GetGachaKindColor(n_Preminum));
			obj_Preminum_Star.SetActive (true);
		} else {
			t_Season_Character.text = string.Empty;
			if (n_FinalChooseMinionType == CHARACTER_RO_030) {
				obj_OmniMinion.SetActive (true);
			} else {
				obj_OmniMinion.SetActive (false);
			}
			obj_Preminum_Star.SetActive (false);
		}
		SetAlreadyMinionLockOpenImg(s_CharacterName);
		// The text arrays are indexed by the int value of the GachaKind returned by
		// GetGachaEnumCode, so each array needs an entry at every such value.
		txt_Btn_Choose_Mid_Add.text = g_CheckTextLanguage.GetTextOpenLangauge(false,TextLanguageData.MinionText[(int)GetGachaEnumCode(n_Preminum)],TextLanguageData.MinionSeasonText[(int)GetGachaEnumCode(n_Preminum)]);
		txt_Btn_Choose_Mid.text = s_CharacterName;
		txt_Btn_Choose_Mid.color = GetGachaKindColor (n_Preminum);
		txt_Btn_Choose_Mid_Add.color = GetGachaKindColor (n_Preminum);
		txt_Applyed_Minion.text = s_CharacterName;
		txt_Applyed_Minion.color = GetGachaKindColor (n_Preminum);
		txt_Applyed_Minion_Add.text = "(" + GetGachaKindString (n_Preminum) + ")";
		txt_Applyed_Minion_Add.color = GetGachaKindColor (n_Preminum);
		txt_Applyed_Minion_IceSilver.text = s_CharacterName;
		txt_Applyed_Minion_CupidRed.text = s_CharacterName;
		txt_Applyed_Minion_RoxieYellow.text = s_CharacterName;
		txt_Applyed_Minion_KSilber.text = s_CharacterName;
		txt_Applyed_Minion_AquaBlue.text = s_CharacterName;
		txt_Applyed_Minion_MozGreen.text = s_CharacterName;
		txt_Applyed_Minion_NinaBlack.text = s_CharacterName;
		txt_Applyed_Minion_CaptainNavy.text = s_CharacterName;
		txt_Applyed_Minion_FrunkenKarin.text = s_CharacterName;
		txt_Applyed_Minion_CidPurple.text = s_CharacterName;
		txt_Applyed_Minion_NewYearRed.text = s_CharacterName;
		txt_Btn_Gacha_Chk_Text.text = g_CheckTextLanguage.GetTextOpenLangauge(false, TextLanguageData.MinionCharacterCongraturationText[(int)GetGachaEnumCode(n_Preminum)],TextLanguageData.MinionSPECIALCongraturationText[(int)GetGachaEnumCode(n_Preminum)]) ;
		// Screen.height / 2 is integer division, so an odd height such as 1081 gives 540.
		obj_Change_Mid.transform.position = new Vector2 (f_Center_Pos, Screen.height / 2);
		obj_Change_Top.transform.position = new Vector2 (f_Center_Pos, Screen.height);
		g_StageManagerScript.SetFloorBuildingOFF ();
		g_StageManagerScript.SetFloorBuildingON ();
		GameManager.Instance.SetCanPurchaseMinionChanceOnOff(GameManager.ON);
		yield return new WaitForSeconds (1f);
		imgBtnPlyerController.sprite = GetPlayerSpriteIcon(n_FinalChooseMinionType);
		// The icon rect is sized to the sprite texture in pixels, so a 128×128 texture gives a
		// 128×128 rect.
		imgBtnPlyerController.GetComponent<RectTransform> ().sizeDelta = new Vector2
			(imgBtnPlyerController.sprite.texture.width, imgBtnPlyerController.sprite.texture.height);
		g_GameMangerScript.SetGameState (_ConstData.GAME_STATE_CHOOSE_MINION_DONE);
		b_CanInputBtn = true;
	}

	/// <summary>
	/// Same label refresh as BackToSelectStage, but it ends in the stage-select state and decides
	/// where the play button goes. SetButtoonUILock clears b_CanInputBtn and the next line sets it
	/// again, so input ends enabled.
	/// </summary>
	IEnumerator CharacterChooseBackToSelectStage(){
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
		g_GameMangerScript.SetGameState (GAME_STATE_BACK_TO_HOME);
		obj_Btn_Rank.SetActive (false);
		obj_Btn_Achievement.SetActive (false);
		obj_Btn_Gacha_Main.SetActive (false);
		obj_Btn_Setting.SetActive (false);
		obj_MainTitleImg.SetActive (true);
		obj_Btn_Play.SetActive (false);
		t_Character_Name.text = s_CharacterName;
		t_Character_Name.color = new Color32 (255, 255, 255, 255);
		t_New_Character.color = new Color32 (255, 255, 255, 255);
		if (n_Preminum != 0) {
			obj_Preminum_Star.SetActive (true);
			t_Season_Character.text = "(" + GetGachaKindString (n_Preminum) + ")";
			t_Season_Character.color = ConvertColorCodeToRGB ( GetGachaKindColor(n_Preminum));
		} else {
			t_Season_Character.text = string.Empty;
			obj_Preminum_Star.SetActive (false);
		}
		SetAlreadyMinionLockOpenImg(s_CharacterName);
		txt_Applyed_Minion.color = GetGachaKindColor (n_Preminum);
		txt_Btn_Choose_Mid_Add.text = g_CheckTextLanguage.GetTextOpenLangauge(false,TextLanguageData.MinionText[(int)GetGachaEnumCode(n_Preminum)],TextLanguageData.MinionSeasonText[(int)GetGachaEnumCode(n_Preminum)]);
		txt_Btn_Choose_Mid.text = s_CharacterName;
		txt_Btn_Choose_Mid.color = GetGachaKindColor (n_Preminum);
		txt_Btn_Choose_Mid_Add.color = GetGachaKindColor (n_Preminum);
		txt_Applyed_Minion.text = s_CharacterName;
		txt_Applyed_Minion_Add.text = "(" + GetGachaKindString (n_Preminum) + ")";
		txt_Applyed_Minion_Add.color = GetGachaKindColor (n_Preminum);
		txt_Applyed_Minion_IceSilver.text = s_CharacterName;
		txt_Applyed_Minion_CupidRed.text = s_CharacterName;
		txt_Applyed_Minion_RoxieYellow.text = s_CharacterName;
		txt_Applyed_Minion_KSilber.text = s_CharacterName;
		txt_Applyed_Minion_AquaBlue.text = s_CharacterName;
		txt_Applyed_Minion_MozGreen.text = s_CharacterName;
		txt_Applyed_Minion_NinaBlack.text = s_CharacterName;
		txt_Applyed_Minion_CaptainNavy.text = s_CharacterName;
		txt_Applyed_Minion_FrunkenKarin.text = s_CharacterName;
		txt_Applyed_Minion_CidPurple.text = s_CharacterName;
		txt_Applyed_Minion_NewYearRed.text = s_CharacterName;
		txt_Btn_Gacha_Chk_Text.text = g_CheckTextLanguage.GetTextOpenLangauge(false, TextLanguageData.MinionCharacterCongraturationText[(int)GetGachaEnumCode(n_Preminum)],TextLanguageData.MinionSPECIALCongraturationText[(int)GetGachaEnumCode(n_Preminum)]) ;
		obj_Change_Mid.transform.position = new Vector2 (f_Center_Pos, Screen.height / 2);
		obj_Change_Top.transform.position = new Vector2 (f_Center_Pos, Screen.height);
		g_StageManagerScript.SetFloorBuildingOFF ();
		g_StageManagerScript.SetFloorBuildingON ();
		GameManager.Instance.SetCanPurchaseMinionChanceOnOff(GameManager.ON);
		yield return new WaitForSeconds (1f);
		imgBtnPlyerController.sprite = GetPlayerSpriteIcon(n_FinalChooseMinionType);
		imgBtnPlyerController.GetComponent<RectTransform> ().sizeDelta = new Vector2
			(imgBtnPlyerController.sprite.texture.width, imgBtnPlyerController.sprite.texture.height);
		obj_Btn_Play.SetActive (true);
		// The play button slides in only when the selected floor is still locked. For example,
		// with floor 5 unlocked, selecting 6 shows the button and selecting 5 keeps it below the
		// screen.
		if (GameManager.Instance.N_UnLockedFloorNum < GameManager.Instance.N_Selected_Floor  ) {			
			obj_Btn_Play.transform.position = new Vector2 (f_Center_Pos, f_Btn_Bottom_In_Pos);
		} else {
			obj_Btn_Play.transform.position = new Vector2 (f_Center_Pos, f_Btn_Bottom_Out_Pos);
		}
		g_GameMangerScript.SetGameState (GAME_STATE_SELECT_STAGE_START);
		SetButtoonUILock ();
		b_CanInputBtn = true;
	}


	/// <summary>
	/// Refreshes the labels with no wait before the icon swap, then enters the rank state, resets
	/// the default panels and hides the "new" text. Input is locked and re-enabled after 0.5 s.
	/// </summary>
	IEnumerator RankCharacterBackToClearStage(){
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
		g_GameMangerScript.SetGameState (GAME_STATE_BACK_TO_HOME);
		obj_Btn_Rank.SetActive (false);
		obj_Btn_Achievement.SetActive (false);
		obj_Btn_Gacha_Main.SetActive (false);
		obj_Btn_Setting.SetActive (false);
		t_Character_Name.text = s_CharacterName;
		t_Character_Name.color = new Color32 (255, 255, 255, 255);
		t_New_Character.color = new Color32 (255, 255, 255, 255);
		if (n_Preminum != 0) {
			obj_Preminum_Star.SetActive (true);
			t_Season_Character.text = "(" + GetGachaKindString (n_Preminum) + ")";
			t_Season_Character.color = ConvertColorCodeToRGB ( GetGachaKindColor(n_Preminum));
		} else {
			t_Season_Character.text = string.Empty;
			obj_Preminum_Star.SetActive (false);
		}
		txt_Applyed_Minion.color = GetGachaKindColor (n_Preminum);
		txt_Btn_Choose_Mid_Add.text = g_CheckTextLanguage.GetTextOpenLangauge(false,TextLanguageData.MinionText[(int)GetGachaEnumCode(n_Preminum)],TextLanguageData.MinionSeasonText[(int)GetGachaEnumCode(n_Preminum)]);
		txt_Btn_Choose_Mid.text = s_CharacterName;
		txt_Btn_Choose_Mid.color = GetGachaKindColor (n_Preminum);
		txt_Btn_Choose_Mid_Add.color = GetGachaKindColor (n_Preminum);
		txt_Applyed_Minion.text = s_CharacterName;
		txt_Applyed_Minion_Add.text = "(" + GetGachaKindString (n_Preminum) + ")";
		txt_Applyed_Minion_Add.color = GetGachaKindColor (n_Preminum);
		txt_Applyed_Minion_IceSilver.text = s_CharacterName;
		txt_Applyed_Minion_CupidRed.text = s_CharacterName;
		txt_Applyed_Minion_RoxieYellow.text = s_CharacterName;
		txt_Applyed_Minion_KSilber.text = s_CharacterName;
		txt_Applyed_Minion_AquaBlue.text = s_CharacterName;
		txt_Applyed_Minion_MozGreen.text = s_CharacterName;
		txt_Applyed_Minion_NinaBlack.text = s_CharacterName;
		txt_Applyed_Minion_CaptainNavy.text = s_CharacterName;
		txt_Applyed_Minion_FrunkenKarin.text = s_CharacterName;
		txt_Applyed_Minion_CidPurple.text = s_CharacterName;
		txt_Applyed_Minion_NewYearRed.text = s_CharacterName;
		txt_Btn_Gacha_Chk_Text.text = g_CheckTextLanguage.GetTextOpenLangauge(false,TextLanguageData.MinionCharacterCongraturationText[(int)GetGachaEnumCode(n_Preminum)],TextLanguageData.MinionSPECIALCongraturationText[(int)GetGachaEnumCode(n_Preminum)]) ;
		obj_Change_Mid.transform.position = new Vector2 (f_Center_Pos, Screen.height / 2);
		// This sets the local position, relative to the parent, while obj_Change_Mid above is set
		// in world position.
		obj_Change_Top.transform.localPosition = new Vector2 (f_Center_Pos, Screen.height);
		g_StageManagerScript.SetFloorBuildingOFF ();
		g_StageManagerScript.SetFloorBuildingON ();
		GameManager.Instance.SetCanPurchaseMinionChanceOnOff(GameManager.ON);
		imgBtnPlyerController.sprite = GetPlayerSpriteIcon(n_FinalChooseMinionType);
		imgBtnPlyerController.GetComponent<RectTransform> ().sizeDelta = new Vector2
			(imgBtnPlyerController.sprite.texture.width, imgBtnPlyerController.sprite.texture.height);
		g_GameMangerScript.SetGameState (GAME_STATE_RANK);
		SetUIManagerGameSceneDefault ();
		TextNew (false, string.Empty, string.Empty);
		SetButtoonUILock();
		yield return new WaitForSeconds (0.5f);
		b_CanInputBtn = true;
	}


	//캐릭터 선택 완료 게임 시작 ( in-game start )
	public void SetStateIntroWaitByPlayBtn(){
		// The play/select button is reused: its effect depends on the cached state. It starts a
		// floor, confirms a character choice or applies a gacha result, and the intro states
		// ignore it. Cross-promotion popups are turned off for every press.
		b_CanPopupCrossPromotion = false;
		switch (t_nGameState) {
		case GAME_STATE_SELECT_STAGE_START :

			//새로하기 할 경우
			if (GameManager.Instance.N_UnLockedFloorNum != GameManager.Instance.N_Selected_Floor) {
				// The dead count resets whenever the selected floor differs from the highest
				// unlocked floor, for example replaying floor 3 while floor 5 is unlocked.
				n_SameFloorDeadCount = 0;
			}
			//열려있지 않으면 자물쇠 클리어 이펙트 + 인게임 코루틴 절차
			if (GameManager.Instance.N_UnLockedFloorNum < GameManager.Instance.N_Selected_Floor) {
				// A locked floor costs the next floor's key count. When MinusPlayerKey returns
				// false, only the alert sound plays and nothing changes. On success the new
				// unlocked floor and the key count are saved together before the unlock effect and
				// the game start.
				if (MinusPlayerKey (GameManager.Instance.N_Next_Floor_Need_Key_Count)) {
					GameManager.Instance.N_UnLockedFloorNum = GameManager.Instance.N_Selected_Floor;
					GameManager.Instance.SaveData.SaveData_Unlocked_Floor = GameManager.Instance.N_UnLockedFloorNum;
					GameManager.Instance.SaveData.SaveData_Key_Count = GameManager.Instance.N_keyCount;
					GameManager.Instance.Save ();
					UnactiveIntroImg ();
					g_AudioManagerScript.ToGamePlaying (1f);
					g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_OPEN_CHAIN_LOCKER);
					g_StageManagerScript.SetChaindUnlockAppear ();
					g_StageManagerScript.SetFloorInfo (GameManager.Instance.N_Selected_Floor);
					StartCoroutine (GameStart_Floor ());
					obj_Btn_PurchaseKey.SetActive (false);
					obj_Btn_Normal_PurchaseKey.SetActive (true);
				} else {
					g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON_ALERT);
				}
			//열려있으면 바로 인게임으로 코루인 절차
			// if opend startt go to ingame
			} else {
				UnactiveIntroImg ();
				g_AudioManagerScript.ToGamePlaying (1f);
				StartCoroutine (GameStart_Floor ());
				obj_Btn_PurchaseKey.SetActive (false);
				obj_Btn_Normal_PurchaseKey.SetActive (true);
			}
			break;


			//cahrcater select btn
		case GAME_STATE_CHEARACTER_SELECT_ING :
			// The tentative choice becomes the confirmed character, and the screen returns to
			// stage select.
			n_FinalChooseMinionType = n_ChooseMinionType;
			g_MinionManagerScript.SetChangeMinionType (n_FinalChooseMinionType);
			TextNew (false, string.Empty, string.Empty);
			StartCoroutine(CharacterChooseBackToSelectStageSequence());
			break;

			//map select btn
		case GAME_STATE_MAP_SELECT_START :
		case GAME_STATE_MAP_SELECT_ING :
		case GAME_STATE_TUTORIAL :
		case GAME_STATE_READY :
		case GAME_STATE_PLAY :
		case GAME_STATE_PAUSE :
		case GAME_STATE_SUCCESS :
		case GAME_STATE_LEVEL_UP :
		case GAME_STATE_WAVE_CLEAR :
			// In these states the character type is swapped with no screen transition.
			n_FinalChooseMinionType = n_ChooseMinionType;
			g_MinionManagerScript.SetChangeMinionType (n_FinalChooseMinionType);
			break;

		case GAME_STATE_INTRO_START :
		case GAME_STATE_INTRO_ING :
		case GAME_STATE_INTRO_WAIT :
			break;

			//gacha state start
		case GAME_STATE_CHARACTER_GACHA_END:
			// The gacha result, not the tentative choice, becomes the character, and then the
			// scene restarts.
			n_FinalChooseMinionType = n_GachaType;
			g_MinionManagerScript.SetChangeMinionType (n_FinalChooseMinionType);
			TextNew (false, string.Empty, string.Empty);
			Restart ();
			break;
		case GAME_STATE_RANK_CHARACTER :
			n_FinalChooseMinionType = n_ChooseMinionType;
			g_MinionManagerScript.SetChangeMinionType (n_FinalChooseMinionType);
			StartCoroutine(RankCharacterBackToClearStage());
			break;
		}
	}

	#region GACHA_SYSTEM EVENT
	/// <summary>
	/// Acts only in the gacha-start state. Keys are deducted by n_GachaConsumeKeyCount. On success
	/// the play and back buttons jump below the screen with zero duration, and the play button is
	/// deactivated. Without enough keys only the alert sound plays.
	/// </summary>
	public void GachaPlayBtn() {

		if (t_nGameState == GAME_STATE_CHARACTER_GACHA_START) { //gacha상태에서 누르는 경우. 
			if (GachaMinusPlayerKey (n_GachaConsumeKeyCount)) {
				g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
				g_AudioManagerScript.ToMachinePlaying (0.1f);
				g_GameMangerScript.SetGameState (GAME_STATE_CHARACTER_GACHA_ING);
				g_CapsuleManagerScript.GachaStart ();
				GameObjectYAxisMove (obj_Btn_Gacha_Play, f_Btn_Bottom_Out_Pos, 0f);
				GameObjectYAxisMove (obj_Btn_Back, f_Btn_Bottom_Out_Pos, 0f);
				obj_Btn_Gacha_Play.SetActive (false);
				obj_Btn_PurchaseKey.SetActive (false);
				obj_Btn_Normal_PurchaseKey.SetActive (true);
			} else {
				g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON_ALERT);
			}
		}
	}
	#endregion

	/// <summary>
	/// Each pair of pause-menu icons mirrors its GameManager flag, exactly one of the pair active.
	/// </summary>
	void SetOnPauseBGMSoundEffectIcon(){
		if (GameManager.Instance.B_BGM_On) {
			obj_BGM_ON_ICON.SetActive (true);
			obj_BGM_OFF_ICON.SetActive (false);
		} else {
			obj_BGM_ON_ICON.SetActive (false);
			obj_BGM_OFF_ICON.SetActive (true);
		}

		if (GameManager.Instance.B_SoundEffect_On) {
			obj_SOUNDEFFECT_ON_ICON.SetActive (true);
			obj_SOUNDEFFECT_OFF_ICON.SetActive (false);
		} else {
			obj_SOUNDEFFECT_ON_ICON.SetActive (false);
			obj_SOUNDEFFECT_OFF_ICON.SetActive (true);
		}
	}

	#region
	/// <summary>
	/// Codes: 0 toggles BGM, 1 toggles effects, 2 resumes, 3 restarts the stage and 4 starts the
	/// game. Other values do nothing. Each toggle flips the runtime flag, copies it to SaveData,
	/// updates the icons and saves. BGMOn is called after the flag has flipped.
	/// </summary>
	public void PauseBtn(int num){
		if (num == 0) {
			g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
			if (GameManager.Instance.B_BGM_On) {
				GameManager.Instance.B_BGM_On = false;
				GameManager.Instance.SaveData.SaveData_BGM_ON = GameManager.Instance.B_BGM_On;
			} else {
				GameManager.Instance.B_BGM_On = true;
				GameManager.Instance.SaveData.SaveData_BGM_ON = GameManager.Instance.B_BGM_On;
			}
			g_AudioManagerScript.BGMOn ();
			SetOnPauseBGMSoundEffectIcon ();
			GameManager.Instance.Save ();
		} else if (num == 1) {
			g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
			if (GameManager.Instance.B_SoundEffect_On) {
				GameManager.Instance.B_SoundEffect_On = false;
				GameManager.Instance.SaveData.SaveData_SoundEffect_ON = GameManager.Instance.B_SoundEffect_On;
			} else {
				GameManager.Instance.B_SoundEffect_On = true;
				GameManager.Instance.SaveData.SaveData_SoundEffect_ON = GameManager.Instance.B_SoundEffect_On;
			}
			SetOnPauseBGMSoundEffectIcon ();
			GameManager.Instance.Save ();
		} else if (num == 2) {
			g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
			SetGamePause (false);
		}else if(num == 3){
			StartCoroutine(StageRestartOnGame ());
		}else if(num==4){
			StartCoroutine(StartGame ());
		}
	}
	#endregion
	#region SETTING
	/// <summary>
	/// Codes: 0 and 1 toggle BGM and effects, 2 and 3 only play the click, 4 opens the more-games
	/// URL, 5 opens the coupon field, 6 shows the credits and 7 to 10 open webviews. The network
	/// codes (4 and 7–10) show an offline popup when there is no connection.
	/// </summary>
	public void SettingBtn(int num){
		if (num == 0) {
			if (GameManager.Instance.B_BGM_On) {
				g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
				GameManager.Instance.B_BGM_On = false;
				GameManager.Instance.SaveData.SaveData_BGM_ON = GameManager.Instance.B_BGM_On;
			} else {
				g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
				GameManager.Instance.B_BGM_On = true;
				GameManager.Instance.SaveData.SaveData_BGM_ON = GameManager.Instance.B_BGM_On;
			}
			g_AudioManagerScript.BGMOn ();
			SetOnSettingBGMSoundEffectIcon ();
			GameManager.Instance.Save ();
		} else if (num == 1) {
			if (GameManager.Instance.B_SoundEffect_On) {
				g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
				GameManager.Instance.B_SoundEffect_On = false;
				GameManager.Instance.SaveData.SaveData_SoundEffect_ON = GameManager.Instance.B_SoundEffect_On;
			} else {
				g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
				GameManager.Instance.B_SoundEffect_On = true;
				GameManager.Instance.SaveData.SaveData_SoundEffect_ON = GameManager.Instance.B_SoundEffect_On;
			}
			SetOnSettingBGMSoundEffectIcon ();
			GameManager.Instance.Save ();
		} else if (num == 2) {
			g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
		} else if (num == 3) {
			g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
		} else if (num == 4) {
			if(GetInternetCheck()){
				g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
				SetSkipPass (true);
				Application.OpenURL (url_GoogleMoreGame);
			}else{
				AlertPopupPrograssON();
				AlertPopupSwitch (1, text_Internet_Disconnect);
			}

		} else if (num == 5) {
			g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
			StartCoupon ();
		} else if (num == 6) {
			g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
			SetStateCredtis ();
		} else if (num == 7) {
			if(GetInternetCheck()){
				LoadWebview( url_Noti_01 );			
			}else{
				AlertPopupPrograssON();
				AlertPopupSwitch (1, text_Internet_Disconnect);
			}
		} else if (num == 8) {
			if(GetInternetCheck()){
				LoadWebview( url_Noti_02);			
			}else{
				AlertPopupPrograssON();
				AlertPopupSwitch (1, text_Internet_Disconnect);
			}
		} else if (num == 9) {
			if(GetInternetCheck()){
				LoadWebview( url_Noti_03 );
			}else{
				AlertPopupPrograssON();
				AlertPopupSwitch (1, text_Internet_Disconnect);
			}
		} else if (num == 10) {
			if(GetInternetCheck()){
				LoadWebview( url_Event );
			}else{
				AlertPopupPrograssON();
				AlertPopupSwitch (1, text_Internet_Disconnect);
			}
		}

		// Runs for every code, including ones with no branch, so input is always re-enabled on
		// leaving.
		b_CanInputBtn = true;
	}



	/// <summary>
	/// Replaces the settings panel with an empty coupon field and swaps the purchase-key button for
	/// the normal one. CloseCoupon reverses this.
	/// </summary>
	void StartCoupon() {
		g_GameMangerScript.SetGameState (GAME_STATE_COUPON);
		obj_Setting_UI.SetActive (false);
		obj_InputField_UI.SetActive (true);
		obj_iField_CouponNum.SetActive (true);
		iField_CouponNum.text = string.Empty;
		obj_Btn_PurchaseKey.SetActive (false);
		obj_Btn_Normal_PurchaseKey.SetActive (true);
	}

	/// <summary>
	/// From the coupon state it returns to settings and restores the purchase-key button. From the
	/// alert state it only hides the field. In any other state it only re-enables input.
	/// </summary>
	void CloseCoupon() {
		if (t_nGameState == GAME_STATE_COUPON) {
			g_GameMangerScript.SetGameState (GAME_STATE_SETTING);
			obj_Setting_UI.SetActive (true);
			obj_InputField_UI.SetActive (false);
			obj_iField_CouponNum.SetActive (false);
			obj_Btn_PurchaseKey.SetActive (true);
			obj_Btn_Normal_PurchaseKey.SetActive (false);
		} else if (t_nGameState == GAME_STATE_ALERT) {
			obj_InputField_UI.SetActive (false);
			obj_iField_CouponNum.SetActive (false);
			obj_Btn_PurchaseKey.SetActive (false);
			obj_Btn_Normal_PurchaseKey.SetActive (true);
		}
		b_CanInputBtn = true;
	}

	/// <summary>
	/// The credits screen shows the saved nickname in its thanks line.
	/// </summary>
	void SetStateCredtis(){
		g_GameMangerScript.SetGameState (GAME_STATE_POPUP_ON_CREDITS);
		obj_Setting_UI.SetActive (false);
		t_Special_Thanks.text = GameManager.Instance.SaveData.SaveData_NickName + "  :)";
		obj_Credits_UI.SetActive (true);
	}

	void SetOnSettingBGMSoundEffectIcon(){
		if (GameManager.Instance.B_BGM_On) {
			obj_BGM_SETTING_ON_ICON.SetActive (true);
			obj_BGM_SETTING_OFF_ICON.SetActive (false);
		} else {
			obj_BGM_SETTING_ON_ICON.SetActive (false);
			obj_BGM_SETTING_OFF_ICON.SetActive (true);
		}
		if (GameManager.Instance.B_SoundEffect_On) {
			obj_SOUNDEFFECT_SETTING_ON_ICON.SetActive (true);
			obj_SOUNDEFFECT_SETTING_OFF_ICON.SetActive (false);
		} else {
			obj_SOUNDEFFECT_SETTING_ON_ICON.SetActive (false);
			obj_SOUNDEFFECT_SETTING_OFF_ICON.SetActive (true);
		}
	}
	#endregion

	/// <summary>
	/// Fades out over 0.5 s, marks the fail as checked, returns home and rebuilds the intro UI.
	/// After 0.3 s it switches the audio to the lobby, rebuilds the floor buildings and fades back
	/// in, about 0.8 s in all.
	/// </summary>
	IEnumerator OnPauseBackHomeFadeInOut(){
		FadeInOut (true);
		yield return new WaitForSeconds(0.5f);
		g_GameMangerScript.SetGameState (GAME_STATE_FAIL_CHECKED); //check full data initiallizaing
		g_GameMangerScript.BackHome ();
		g_StageManagerScript.SetFloorInfo (GameManager.Instance.N_Selected_Floor);
		SetFGOn ();
		yield return new WaitForSeconds(0.3f);
		g_AudioManagerScript.BackGameToLoby(0.5f);
		g_StageManagerScript.SetFloorBuildingOFF ();
		g_StageManagerScript.SetFloorBuildingON ();
		FadeInOut (false);
	}

	/// <summary>
	/// The restart state is set before the fade, and the restart-stage state only after the fade
	/// back in begins, about 0.8 s later.
	/// </summary>
	IEnumerator OnPauseRestartFadeInOut(){
		g_GameMangerScript.SetGameState (_ConstData.GAME_STATE_RESTART);
		FadeInOut (true);
		yield return new WaitForSeconds(0.5f);
		g_GameMangerScript.Restart ();

		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_REGARE);
		g_StageManagerScript.SetFloorInfo (GameManager.Instance.N_Selected_Floor);
		SetFGOn ();
		yield return new WaitForSeconds(0.3f);
		FadeInOut (false);
		g_GameMangerScript.SetGameState (_ConstData.GAME_STATE_RESTART_STAGE);
	}

	#region SetPlayer

	/// <summary>
	/// Stores only the tentative choice. SetStateIntroWaitByPlayBtn copies it to
	/// n_FinalChooseMinionType on confirmation.
	/// </summary>
	public void ChoosenMinionType(int choosenType){
		n_ChooseMinionType = choosenType;
	}

	/// <summary>
	/// Linear search by n_TypeNum in which the first match wins. "None" is returned when no entry
	/// matches.
	/// </summary>
	public string ChoosenMinionGetName(){
		for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++) {
			if (GameManager.Instance.g_Character_Data [i].n_TypeNum == n_ChooseMinionType) {
				return GameManager.Instance.g_Character_Data [i].s_Name;
			}
		}
		return "None";
	}

	/// <summary>
	/// Returns 0 when no entry matches, which GetGachaEnumCode maps to NORMAL.
	/// </summary>
	public int ChoosenMinionGetPreminum(){
		int prem = 0;
		for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++) {
			if (GameManager.Instance.g_Character_Data [i].n_TypeNum == n_ChooseMinionType) {
				prem = GameManager.Instance.g_Character_Data [i].n_Preminum;
				break;
			}
		}

		return prem;
	}

	public string GetMinionName(int type){
		for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++) {
			if (GameManager.Instance.g_Character_Data [i].n_TypeNum == type) {
				return GameManager.Instance.g_Character_Data [i].s_Name;
			}
		}
		return "None";
	}

	/// <summary>
	/// A character counts as unlocked only when n_unLocked is exactly 1, so any other value means
	/// locked.
	/// </summary>
	public bool ChoosenMinionCheckIsUnLockd(){
		for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++) {
			if (GameManager.Instance.g_Character_Data [i].n_TypeNum == n_ChooseMinionType && 
				GameManager.Instance.g_Character_Data[i].n_unLocked == 1) {
				return true;
			}
		}
		return false;
	}

	#endregion

	#region Character result
	// n_Preminum: 0 normal, 1 premium, 99 season
	GachaKind GetGachaEnumCode(int preminum){
		// Any value other than 1 or 99 is NORMAL, for example 2 returns NORMAL.
		if (preminum == 1) {
			return GachaKind.PREMIUM;
		} else if (preminum == 99) {
			return GachaKind.SEASON;
		}
		return GachaKind.NORMAL;
	}

	string GetGachaKindString(int preminum){
		// The result is the enum member name, for example "PREMIUM" for 1.
		return GetGachaEnumCode (preminum).ToString ();
	}

	Color GetGachaKindColor(int preminum){
		if (preminum == 1) {
			// Color32 converts to Color by dividing by 255, so 200 becomes about 0.784.
			return new Color32 (255, 200, 0, 255);
		} else if (preminum == 99) {
			return new Color32 (255, 100, 200, 255);
		}
		return new Color32 (255, 255, 255, 255);
	}

	Color ConvertColorCodeToRGB(Color color){
		// Copies all four channels, so the returned color equals the input.
		return new Color (color.r, color.g, color.b, color.a);
	}

	Sprite GetPlayerSpriteIcon(int minionType){
		// Icons are stored from MINION_TYPE_SECURITY upward. That type maps to index 0, and a type
		// outside the array range throws IndexOutOfRangeException.
		return a_PlayerSpriteIcon [minionType - MINION_TYPE_SECURITY];
	}

	// 이미 열린 캐릭터의 이름표
	void SetAlreadyMinionLockOpenImg(string characterName){
		t_Character_Name.text = characterName;
		// Besides setting the name, this hides the gacha sub button.
		obj_Btn_Gacha_Sub.SetActive (false);
	}

	// 화면이 바뀌는 동안 버튼 입력 막기
	void SetButtoonUILock(){
		b_CanInputBtn = false;
	}

	// 캐릭터 선택 화면 버튼: 메인 버튼은 빠지고 선택, 뒤로 버튼이 들어옴
	void SetDefaultBtn(){
		SetIntroBtnsActive (false);
		SetAdFreeKeyBtnOut ();
		obj_Btn_Back.SetActive (true);
		GameObjectYAxisMove (obj_Btn_Back, f_Btn_Bottom_In_Pos, 0.3f);
		GameObjectYAxisMove (obj_Btn_Select, f_Btn_Bottom_In_Pos, 0.3f);
		g_StageManagerScript.BackPanelMoveOut ();
	}

	void FadeInOut(bool fadeOut){
		// Direction 1 fades out to black and -1 fades back in.
		g_FadingScript.BeginFade (fadeOut ? 1 : -1);
		g_FadingScript.SetFadeState (true);
	}

	// 층 선택 화면 앞쪽(UI) 다시 보이기
	void SetFGOn(){
		// Swaps the in-game and pause UI for the intro UI and its buttons.
		obj_Game_Pause_UI.SetActive (false);
		obj_GamePlay_UI.SetActive (false);
		obj_Intro_UI.SetActive (true);
		obj_Intro_Btns_UI.SetActive (true);
	}

	void AudioMute(){
		g_AudioManagerScript.ToPaused ();
	}

	// 플랫폼 화면이 앱을 멈추므로 다음 멈춤은 넘김
	void AudioPlayPassAndMute(){
		SetSkipPass (true);
		AudioMute ();
	}

	void StopMute(){
		// Returns audio to the game-wait state over 0.5 s after a mute.
		g_AudioManagerScript.ToGameWait (0.5f);
	}
	#endregion

}
