/*
 * Moves the scene between its screens: rank, settings, ad-free, key purchase and the floor-start
 * sequence, and handles the cross-promotion popup and the restore and purchase alert popups. Most
 * screen coroutines follow the same order: fade to black, wait out the fade, set the game state,
 * toggle UI and snap the main-menu buttons off-screen, then fade back in. The popup coroutines
 * poll flags such as b_AlertPrograssDone once per frame, and other handlers flip those flags.
 * Flags such as b_TimeCount, b_CanInputBtn and b_CanPopupCrossPromotion are shared with the rest
 * of this partial class.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Purchasing;

public partial class UIManagerGameScene : _ConstData {

	public bool b_TutroialNext;
	//tutorial
	public bool b_tutorial_done;

	public bool b_CashPurchaseSpam_Prevent;
	/// <summary>
	/// Set true by AppReturnCheck once it has locked input for a certified device, so the lock is
	/// applied only once.
	/// </summary>
	public bool b_test_already_Release;
	
	//DOMETHOD START
	IEnumerator GameStart_Rank ()
	{
		// BeginFade(1) returns how long the fade takes, and the coroutine waits that long so every
		// UI change below happens while the screen is covered.
		float t_Blocking_Time = g_FadingScript.BeginFade (1);
		g_FadingScript.SetFadeState (true);
		yield return new WaitForSeconds (t_Blocking_Time);

		g_AudioManagerScript.ToMachinePlaying (1.0f);
		BlurDisappear (1, f_BlurSize);

		//remove particle
		g_ParticleManagerScript.RemoveParticle_Total ();

		UnactiveIntroImg ();

		// The key-purchase button is hidden and its normal variant is shown.
		obj_Btn_PurchaseKey.SetActive (false);
		obj_Btn_Normal_PurchaseKey.SetActive (true);
		
		g_GameMangerScript.SetGameState (GAME_STATE_RANK_CHARACTER);

		//rank
		obj_Floor_Clear_Rank.SetActive (false);

		g_CameraManagerScript.ChangeCameraOrthoSize(1.5f, 0f);
		SetIntroBtnsActive(true);

		//When back -> gacha -> rank out
		obj_Btn_Gacha_Play.SetActive (false);
		obj_Btn_Back.SetActive (false);
		
		// The main-menu buttons are sent to the bottom off-screen position while the screen is
		// still black.
		GameObjectYAxisMove (obj_Btn_Play, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_LeaderBoard, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Achievement, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Gacha_Main, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Setting, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Gacha_Sub, f_Btn_Bottom_Out_Pos, 0);

		g_CapsuleManagerScript.SetVisbleCapsuleMachine(false);
		g_CapsuleManagerScript.SetVisbleBigCapsule(true);
		g_CapsuleManagerScript.SetVisibleBackGrayPanel(true);

		// b_TimeCount is cleared before fading back in.
		b_TimeCount = false;
		yield return new WaitForSeconds (0.1f);	
		// A 0.1 s pause lets the new layout settle before fading in; the rank character sequence
		// starts one second later, once the screen is visible again.
		g_FadingScript.BeginFade (-1);
		yield return new WaitForSeconds (1f);
		g_CapsuleManagerScript.RankCharacterStartCorutine();
	}
	
	IEnumerator GameStart_Setting ()
	{
		// Unlike GameStart_Rank, this coroutine plays the button sound and re-enables button input
		// at the end.
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
		float t_Blocking_Time = g_FadingScript.BeginFade (1);
		g_FadingScript.SetFadeState (true);
		yield return new WaitForSeconds (t_Blocking_Time);
		SetAdFreeKeyBtnOut();

		g_GameMangerScript.SetGameState (GAME_STATE_SETTING);
		g_CameraManagerScript.ChangeCameraOrthoSize(1.5f, 0f);

		obj_Setting_UI.SetActive (true);
		
		SetOnSettingBGMSoundEffectIcon ();
		
		SetIntroBtnsActive(true);
		obj_Btn_Back.SetActive(true);
		
		// Gacha-play and Back are moved to the bottom in-position, and the main-menu buttons are
		// moved out.
		GameObjectYAxisMove (obj_Btn_Gacha_Play, f_Btn_Bottom_In_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Back, f_Btn_Bottom_In_Pos, 0); 
		
		GameObjectYAxisMove (obj_Btn_Play, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_LeaderBoard, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Achievement, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Gacha_Main, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Setting, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Gacha_Sub, f_Btn_Bottom_Out_Pos, 0);

		g_CapsuleManagerScript.SetVisibleBackGrayPanel(true);

		g_StageManagerScript.BackPanelMoveOut ();

		// The internet-block overlay is hidden when entering settings.
		obj_Internet_Block.SetActive (false);

		b_TimeCount = false;
		yield return new WaitForSeconds (0.1f);	
		// Button input comes back only after the layout is in place, just before the fade-in
		// starts.
		b_CanInputBtn = true;
		g_FadingScript.BeginFade (-1);
		yield return new WaitForSeconds (1f);
	}
	
	/// <summary>
	/// Same sequence as GameStart_Setting but shows the ad-free panel, does not call
	/// SetIntroBtnsActive and does not touch the internet-block overlay.
	/// </summary>
	IEnumerator GameStart_FreeAd ()
	{
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
		float t_Blocking_Time = g_FadingScript.BeginFade (1);
		g_FadingScript.SetFadeState (true);
		yield return new WaitForSeconds (t_Blocking_Time);
		SetAdFreeKeyBtnOut();
		
		g_GameMangerScript.SetGameState (GAME_STATE_FREE_AD);
		
		g_CameraManagerScript.ChangeCameraOrthoSize(1.5f, 0f);
		
		obj_FreeAd_UI.SetActive (true);
		
		SetOnSettingBGMSoundEffectIcon ();
		
		obj_Btn_Back.SetActive(true);
		
		GameObjectYAxisMove (obj_Btn_Back, f_Btn_Bottom_In_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Gacha_Play, f_Btn_Bottom_In_Pos, 0); 
		
		
		GameObjectYAxisMove (obj_Btn_Play, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_LeaderBoard, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Achievement, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Gacha_Main, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Setting, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Gacha_Sub, f_Btn_Bottom_Out_Pos, 0); 
		
		
		g_CapsuleManagerScript.SetVisibleBackGrayPanel(true);

		g_StageManagerScript.BackPanelMoveOut ();

		b_TimeCount = false;
		yield return new WaitForSeconds (0.1f);	
		b_CanInputBtn = true;
		g_FadingScript.BeginFade (-1);
		yield return new WaitForSeconds (1f);
	}
	
	IEnumerator GameStart_PurchaseKey ()
	{
		// Clearing this flag makes any cross-promotion download that finishes during the purchase
		// screen skip its popup.
		b_CanPopupCrossPromotion = false;
		
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
		float t_Blocking_Time = g_FadingScript.BeginFade (1);
		g_FadingScript.SetFadeState (true);
		yield return new WaitForSeconds (t_Blocking_Time);
		
		SetAdFreeKeyBtnOut();
		
		g_GameMangerScript.SetGameState (GAME_STATE_PURCHASE_KEY);
		
		g_MinionManagerScript.SetSelecterChatacterDefaultPos();
		
		g_CameraManagerScript.ChangeCameraOrthoSize(1.5f, 0f);
		
		obj_Purchase_Key_UI.SetActive (true);
		
		// Runs after the purchase panel is activated so it works on the shown panel.
		CheckPurchasedAllCharacter ();
		
		obj_FreeAd_UI.SetActive (false);
		
		SetIntroBtnsActive(true);
		obj_Btn_Back.SetActive(true);
		
		obj_Setting_UI.SetActive (false);
		
		TextNew (false,"","");

		// TryAgain, Select and Gacha-play are also moved out here, since this screen can be
		// entered from states where they are on-screen.
		GameObjectYAxisMove (obj_Btn_TryAgain, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Select, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Gacha_Play, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Back, f_Btn_Bottom_In_Pos, 0); 

		GameObjectYAxisMove (obj_Btn_Play, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_LeaderBoard, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Achievement, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Gacha_Main, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Setting, f_Btn_Bottom_Out_Pos, 0); 
		GameObjectYAxisMove (obj_Btn_Gacha_Sub, f_Btn_Bottom_Out_Pos, 0);

		g_CapsuleManagerScript.SetVisibleBackGrayPanel(true);

		g_CapsuleManagerScript.SetVisbleCapsuleMachine(false);

		// DOMoveY with a 0.0 duration places the rank panel and clear button at their out
		// positions at once rather than animating them.
		obj_Rank_Panle.transform.DOMoveY (f_RankPanle_Out_Pos, 0.0f, false);
		obj_ClearBtn.transform.DOMoveY (f_Btn_Bottom_Out_Pos, 0.0f, false);	
		obj_Floor_Clear_Rank.SetActive (false);
		g_CameraManagerScript.SetBlurEffect (false, 0, 0);
		
		// Minions are removed so the purchase screen starts with no leftover minions.
		g_MinionManagerScript.AllRemoveGameObjMinion ();
		
		g_StageManagerScript.BackPanelMoveOut ();

		
		b_TimeCount = false;
		yield return new WaitForSeconds (0.1f);
		b_CanInputBtn = true;
		g_FadingScript.BeginFade (-1);
		yield return new WaitForSeconds (1f);
	}
	//DOMETHOD END
	public void AppReturnCheck ()
	{
		// DeviceCertification returns false, so this branch clears b_Device_Certification.
		if (b_AdMob_TestDevice && !b_test_already_Release) {

			b_AdMob_TestDevice = false;
			b_Device_Certification = DeviceCertification ();
			b_test_already_Release = false;

		}

		// A certified device that has not been handled yet has its timer and button input turned
		// off once; b_test_already_Release stops it from repeating.
		if (b_Device_Certification && !b_test_already_Release) {
			b_TimeCount = false;
			b_CanInputBtn = false;
			b_test_already_Release = true;
			return;
		}
	}
	public void CheckCrossPromoiotionPopup ()
	{
		// Each guard returns before the button sound, so nothing happens while another popup or
		// the leaderboard login is showing.
		if (congratulation_UI_Shwoing)
						return;

		if (b_OnPopupCharacterFree)
						return;

		if (b_OnShaowGacha_End)
						return;

		if(leaderboardLoginShowonly)
			return;

		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
		CrossPromotionPopup ();
	}
	//CrossPromotion
	public void CrossPromotionPopup ()
	{
		// The code is kept in a field because Download_Img_ compares it after the download
		// finishes; a second call before then overwrites it.
		code = GameManager.Instance.SuffleCrossPromotionImg ();
		string tmpUrl = image_url + code;
		print("CrossPromotionPopup cod : "+code);

		StartCoroutine (Download_Img_ (tmpUrl));
	}
	IEnumerator Download_Img_ (string Url) {
		// The coroutine yields on the WWW request until the download completes or fails.
		WWW www = new WWW(Url);
		yield return  www;

		// If the code is already in the saved list, the popup is suppressed. Null entries are
		// skipped, and the loop stops at the first match.
		for (int i=0; i<GameManager.Instance.SaveData.SaveData_CrossPromotion_Count.Length; i++) {
						if (GameManager.Instance.SaveData.SaveData_CrossPromotion_Count [i] != null) {
								if (GameManager.Instance.SaveData.SaveData_CrossPromotion_Count [i].Equals (code)) {
										b_CanPopupCrossPromotion = false;
										break;
								}
						}
				}

		// The game state is checked after the download, so if the player has left stage selection
		// in the meantime the image is dropped.
		if (www.texture != null && t_nGameState == GAME_STATE_SELECT_STAGE_START && b_CanPopupCrossPromotion) {
			// A time scale of 0 pauses scaled time, so any coroutine waiting on WaitForSeconds
			// stalls while the popup is open.
			Time.timeScale = 0f;
			
			t_Sprite = new Sprite();

			// The pivot (0,0) is the sprite's bottom-left corner, and the rectangle covers the
			// whole downloaded texture.
			t_Sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
			img_CrossPromotion.GetComponent<Image>().sprite = t_Sprite;
			
			g_GameMangerScript.SetGameState (GAME_STATE_POPUP_ON_CROSSPROMOTION);
			obj_Stage_Fail.SetActive (false);
			obj_Btn_PurchaseKey.SetActive (false);
			obj_Btn_Normal_PurchaseKey.SetActive (true);
			
			obj_Intro_Btns_UI.SetActive(false);
			
			obj_Btn_Remove_AD.SetActive(false);
			obj_Btn_Free_Key.SetActive(false);
			obj_Intro_Key_Set.SetActive(false);
			obj_CrossPromotion_UI.SetActive(true);
			
			// The scene behind the popup is blurred and the UI camera is switched off.
			g_CameraManagerScript.SetBlurEffect (true, f_BlurSize, n_BlurIterations);
			g_CameraManagerScript.SetUICameraActive (false);
			
			b_OnPopupUI = true;
			// Only one popup per enable; IAPInitResult sets this flag back to true.
			b_CanPopupCrossPromotion = false;
			
		}
		yield break;
	}

	#region -> ALERT POPUP - 구매 관련
	public void OpenPopup_RestoreRequest(){
		StartCoroutine (AlertPopup_RestoreRequest_Thread ());
	}
	IEnumerator AlertPopup_RestoreRequest_Thread(){  //팝업되어 있는동안 입력이 불가능하도록한다.
		// Both flags are reset so results left over from an earlier request cannot end this wait.
		b_AlertPrograssDone = false;
		b_RestoreRequestSuccess = false;
		AlertPopupPrograssON ();
		// If no restore result comes back, ForceRestoreResultFail ends the wait after 10 seconds
		// as a failure. A timeout still pending from an earlier restore is cancelled first.
		CancelInvoke ("ForceRestoreResultFail");
		Invoke ("ForceRestoreResultFail", 10.0f); // 구매불발시 10초 후 실패처리해줌
		if (GetInternetCheck ()) {
			
			g_PurchaserManagerScript.RestorePurchases ();

			// The loop polls once per frame. It ends when b_AlertPrograssDone is set by the
			// restore callback, by ForceRestoreResultFail, or by OnClick_Btn_InternetBlock_X.
			while(true){
				AlertPopupProcessing();
				if(b_AlertPrograssDone){
					break;
				}
				yield return null;
			}
		} else {
			// With no connection the wait is skipped and the request counts as failed.
			b_AlertPrograssDone = true;
			b_RestoreRequestSuccess = false;
			AlertPopupSwitch(1, text_Internet_Disconnect);
		}

		if (b_AlertPrograssDone && b_RestoreRequestSuccess) {
			// The timeout is cancelled here on success; on failure it has either fired already or
			// will set flags that are already at their failure values, unless a new restore
			// cancels it.
			CancelInvoke("ForceRestoreResultFail");
			AlertPopupSwitch (1,text_Success_Restore_Item);
		} else {
			AlertPopupSwitch (1,text_Fail_Restore_Item);
		}
	}
	public void OpenPopup_PurchaseRequest(int itemNum){
		StartCoroutine (AlertPopup_PurchaseRequest_Thread (itemNum));
	}
	/// <summary>
	/// There is no timeout here, so the loop ends only when b_AlertPrograssDone is set elsewhere,
	/// for example by the purchase result or the X button.
	/// </summary>
	IEnumerator AlertPopup_PurchaseRequest_Thread(int itemNum){  //팝업되어 있는동안 입력이 불가능하도록한다.

		b_AlertPrograssDone = false;
		AlertPopupPrograssON ();
		if (GetInternetCheck ()) {
			// The item number is stored in a field so other members can read it when the purchase
			// result comes back.
			purchase_item_num = itemNum;

			b_AlertPrograssDone = false;
			g_PurchaserManagerScript.PurchaseCashItem(itemNum);

			while(true)
			{
				
				AlertPopupProcessing();
				if(b_AlertPrograssDone)
				{
					// Button input is re-enabled on both the online and offline paths.
					b_CanInputBtn = true;
					break;
				}
				yield return null;
			}
		} else {
			b_AlertPrograssDone = true;
			b_PrucahseRequestSuccess = false;
			
			
			b_PrucahseRequestSuccess = false;
			
			b_AlertPrograssDone = true;
			AlertPopupSwitch (1,text_Internet_Disconnect);
			b_CanInputBtn = true;
		}
		
	}

	#endregion
	public void OnClick_Btn_InternetBlock_X(){
		// This ends whichever alert wait loop is running; a restore that is ended this way reports
		// failure unless its success flag was already set.
		b_AlertPrograssDone = true;
		onClickSound();
	}
	
	public void OnClick_Btn_RestorePurchases(){
		onClickSound();
		OpenPopup_RestoreRequest ();
	}
	/// <summary>
	/// The success argument is ignored; cross-promotion is enabled either way.
	/// </summary>
	void IAPInitResult (bool success)
	{
		b_RunCrossPromotion = true;
		b_CanPopupCrossPromotion = true;
	}

	/// <summary>
	/// While true, CheckCrossPromoiotionPopup does nothing.
	/// </summary>
	public bool leaderboardLoginShowonly;

	IEnumerator GameStart_Floor ()
	{
		g_StageManagerScript.TurnOnElevatorLight (false);
		g_StageManagerScript.FloorRankPanelActive (false);
		// Marks the floor-start sequence as running; it is cleared on the last line of the
		// coroutine.
		b_GamePlaying = true;
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);

		// The unlocked and cleared floor counts are saved before the scene changes, so progress is
		// kept even if the sequence is interrupted.
		GameManager.Instance.SaveData.SaveData_Unlocked_Floor = GameManager.Instance.N_UnLockedFloorNum;
		GameManager.Instance.SaveData.SaveData_Clear_Floor = GameManager.Instance.N_ClearedFloorNum;
		GameManager.Instance.Save ();

		SetAdFreeKeyBtnOut ();
		// Key input stays off until the stage is ready, just before the final fade-in.
		g_StageManagerScript.KeyInputAcceptState (false);
		g_MinionManagerScript.AllRemoveGameObjMinion ();
		g_MinionManagerScript.ElevatorPlayerCharacter ();
		g_StageManagerScript.BackPanelMoveOut ();
		g_CameraManagerScript.ChangeCameraOrthoSize (3.5f, 4f);
		g_CameraManagerScript.LookAtStageSelecterViewPoint ();
		g_StageManagerScript.MoveInElevator ();
		yield return new WaitForSeconds (0.4f);

		// The elevator sequence waits here for as long as the premium-character suggestion is
		// open.
		SuggestPreminumCharacter ();
		while (b_suggetPurchasePreminumCharacter)
			yield return null;
		yield return new WaitForSeconds (0.4f);

		g_StageManagerScript.TurnOnElevatorLight (true);
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_ELEVATOR_BELL);
		yield return new WaitForSeconds (1.2f);

		g_StageManagerScript.OpenElevatorDoor ();
		yield return new WaitForSeconds (1f);

		g_MinionManagerScript.ElevatorPlayerCharacterMoveSequence ();
		yield return new WaitForSeconds (1.5f);

		// The screen fades to black after the character walks into the elevator, and the stage is
		// built while it is covered.
		float t_Blocking_Time = g_FadingScript.BeginFade (1);
		g_FadingScript.SetFadeState (true);
		g_StageManagerScript.TurnOnElevatorLight (false);
		yield return new WaitForSeconds (t_Blocking_Time);

		g_CameraManagerScript.SetBlurEffect (true, f_BlurSize, n_BlurIterations);
		g_StageManagerScript.UnactiveFloorSelectObject ();
		g_MinionManagerScript.AllRemoveGameObjMinion ();
		// A fresh minion set is created after clearing the old one, so minions from the
		// floor-select view do not carry over.
		g_MinionManagerScript.FirstNewAddMinions (0, 1);
		g_MinionManagerScript.HeadMinionSetDefaultState ();
		obj_Intro_UI.SetActive (false);
		g_GameMangerScript.SetGameState (GAME_STATE_SELECT_STAGE_ING);
		UnactiveIntroImg ();
		g_ArrayManagerScript.AllClearMapTile ();
		// Map tiles are cleared before the selected floor's data is loaded, so tiles from an
		// earlier floor cannot remain.
		g_ArrayManagerScript.SetFloorStageData (GameManager.Instance.N_Selected_Floor);
		g_MinionManagerScript.SetPlayerSight (true);
		g_StageManagerScript.ElevatorInsideVisible (false);
		yield return new WaitForSeconds (0.1f);

		// The state moves from SELECT_STAGE_ING to INTRO_WAIT after 0.1 s.
		g_GameMangerScript.SetGameState (GAME_STATE_INTRO_WAIT);
		g_CameraManagerScript.ChangeCameraOrthoSize (4.5f, 2f);
		yield return new WaitForSeconds (1f);

		t_Blocking_Time = g_FadingScript.BeginFade (-1);
		g_StageManagerScript.TurnOnElevatorLight (false);
		g_StageManagerScript.KeyInputAcceptState (true);
		// The chosen minion type is fixed at this point, so later changes to n_ChooseMinionType do
		// not affect this run.
		n_FinalChooseMinionType = n_ChooseMinionType;
		g_MinionManagerScript.SetChangeMinionType (n_FinalChooseMinionType);
		SetStageRedDotActive (GameManager.Instance.N_Floor_Stage_Count);
		g_StageManagerScript.SetChaindUnlockDisappear ();
		yield return new WaitForSeconds (1f);

		obj_Ready.SetActive (true);
		// For example, floor 3 shows "3F".
		t_Floor.text = "" + GameManager.Instance.N_Selected_Floor + "F";
		t_Ready.text = "READY";
		yield return new WaitForSeconds (1f);

		t_Ready.text = "GO";
		yield return new WaitForSeconds (1f);

		BlurDisappear (1, f_BlurSize);
		obj_Ready.SetActive (false);
		obj_Btn_Gacha_Sub.SetActive (false);
		GameReady ();
		// The timer starts unless the player is on floor 1 and has not finished the UI tutorial.
		if (b_IsUITutorialDone || GameManager.Instance.N_Selected_Floor != 1)
			SetTime ();
		b_GamePlaying = false;
	}
	
	public GameObject obj_suggestReview_UI;
	public GameObject obj_suggestReview_onEvent;
	public SpriteRenderer m_suggestReviewImg;
	
	public Sprite s_reviewEvent;

	public GameObject obj_Btn_Close_Review;   //m_suggestReview
	public GameObject obj_Btn_Review_Reward;   //m_onEventReview
	public GameObject obj_Btn_Close_Review_Reward;   //m_onEventReview
	public GameObject obj_Btn_HomePage;
	public SpriteRenderer m_suggestReviewImg_Event;

	public bool b_OnPopupReward_UI;

	void onClickSound(){
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);
	}

	// 테스트 기기 확인: 이 빌드에는 테스트 기기가 없다
	bool DeviceCertification(){
		// Returns false unconditionally, so AppReturnCheck's test-device branch always clears
		// b_Device_Certification.
		return false;
	}

}
