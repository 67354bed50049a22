/*
 * Drives the game scene's UI from the intro menu into play. It slides intro, gacha, ad and
 * purchase buttons in and out with DOTween, switches game states through g_GameMangerScript, and
 * hands camera, audio and minion work to their managers. Several button handlers take the shared
 * b_CanInputBtn flag before starting a coroutine, and the coroutine gives it back after its
 * one-second wait, so a second tap during a transition is dropped. Helpers that subtract
 * Time.deltaTime count down the stage timer and the boost cooldown into fill images. Purchases and
 * restores run through plugin callbacks that set b_AlertPrograssDone and the success flags, and
 * key balances are written to GameManager save data after each change.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using PlayRENREVIA;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using Tapjoy;
using UnityEngine.SceneManagement;

public partial class UIManagerGameScene : _ConstData
{
	#region GAME_READY

	/// <summary>
	/// Resets the run to level 1 with no saves, reloads the victim target and opens the play HUD.
	/// The stage counter is shown only when the selected floor is not 1. The camera then aims at
	/// the head minion and zooms to ortho size 4.5 over 2 seconds.
	/// </summary>
	public void GameReady()	//게임 레디 일때
	{
		g_GameMangerScript.SetGameState (GAME_STATE_READY);

		GameManager.Instance.N_SaveCount = 0;
		GameManager.Instance.N_CurLevel = 1;

		SetDefaultVictimCount ();
		g_MinionManagerScript.SetExitPos (false);

		obj_GamePlay_UI.SetActive(true);
		obj_Btn_Pause.SetActive (true);

		if (GameManager.Instance.N_Selected_Floor == 1) {
			obj_StageCounter.SetActive(false);
		}
		else {
			obj_StageCounter.SetActive(true);
		}

		g_CameraManagerScript.ChangetCameraAimHeadMinion ();
		g_CameraManagerScript.ChangeCameraOrthoSize (4.5f, 2.0f);
	}

	#endregion

	#region INTRO_BUTTON_CONTROL

	/// <summary>
	/// Tweens only the world Y position, and endValue is a world coordinate, so the f_Btn_*_Pos
	/// fields are positions rather than offsets. A duration of 0 gives a zero-length tween.
	/// </summary>
	void GameObjectYAxisMove (GameObject obj, float endValue, float duration)			//Y축 둥둥 애니메이션
	{
		obj.transform.DOMoveY (endValue, duration);
	}

	/// <summary>
	/// The third argument true asks DOTween to snap to whole values, so the button lands on integer
	/// X positions.
	/// </summary>
	void GameObjectXAxisMove (GameObject obj, float endValue, float duration)			//X축 둥둥 애니메이션
	{
		obj.transform.DOMoveX (endValue, duration, true);
	}


	/// <summary>
	/// TryAgain and Select get zero-length tweens to the bottom-out position, so they vanish at
	/// once, while the main buttons rise over 0.5 s. Play stays below the screen when the selected
	/// floor equals N_NoMoreFloorNum.
	/// </summary>
	public void IntroBtnsMoveIn()			//메인 버튼들 In
	{
		GachaRedNewIconActive ();

		GameObjectYAxisMove (obj_Btn_TryAgain, f_Btn_Bottom_Out_Pos, 0.0f);		
		GameObjectYAxisMove (obj_Btn_Select, f_Btn_Bottom_Out_Pos, 0.0f);		

		GameObjectYAxisMove (obj_Btn_LeaderBoard, f_Btn_Bottom_In_Pos, 0.5f);
		GameObjectYAxisMove (obj_Btn_Achievement, f_Btn_Bottom_In_Pos, 0.5f);
		GameObjectYAxisMove (obj_Btn_Gacha_Main, f_Btn_Bottom_In_Pos, 0.5f);	
		GameObjectYAxisMove (obj_Btn_Setting, f_Btn_Bottom_In_Pos, 0.5f);

		if (GameManager.Instance.N_Selected_Floor == GameManager.Instance.N_NoMoreFloorNum) {
			GameObjectYAxisMove (obj_Btn_Play, f_Btn_Bottom_Out_Pos, 0.5f);
		}
		else{
			GameObjectYAxisMove (obj_Btn_Play, f_Btn_Bottom_In_Pos, 0.5f);
		}

	}

	/// <summary>
	/// num 0 opens the gacha popup with the character-removal purchase button shown instead of the
	/// premium one, 1 enters the free-ad screen, and 2 opens the community page or an offline
	/// alert. Cases 0 and 1 take b_CanInputBtn; case 2 does not, and other numbers do only the
	/// first two steps. Every call, whatever num, turns off cross-promotion popups.
	/// </summary>
	public void IntroBtnClick(int num)
	{
		b_CanPopupCrossPromotion = false;	//이 루틴을 타면 크로스 프로모션 못한다!
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);

		if (num == 0) {
			if (b_CanInputBtn) {	
				b_CanInputBtn = false;
				obj_Btn_Preminum_Purchase.SetActive (false);	
				obj_Btn_RemoveCharacter_Prucahse.SetActive (true);
				SetGamePopupUI (true, POPUP_UI_GACHA);
			}
		}

		else if (num == 1)
		{
			if (b_CanInputBtn) {	
				b_CanInputBtn = false;
				MainMoveToFreeAd();
			}
		}

		else if (num == 2)
		{
			if (GetInternetCheck ()) {
				LoadWebview(url_RenreviaCommunity);
			} else {
				AlertPopupPrograssON();
				AlertPopupSwitch (1, text_Internet_Disconnect);
			}
		}

	
	}

	public void LoadWebview(string url)
	{
	}

	public void WebViewClosed()
	{
	}

	/// <summary>
	/// While ad removal is not bought, both the remove-ad and free-key buttons slide in from the
	/// left. Once it is bought, the remove-ad button is hidden. The free-key button is first placed
	/// off screen at 0.09 × 8.45 = 0.7605 of the screen height (about 1460 px on a 1920 px screen)
	/// before sliding in.
	/// </summary>
	public void SetAdFreeKeyBtnIn(float duration)
	{
		if (!GameManager.Instance.SaveData.SaveData_Purchased_AD_Remove) {
			obj_Btn_Remove_AD.SetActive (true);
			GameObjectXAxisMove (obj_Btn_Remove_AD, f_Btn_Left_In_Pos, duration);
			obj_Btn_Free_Key.SetActive (true);
			GameObjectXAxisMove (obj_Btn_Free_Key, f_Btn_Left_In_Pos, duration);
		}
		else {

			obj_Btn_Remove_AD.SetActive (false);
			obj_Btn_Free_Key.SetActive (true);

			obj_Btn_Free_Key.transform.position = new Vector2 (f_Btn_Left_Out_Pos, Screen.height * 0.09f * 8.45f);
			GameObjectXAxisMove (obj_Btn_Free_Key, f_Btn_Left_In_Pos, duration);
		}


	}

	/// <summary>
	/// Both buttons get zero-length tweens toward the left-out X before they are deactivated, so
	/// SetAdFreeKeyBtnIn later slides them in from off screen.
	/// </summary>
	public void SetAdFreeKeyBtnOut()
	{
		GameObjectXAxisMove (obj_Btn_Free_Key, f_Btn_Left_Out_Pos, 0);
		GameObjectXAxisMove (obj_Btn_Remove_AD, f_Btn_Left_Out_Pos, 0);

		obj_Btn_Free_Key.SetActive (false);
		obj_Btn_Remove_AD.SetActive (false);
	}

	/// <summary>
	/// Slides out only the five main buttons; Back is not moved here.
	/// </summary>
	void IntroBtnsMoveOut()		//메인 버튼들 Out
	{
		GameObjectYAxisMove (obj_Btn_Play, f_Btn_Bottom_Out_Pos, 0.5f);
		GameObjectYAxisMove (obj_Btn_LeaderBoard, f_Btn_Bottom_Out_Pos, 0.5f);
		GameObjectYAxisMove (obj_Btn_Achievement, f_Btn_Bottom_Out_Pos, 0.5f);	
		GameObjectYAxisMove (obj_Btn_Gacha_Main, f_Btn_Bottom_Out_Pos, 0.5f);	
		GameObjectYAxisMove (obj_Btn_Setting, f_Btn_Bottom_Out_Pos, 0.5f);
	}

	/// <summary>
	/// Play, Back and the four main buttons always share one active state.
	/// </summary>
	void SetIntroBtnsActive(bool state)				//버튼들 껏다 켰다.
	{
		obj_Btn_Play.SetActive (state);
		obj_Btn_Back.SetActive (state);

		obj_Btn_Achievement.SetActive (state);
		obj_Btn_Gacha_Main.SetActive (state);
		obj_Btn_Setting.SetActive (state);
		obj_Btn_LeaderBoard.SetActive (state);
	}

	void GameObjectActiveOrUnactive(GameObject obj, bool active)		//오브젝트 껏다 켰다.
	{
		obj.SetActive (active);
	}

	public void UnactiveIntroImg()			//메인 이미지, 버튼 숨기기 'Invoke' update, start에서 돌아가는 것들 못돌아가게 하기위해서
	{
		GameObjectActiveOrUnactive (obj_MainTitleImg, false);
		SetIntroBtnsActive (false);
		IntroBtnsMoveOut ();
	}
		
	#endregion

	#region GACHA_GAME

	/// <summary>
	/// Remembers the drawn type and raises Select, TryAgain and Back for the result screen, with
	/// audio switched through ToGameWait over 1 s. The purchase-key button replaces the normal one.
	/// </summary>
	public void GetGachaCharacterEnd(int type)			//가챠 뽑기 끝나면 할 함수
	{
		n_GachaType = type;

		GameObjectYAxisMove (obj_Btn_Select, f_Btn_Bottom_In_Pos, 0.5f);
		GameObjectYAxisMove (obj_Btn_TryAgain, f_Btn_Bottom_In_Pos, 0.5f);
		GameObjectYAxisMove (obj_Btn_Back, f_Btn_Bottom_In_Pos, 0.5f);
		g_AudioManagerScript.ToGameWait (1.0f);

		obj_Btn_PurchaseKey.SetActive (true);
		obj_Btn_Normal_PurchaseKey.SetActive (false);

	}

	/// <summary>
	/// Season draws store the type as both n_GachaType and n_ChooseMinionType and raise only
	/// Select. Audio goes to ToGamePlaying instead of ToGameWait.
	/// </summary>
	public void GetSeasonCharacterEnd(int type)			//가챠 뽑기 끝나면 할 함수
	{
		n_GachaType = type;
		n_ChooseMinionType = type;

		GameObjectYAxisMove (obj_Btn_Select, f_Btn_Bottom_In_Pos, 0.5f);

		g_AudioManagerScript.ToGamePlaying (1.0f);

		obj_Btn_PurchaseKey.SetActive (true);
		obj_Btn_Normal_PurchaseKey.SetActive (false);
	}

	/// <summary>
	/// The b_CanInputBtn check makes a repeated tap do nothing until StartGachaCharacter gives the
	/// flag back after its wait.
	/// </summary>
	public void MainActiveCharacterGacha()		//키 있으면 뽑기 / 없으면 유료 광고 디스플레이
	{
		if (b_CanInputBtn) {
			b_CanInputBtn = false;
			b_CanPopupCrossPromotion = false;
			StartCoroutine (StartGachaCharacter ());
		}

	}

	/// <summary>
	/// Hides the intro and side controls, parks the side buttons at the left-out position, and
	/// raises only Back over the blurred gacha background. The one-second wait lets the 0.5 s
	/// tweens finish before the state changes to gacha start, gacha minions are created and the
	/// camera zooms. Input is released only after that.
	/// </summary>
	IEnumerator StartGachaCharacter ()		//가챠 캐릭터 만들기
	{
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);

		GameObjectActiveOrUnactive (obj_Btn_PurchaseKey, false);
		GameObjectActiveOrUnactive (obj_Btn_Normal_PurchaseKey, false);
		GameObjectActiveOrUnactive (obj_Btn_Remove_AD, false);
		GameObjectActiveOrUnactive (obj_Btn_Free_Key, false);
		GameObjectActiveOrUnactive (obj_Btn_CrossPromotion, false);
		GameObjectXAxisMove (obj_Btn_Remove_AD, f_Btn_Left_Out_Pos, 0.0f);
		GameObjectXAxisMove (obj_Btn_Free_Key, f_Btn_Left_Out_Pos, 0.0f);
		GameObjectXAxisMove (obj_Btn_CrossPromotion, f_Btn_Left_Out_Pos, 0.0f);
		SetIntroBtnsActive (false);

		BlurAppear ();
		GameObjectActiveOrUnactive (obj_Btn_Gacha_Background, true);
		GameObjectActiveOrUnactive (obj_Btn_Back, true);

		GameObjectActiveOrUnactive (obj_Btn_Play, false);
		GameObjectActiveOrUnactive (obj_Btn_LeaderBoard, false);
		GameObjectActiveOrUnactive (obj_Btn_Gacha_Main, false);
		GameObjectActiveOrUnactive (obj_Btn_Setting, false);
		GameObjectActiveOrUnactive (obj_LogoUsImg, false);

		GameObjectYAxisMove (obj_Btn_Back, f_Btn_Bottom_In_Pos, 0.5f);

		yield return new WaitForSeconds(1);

		g_GameMangerScript.SetGameState (GAME_STATE_CHARACTER_GACHA_START);
		g_MinionManagerScript.CreateGachaMinions();
		g_CameraManagerScript.ChangeCameraOrthoSize (GAME_ORTHO_SIZE_GACHA, 2.0f);

		b_CanInputBtn = true;

	}


	/// <summary>
	/// Lowers TryAgain, Select and obj_Btn_Random_Get_Setting. After one second it does the same
	/// state change, minion creation, zoom and input release as StartGachaCharacter.
	/// </summary>
	IEnumerator SubStartGachaCharacter ()		//가챠 캐릭터 만들기
	{
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);

		GameObjectYAxisMove (obj_Btn_TryAgain, f_Btn_Bottom_Out_Pos, 0.5f);
		GameObjectYAxisMove (obj_Btn_Select, f_Btn_Bottom_Out_Pos, 0.5f);
		GameObjectYAxisMove (obj_Btn_Random_Get_Setting, f_Btn_Bottom_Out_Pos, 0.5f);

		yield return new WaitForSeconds(1);

		g_GameMangerScript.SetGameState (GAME_STATE_CHARACTER_GACHA_START);
		g_MinionManagerScript.CreateGachaMinions();
		g_CameraManagerScript.ChangeCameraOrthoSize (GAME_ORTHO_SIZE_GACHA, 2.0f);

		b_CanInputBtn = true;

	}

	/// <summary>
	/// Same pattern for season draws, but it lowers Select and SeasonSelect and sets
	/// GAME_STATE_SEASON_CHARACTER_GACHA instead.
	/// </summary>
	IEnumerator SubStartSeasonCharacter ()		//가챠 캐릭터 만들기
	{
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);

		GameObjectYAxisMove (obj_Btn_Select, f_Btn_Bottom_Out_Pos, 0.5f);
		GameObjectYAxisMove (obj_Btn_SeasonSelect, f_Btn_Bottom_Out_Pos, 0.5f);

		yield return new WaitForSeconds(1);

		g_GameMangerScript.SetGameState (GAME_STATE_SEASON_CHARACTER_GACHA);
		g_MinionManagerScript.CreateGachaMinions();
		g_CameraManagerScript.ChangeCameraOrthoSize (GAME_ORTHO_SIZE_GACHA, 2.0f);

		b_CanInputBtn = true;

	}




	#endregion

	#region MOVE_TO_SETTING

	/// <summary>
	/// Guarded by b_CanInputBtn like the gacha entry; cross promotion is disabled before leaving.
	/// </summary>
	public void MainMoveToSetting()
	{
		if (b_CanInputBtn) {
			b_CanInputBtn = false;
			b_CanPopupCrossPromotion = false;
			StartCoroutine (GameStart_Setting ());
		}
	}

	/// <summary>
	/// Clears the side and main buttons and raises Back. After one second it loads
	/// GAME_SETTING_SCENE, which replaces this scene.
	/// </summary>
	IEnumerator StartSetting ()		//세팅으로 가기
	{
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);

		SetAdFreeKeyBtnOut ();

		GameObjectActiveOrUnactive (obj_Btn_Play, false);
		GameObjectActiveOrUnactive (obj_Btn_LeaderBoard, false);
		GameObjectActiveOrUnactive (obj_Btn_Gacha_Main, false);
		GameObjectActiveOrUnactive (obj_Btn_Setting, false);
		GameObjectActiveOrUnactive (obj_LogoUsImg, false);
		GameObjectYAxisMove (obj_Btn_Back, f_Btn_Bottom_In_Pos, 0.5f);

		yield return new WaitForSeconds(1);
		SceneManager.LoadScene (GAME_SETTING_SCENE);

	}


	#endregion

	#region MOVE_TO_ADFREE

	/// <summary>
	/// This does not test b_CanInputBtn itself. IntroBtnClick case 1 takes the flag before calling
	/// it, and StartFreeAd gives it back.
	/// </summary>
	public void MainMoveToFreeAd()
	{
		b_CanPopupCrossPromotion = false;
		StartCoroutine (StartFreeAd());
	}

	/// <summary>
	/// Same teardown as the gacha entry, but it shows obj_FreeAd_UI, hides the ad-movie button, and
	/// brings the video-ad details to Y 0 with their own back button. After the one-second wait,
	/// the camera applies the free-ad position and colour through the minion manager, and input is
	/// released.
	/// </summary>
	IEnumerator StartFreeAd ()		//무료 광고 전단계
	{
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);

		GameObjectActiveOrUnactive (obj_Btn_PurchaseKey, false);
		GameObjectActiveOrUnactive (obj_Btn_Normal_PurchaseKey, false);
		GameObjectActiveOrUnactive (obj_Btn_Remove_AD, false);
		GameObjectActiveOrUnactive (obj_Btn_Free_Key, false);
		GameObjectActiveOrUnactive (obj_Btn_CrossPromotion, false);
		GameObjectXAxisMove (obj_Btn_Remove_AD, f_Btn_Left_Out_Pos, 0.0f);
		GameObjectXAxisMove (obj_Btn_Free_Key, f_Btn_Left_Out_Pos, 0.0f);
		GameObjectXAxisMove (obj_Btn_CrossPromotion, f_Btn_Left_Out_Pos, 0.0f);
		SetIntroBtnsActive (false);

		BlurAppear ();
		GameObjectActiveOrUnactive (obj_FreeAd_UI, true);

		GameObjectActiveOrUnactive (obj_Btn_Play, false);
		GameObjectActiveOrUnactive (obj_Btn_LeaderBoard, false);
		GameObjectActiveOrUnactive (obj_Btn_Gacha_Main, false);
		GameObjectActiveOrUnactive (obj_Btn_Setting, false);
		GameObjectActiveOrUnactive (obj_LogoUsImg, false);
		GameObjectActiveOrUnactive (obj_Btn_AdMovie, false);

		GameObjectYAxisMove (obj_Video_Ad_Detail, 0, 0.5f);
		GameObjectYAxisMove (obj_Ad_Btn_Back, f_Btn_Bottom_In_Pos, 0.5f);

		yield return new WaitForSeconds(1);

		g_CameraManagerScript.SetFreeAdPosColor(g_MinionManagerScript);
		b_CanInputBtn = true;
	}

	/// <summary>
	/// Allows three free videos per day. When the stored LastVideoDay differs from today's day of
	/// the month, the count is reset to 3; for example, stored 14 and today 15 gives 3 again. At 0
	/// the player gets the daily-limit alert and nothing else happens.
	/// </summary>
	public void PlayVideoAd()
	{
		if (PlayerPrefs.GetInt ("LastVideoDay", 0) != DateTime.Now.Day) {
			PlayerPrefs.SetInt ("VideoTimes", 3);
		}

		int videoTimes = PlayerPrefs.GetInt ("VideoTimes", 3);
		if (videoTimes <= 0) {
			AlertPopupPrograssON();
			AlertPopupSwitch (1, "已达今日最大免费次数！");
			return;
		}

		// Clears b_NowStateInGame and sets the skip pass before the video. OnApplicationPause then
		// consumes the pass instead of opening the home-pause panel when the ad takes focus.
		b_NowStateInGame = false;
		SetSkipPass (true);
		// A free view is spent only when a video is there to play.
		if (g_UnityAdManagerScript.ReadyUnityAdVideo ()) {
			PlayerPrefs.SetInt ("VideoTimes", videoTimes - 1);
			PlayerPrefs.SetInt ("LastVideoDay", DateTime.Now.Day);
			g_UnityAdManagerScript.PlayUnityAdVideo (1);
		} else {
			AlertPopupPrograssON();
			AlertPopupSwitch (1, text_Video_Not_Available);
		}

	}

	/// <summary>
	/// Needs a connection. The background music is stopped and the skip pass is set before Tapjoy's
	/// offerwall takes over the screen. b_NowStateInGame is cleared even when offline.
	/// </summary>
	public void StartOffwallAd()
	{
		b_NowStateInGame = false;
		if (GetInternetCheck ()) {
			SetSkipPass (true);
			StopBgmInGame ();
			g_TapjoyManagerScript.ShowOfferwall ();
		} else {
			AlertPopupPrograssON();
			AlertPopupSwitch (1, text_Internet_Disconnect);
		}
	}

	#endregion

	#region MOVE_TO_PURCHASEKEY

	public void MainMoveToPurchaseKey()
	{

	}

	/// <summary>
	/// Hides TryAgain, the main buttons and the logo, then waits one second with no further steps.
	/// </summary>
	IEnumerator StartPurchaseKey ()		//게임 시작, 초기화 
	{
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_BUTTON);

		GameObjectActiveOrUnactive (obj_Btn_TryAgain, false);
		GameObjectActiveOrUnactive (obj_Btn_Play, false);
		GameObjectActiveOrUnactive (obj_Btn_LeaderBoard, false);
		GameObjectActiveOrUnactive (obj_Btn_Gacha_Main, false);
		GameObjectActiveOrUnactive (obj_Btn_Setting, false);
		GameObjectActiveOrUnactive (obj_LogoUsImg, false);

		yield return new WaitForSeconds(1);

	}





	#endregion

	#region MOVE_TO_GAMEPLAY_SCENE

	//16.01.26 플레이 버튼이 아래로 사라지면서 멈추게 하거나 기본으로 복귀할수있게 만듬.
	public void SwapPlayBtnToGachaBtn(bool state)
	{
		// obj_Btn_Gacha_Sub is activated in both cases so it can tween either way. true swaps
		// Select down and the sub gacha button up over 0.3 s, and false reverses them.
		obj_Btn_Gacha_Sub.SetActive(true);
		if (state) {
			GameObjectYAxisMove (obj_Btn_Select, f_Btn_Bottom_Out_Pos, 0.3f);
			GameObjectYAxisMove (obj_Btn_Gacha_Sub, f_Btn_Bottom_In_Pos, 0.3f);
		}
		else {
			GameObjectYAxisMove (obj_Btn_Select, f_Btn_Bottom_In_Pos, 0.3f);
			GameObjectYAxisMove (obj_Btn_Gacha_Sub, f_Btn_Bottom_Out_Pos, 0.3f);
		}

	}

	/// <summary>
	/// true lowers the play button off screen over 0.3 s; false raises it back.
	/// </summary>
	public void PlayBtnMoveOut(bool moveOut)
	{
		if (moveOut) {
			GameObjectYAxisMove (obj_Btn_Play, f_Btn_Bottom_Out_Pos, 0.3f);
		}
		else {
			GameObjectYAxisMove (obj_Btn_Play, f_Btn_Bottom_In_Pos, 0.3f);
		}
	}

	/// <summary>
	/// All the work is done by the BackToIntroSequence coroutine.
	/// </summary>
	public void Restart()	//팝업창에서 다시하기 버튼 누르면 팝업창 나타났다 사라짐. 클리어 상태면 바로 넘어감
	{		
		StartCoroutine (BackToIntroSequence ());
	}

	#endregion

	#region BOOST_TIME

	/// <summary>
	/// Left and cool times start equal, so the cooldown bar begins full at a ratio of 1.
	/// </summary>
	public void LeftBoostTimeStart()
	{
		b_IsBoosting = true;		//부스팅 상태
		f_LeftBoostTime = GameManager.Instance.F_MinionBoostTime;	//부스팅 그로기 쿨타임 받아온다
		f_CoolBoostTime = GameManager.Instance.F_MinionBoostTime;	
	}

	/// <summary>
	/// Runs only while n_BoostCount is 0 and time is left. When the time drops below 0, it is
	/// clamped to 0, head minion speed is reset and n_BoostCount becomes 1. That stops further
	/// countdown until ResetBoostTime sets the count back to 0. Bar fill is left / cool, so 1.5 s
	/// left of 3 s gives 0.5.
	/// </summary>
	void BoostTimeCountDown()		//부스팅 카운트 다운
	{
		if (n_BoostCount == 0 && f_LeftBoostTime > 0) {			//부스팅 카운트가 0이고 그로체 상태에 들어가면
			f_LeftBoostTime -= Time.deltaTime;

			if (f_LeftBoostTime < 0) {			//0일때 원상복구 해준다.
				f_LeftBoostTime = 0;
				b_IsBoosting = false;
				n_BoostCount = 1;
				g_MinionManagerScript.HeadMinionSpeedDefault ();
			}

			float tempRatio = f_LeftBoostTime / f_CoolBoostTime;	//타임바 표시 , 15초 , 쿨타임 3초 , 15 / 3 = 5 면 5 / 5 무조건 1씩 줄어들게 만든다
			if (Img_CoolBoost) {
				Img_CoolBoost.fillAmount = tempRatio;
			}
		}


	}

	/// <summary>
	/// Whatever amount is passed, the shot count is reset to 10, which the gauge arithmetic treats
	/// as full.
	/// </summary>
	public void SetSwatBoostGage(float amount)		//SWAT 캐릭터 부스팅 게이지 계산
	{
		f_SwatBoostGage = amount;
		n_SwatShotgunShotCount = 10;//스와트 총 조준 데드라인과 일치 시키기.
	}
		
	/// <summary>
	/// The count is capped at 10 and the gauge is count × 0.1, so 7 shots gives 0.7, and 12 is
	/// clipped to 10 for 1.0.
	/// </summary>
	public void IncreaseSwatBoostGage (int amount)
	{
		n_SwatShotgunShotCount += amount;

		if (n_SwatShotgunShotCount >= 10) {
			n_SwatShotgunShotCount = 10;
		}

		f_SwatBoostGage = n_SwatShotgunShotCount * 0.1f;	

		if (Img_CoolBoost) {
			Img_CoolBoost.fillAmount = f_SwatBoostGage;
		}
	}

	/// <summary>
	/// Each successful call spends 2 from the count and returns true. From 10, the gauge goes 0.8,
	/// 0.6, 0.4, 0.2 and 0.0. The sixth call sees 0, clears the gauge and returns false.
	/// </summary>
	public bool SWATBoostGage()
	{
		if (n_SwatShotgunShotCount > 0) {
			n_SwatShotgunShotCount -= 2;

			f_SwatBoostGage = n_SwatShotgunShotCount * 0.1f;	

			if (Img_CoolBoost) {
				Img_CoolBoost.fillAmount = f_SwatBoostGage;
			}
		}
		else {
			n_SwatShotgunShotCount = 0;
			f_SwatBoostGage = 0;	
			if (Img_CoolBoost) {
				Img_CoolBoost.fillAmount = f_SwatBoostGage;
			}
			return false;
		}
		return true;
	}


	/// <summary>
	/// Restores the boost to its starting state: default head minion speed, full cooldown time and
	/// bar, n_BoostCount 0 so BoostTimeCountDown can run again, and a full SWAT gauge.
	/// </summary>
	public void ResetBoostTime()
	{
		g_MinionManagerScript.HeadMinionSpeedDefault ();

		f_LeftBoostTime = f_CoolBoostTime;						//상태 복귀
		b_IsBoosting = false;
		n_BoostCount = 0;

		if (Img_CoolBoost) {
			Img_CoolBoost.fillAmount = 1.0f;
		}

		SetSwatBoostGage(1.0f);

	}

	/// <summary>
	/// Returns 0 while the boost cooldown may still run and 1 once it has expired.
	/// </summary>
	public int GetCountBoostCoolTime()		//GameMminons에 알려주는 함수
	{
		return n_BoostCount;
	}

	#endregion

	#region TIME_COUNT

	/// <summary>
	/// Makes the current limit the full-bar reference, so the bar starts at 1.0. It clears the
	/// zero, pause and alert flags so TimeCountDown runs and can alert again. It also records
	/// Time.time in f_CurTime, marks the UI tutorial done and repositions the key markers.
	/// </summary>
	public void SetTime()		//게임 시작 & 이전 터치로 넘어가지 못했을 때 함수. 현재 시간 가져오고 설정한 시간 키까지 가져와 타이머를 복구시켜준다.
	{
		g_MinionManagerScript.SetKeyInputState (true);
		f_CurTime = Time.time;
		f_PlayTermTime = f_StageLimitTime;
		UiTutorialDone ();

		b_TimeCount = true;
		b_TimeZero = false;
		b_TimePause = false;
		b_TimeAlertAlready = false;

		if (Img_TimeBar) {
			Img_TimeBar.fillAmount = 1.0f;
		}

		SetKeyCountPanel ();
	}

	/// <summary>
	/// Each marker is first put back at the start x, so the offset is not added twice on later
	/// calls. It is then moved by its percentage of the track length. With start x -200, end x 200
	/// and a percentage of 0.25, the 400-unit track puts the marker at -100.
	/// </summary>
	public void SetKeyCountPanel()		//열쇠표시 UI 설정
	{
		//2015.11.17
		Vector2 t_start = obj_TimeKeyCheck_Start_Pos.transform.localPosition;		//UI 표시. 시작 끝 설정
		float term;
		term = Math.Abs (obj_TimeKeyCheck_Start_Pos.transform.localPosition.x - obj_TimeKeyCheck_End_Pos.transform.localPosition.x);

		obj_TimeKeyCheck_01.transform.localPosition = new Vector2 (t_start.x, obj_TimeKeyCheck_01.transform.localPosition.y);
		obj_TimeKeyCheck_02.transform.localPosition = new Vector2 (t_start.x, obj_TimeKeyCheck_02.transform.localPosition.y);
		obj_TimeKeyCheck_03.transform.localPosition = new Vector2 (t_start.x, obj_TimeKeyCheck_03.transform.localPosition.y);

		obj_TimeKeyCheck_01.transform.DOLocalMoveX(obj_TimeKeyCheck_01.transform.localPosition.x + (term * f_TimeCheck_Percent_01), 0.0f);
		obj_TimeKeyCheck_02.transform.DOLocalMoveX(obj_TimeKeyCheck_02.transform.localPosition.x + (term * f_TimeCheck_Percent_02), 0.0f);
		obj_TimeKeyCheck_03.transform.DOLocalMoveX(obj_TimeKeyCheck_03.transform.localPosition.x + (term * f_TimeCheck_Percent_03), 0.0f);
	}

	public void UiTutorialDone()
	{
		g_MinionManagerScript.SetTutorialDone ();
		b_IsUITutorialDone = true;
	}

	public void SetStageTime(float time)
	{
		f_StageLimitTime = time;
	}

	public void IncreaseTime(float time)		//키 얻으면 시간 늘림
	{
		f_StageLimitTime += time;
		f_PlayTermTime += time;
	}

	/// <summary>
	/// Does nothing while b_TimeZero or b_TimePause is set. The 5-second alert fires at most once
	/// per run, because b_TimeAlertAlready stays set until the timer hits zero or SetTime clears
	/// it. At zero the head minion is killed once, since b_TimeZero blocks further passes.
	/// </summary>
	void TimeCountDown()		//타임 카운트
	{
		if (!b_TimeZero && !b_TimePause) {			//상태창
			f_StageLimitTime -= Time.deltaTime;		

			if (f_StageLimitTime <= 5 && !b_TimeAlertAudioPlay && !b_TimeAlertAlready) {
				obj_TimeBar.transform.DOPunchScale (new UnityEngine.Vector3 (0.2f, 0.2f, 0.2f), 1.0f, 5, 0.1f);
				g_FadingScript.SetRedFadeState (true);
				g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_TIME_COUNTDOWN);
				b_TimeAlertAudioPlay = true;
				b_TimeAlertAlready = true;
			}

			if (f_StageLimitTime <= 0) {			//0초가 되면 실패로 들어간다.
				g_MinionManagerScript.HeadMinionDie (MinionState.DIE_ON);
				b_TimeZero = true;
				b_TimeAlertAudioPlay = false;
				b_TimeAlertAlready = false;
			}
			// IncreaseTime raises the time left and f_PlayTermTime, the full-bar reference, alike.
			// With 20 s left of 30 the bar is 0.67; after IncreaseTime(10) it is 30 / 40 = 0.75.
			f_Ratio = f_StageLimitTime / f_PlayTermTime;

			if (Img_TimeBar) {
				Img_TimeBar.fillAmount = f_Ratio;
			}
		}
	}

	/// <summary>
	/// The minute forms split whole minutes and seconds. For example, 125.37 with "#0:00.0" gives
	/// floor(2.09) = 2, 125 % 60 = 5 and floor(1253.7 % 10) = 3, so "2:05.3". The "00.0"-style
	/// forms keep only seconds modulo 60 and join the fraction with a colon, so 65.5 with "00.0"
	/// gives "05:5". Any other format string returns "error".
	/// </summary>
	public string FloatToTime(float toConvert, string format)					//시간 관련 함수
	{
		switch (format)
		{
		case "00.0":
			return string.Format("{0:00}:{1:0}",Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*10)%10));
		case "#0.0":
			return string.Format("{0:#0}:{1:0}",Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*10)%10));
		case "00.00":
			return string.Format("{0:00}:{1:00}",Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*100)%100));
		case "00.000":
			return string.Format("{0:00}:{1:000}",Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*1000)%1000));
		case "#00.000":
			return string.Format("{0:#00}:{1:000}",Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*1000)%1000));
		case "#0:00":
			return string.Format("{0:#0}:{1:00}",Mathf.Floor(toConvert/60),Mathf.Floor(toConvert)%60);
		case "#00:00":
			return string.Format("{0:#00}:{1:00}",Mathf.Floor(toConvert/60),Mathf.Floor(toConvert)%60);
		case "0:00.0":
			return string.Format("{0:0}:{1:00}.{2:0}",Mathf.Floor(toConvert/60),Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*10)%10));
		case "#0:00.0":
			return string.Format("{0:#0}:{1:00}.{2:0}",Mathf.Floor(toConvert/60),Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*10)%10));
		case "0:00.00":
			return string.Format("{0:0}:{1:00}.{2:00}",Mathf.Floor(toConvert/60),Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*100)%100));
		case "#0:00.00":
			return string.Format("{0:#0}:{1:00}.{2:00}",Mathf.Floor(toConvert/60),Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*100)%100));
		case "0:00.000":
			return string.Format("{0:0}:{1:00}.{2:000}",Mathf.Floor(toConvert/60),Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*1000)%1000));
		case "#0:00.000":
			return string.Format("{0:#0}:{1:00}.{2:000}",Mathf.Floor(toConvert/60),Mathf.Floor(toConvert)%60,Mathf.Floor((toConvert*1000)%1000));
		default :
			return "error";
		}
	}
		
	#endregion

	#region IMG_FUNC

	/// <summary>
	/// Integer arithmetic multiplies before dividing, so precision is kept until the final
	/// truncation. Height 300 for a 640×480 original gives 300 × 640 / 480 = 400. A zero original
	/// height throws DivideByZeroException.
	/// </summary>
	public int imageWidth(int height, int originalWidth, int originalHeight) 
	{
		return height * originalWidth / originalHeight;
	}
	/// <summary>
	/// Same rule the other way round: width 400 for a 640×480 original gives 400 × 480 / 640 = 300.
	/// </summary>
	public int imageHeight(int width, int originalWidth, int originalHeight) 
	{
		return width * originalHeight / originalWidth;
	}

	#endregion

	/// <summary>
	/// Shows the key balance and the title image, with GameTitleMove(true) bringing the title in.
	/// </summary>
	public void SetInitStageData()			//시작 화면 뽑기 없앤다
	{
		t_PlayerKey.text = string.Empty + GameManager.Instance.N_keyCount;

		GameObjectActiveOrUnactive (obj_MainTitleImg, true);
		GameTitleMove (true);                                                                  

	}

	#region BEST_RANKING

	/// <summary>
	/// Serves both ranking requests, dispatched by id. A response with an error is ignored, but
	/// GetListForceDone runs after every callback, whatever the id or error.
	/// </summary>
	void OnHttpRequest(int id, WWW www)
	{
		if (id == http_id_rank_record)
		{
			if (www.error == null)
			{
				RankInfoMeWithResult(www.text);
			}
		}
		else if (id == http_id_rank_info)
		{
			if (www.error == null)
			{
				RankInfoResult(www.text);
			}
		}

		GetListForceDone ();
	}

	#endregion

	#region FOLLOW_US_CONTROL
	/// <summary>
	/// Sets the skip pass before opening the page, so leaving the app for the browser does not
	/// raise the home-pause panel.
	/// </summary>
	public void FollowUsBtn ()
	{
		if (GetInternetCheck ()) {
			SetSkipPass (true);	//통과한다.
			Application.OpenURL (followUs_url);
		} else {
			AlertPopupPrograssON();
			AlertPopupSwitch (1, text_Internet_Disconnect);
		}


	}
	#endregion

	#region TITLE_IMG_CONTROL

	/// <summary>
	/// Waits for the download, then sizes the banner from the screen: height is Screen.height /
	/// n_TitleBannerYAxisTerm, and width is 0.87 of that. The width-to-original ratio scales the
	/// stored height and the button's X scale; a 417-pixel width over an 834-pixel original gives
	/// 0.5, halving a 300-pixel original height to 150. Image and button are centred at half the
	/// screen width. If the TitleImg component is absent nothing happens, and with no texture the
	/// banner button is hidden.
	/// </summary>
	IEnumerator LoadImage(string Url)	//웹에서 배너 가져오기
	{
		String title_url = Url;	//url 따로 저장
		WWW www = new WWW (Url);		//Url에서 가져온 정보

		yield return www;		
		Texture2D downloadedTexture = www.texture;		


		TitleImg titleImg = obj_TitleImg.GetComponent<TitleImg> ();

		if (titleImg != null) {
			titleImg.TitleImgDestory();

			titleImg.texture = downloadedTexture;
			titleImg.width = GameDeclare.Instance.n_TitleBannerOriginalWidth;
			titleImg.height = GameDeclare.Instance.n_TitleBannerOriginalHeight;

			float temp_height = Screen.height / GameDeclare.Instance.n_TitleBannerYAxisTerm;
			float temp_Width = temp_height * 0.87f;
			titleImg.width = (int)temp_Width;
			image_ratio_for_button = (float)titleImg.width /  (float)GameDeclare.Instance.n_TitleBannerOriginalWidth;
			titleImg.height = (int)(GameDeclare.Instance.n_TitleBannerOriginalHeight * image_ratio_for_button);

			if (titleImg.texture != null) {
				titleImg.text = title_url;

				obj_Btn_TitleImg.transform.localScale = new UnityEngine.Vector3 (image_ratio_for_button , 1.0f, 1.0f);
				obj_Btn_TitleImg.transform.localPosition = new Vector2(Screen.width * 0.5f, obj_Btn_TitleImg.transform.localPosition.y);

				GameObjectActiveOrUnactive (obj_Btn_TitleImg, true);

				obj_TitleImg.transform.localPosition = new Vector2(Screen.width * 0.5f, obj_TitleImg.transform.localPosition.y);
				GameTitleMove (true);

			} else {
				GameObjectActiveOrUnactive (obj_Btn_TitleImg, false);
			}

		}

	}

	/// <summary>
	/// A code already in the saved list stops everything, so the store page opens once per code.
	/// Otherwise the code is saved before the URL opens. The skip pass keeps OnApplicationPause
	/// from showing the home-pause panel when the app loses focus.
	/// </summary>
	public void DownloadCrossPromotion()
	{

		bool canDownload = true;
		int storedCount = 0;

		// storedCount counts the non-null codes before a match, so a new code goes into the slot
		// right after them. This relies on stored codes filling the array from index 0 with no gaps.
		for (int i = 0; i < GameManager.Instance.SaveData.SaveData_CrossPromotion_Count.Length; i++) {
			if (GameManager.Instance.SaveData.SaveData_CrossPromotion_Count [i] != null) {
				if (GameManager.Instance.SaveData.SaveData_CrossPromotion_Count [i].Equals (code, StringComparison.Ordinal)) {
					canDownload = false;
					break;
				}
				storedCount++;
			}
		}

		if (canDownload) {
			GameManager.Instance.SaveData.SaveData_CrossPromotion_Count [storedCount] = string.Copy (code);
			GameManager.Instance.Save ();

			SetSkipPass (true);
			Application.OpenURL (cross_Download_url);

			CloseCrossPromotionUI ();
		}

	}

	/// <summary>
	/// Sets Time.timeScale back to 1 and restores the intro panels, key display and side buttons.
	/// It removes the blur and all minions, previews the player character, and returns to
	/// GAME_STATE_SELECT_STAGE_START with popups allowed again.
	/// </summary>
	public void CloseCrossPromotionUI()
	{
		Time.timeScale = 1.0f;
		obj_CrossPromotion_UI.SetActive(false);
		obj_Btn_PurchaseKey.SetActive (true);
		obj_Btn_Normal_PurchaseKey.SetActive (false);

		obj_Intro_Btns_UI.SetActive (true);
		obj_Intro_UI.SetActive (true);
		obj_Btn_Remove_AD.SetActive (true);
		obj_Btn_Free_Key.SetActive (true);
		obj_Intro_Key_Set.SetActive (true);

		BlurDisappear (1.0f, f_BlurSize);
		g_CameraManagerScript.SetUICameraActive (true);			
		g_MinionManagerScript.AllRemoveGameObjMinion ();
		g_MinionManagerScript.PreviewPlayerCharacter();
		b_OnPopupUI = false;
		b_CanPopupCrossPromotion = true;
		g_GameMangerScript.SetGameState(GAME_STATE_SELECT_STAGE_START);
	}

	public void CloseInternetConnectPopup()
	{
		b_InternetPopupOpen = false;
	}
	#endregion

	#region ESC_KEY_CONTROL  __ Pause: 일시정지 팝업 UI 켜기 __ onHome: 시간도 멈추기 __ onAndroidESC: 팝업창 닫기

	/// <summary>
	/// With active true it toggles. Any state other than pause becomes pause, with the pause panel,
	/// paused audio and blur; pause goes back to play. With active false it always resumes play.
	/// </summary>
	public void SetGamePause(bool active)		//게임 일시정지 함수
	{
		if (active) {	//메인에서 게임 일시 정지
			if( t_nGameState != GAME_STATE_PAUSE ){
				g_GameMangerScript.SetGameState (GAME_STATE_PAUSE);
				obj_Game_Pause_UI.SetActive (true);
				g_AudioManagerScript.ToPaused ();
				SetOnPauseBGMSoundEffectIcon ();
				g_CameraManagerScript.SetBlurEffect (true, f_BlurSize, n_BlurIterations);
			} else if( t_nGameState == GAME_STATE_PAUSE ){
				g_GameMangerScript.SetGameState (GAME_STATE_PLAY);
				obj_Game_Pause_UI.SetActive (false);
				g_AudioManagerScript.ToGamePlaying (1.0f);
				BlurDisappear (1.0f, f_BlurSize);
			}
		} else {	//팝업창에서 계속하기 누를때 게임 재개
			g_GameMangerScript.SetGameState (GAME_STATE_PLAY);
			obj_Game_Pause_UI.SetActive (false);
			g_AudioManagerScript.ToGamePlaying (1.0f);
			BlurDisappear (1.0f, f_BlurSize);
		}
	}

	/// <summary>
	/// Reacts only when leaving the app (pauseStatus true) from play, pause or intro wait. A
	/// pending skip pass is consumed instead of pausing, so a screen the game opened itself does
	/// not raise the panel. Otherwise the current state is saved in t_nPrevState and time is frozen
	/// with timeScale 0.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)		//홈버턴 누를때 일시정지
	{
		if (t_nGameState == GAME_STATE_PLAY || t_nGameState == GAME_STATE_PAUSE || t_nGameState == GAME_STATE_INTRO_WAIT) {
			if (pauseStatus) {
				if (b_SkipPause) {
					SetSkipPass (false);
				}
				else {
					t_nPrevState = t_nGameState;
					obj_Home_Pause_UI.SetActive (true);
					Time.timeScale = 0.0f;
					g_GameMangerScript.SetGameState (GAME_STATE_HOME_PAUSE);		//게임상태 HOME PAUSE로
				}
			}
		}


	}

	/// <summary>
	/// Only the false answer acts here: it restores time scale 1, hides the panel and restores the
	/// state saved by OnApplicationPause. true changes nothing in this method.
	/// </summary>
	public void PushHomeBtnAndroid(bool pushHomeBtn)	//승인버튼을 누르면 게임 재개// 아니오 누르면 게임 다시 활동
	{
		if (!pushHomeBtn) {
			Time.timeScale = 1.0f;
			obj_Home_Pause_UI.SetActive (false);			
			g_GameMangerScript.SetGameState (t_nPrevState);		
		}

	}

	public void SetGamePlay()		//게임 플레이로 돌리기 // HEAD_MINION_LOST 에서 상태 돌릴때!
	{
		g_GameMangerScript.SetGameState (GAME_STATE_PLAY);
	}

	#endregion

	#region VICTIM_COUNT

	/// <summary>
	/// GameReady calls this for each run, before DiscountVictim starts counting down.
	/// </summary>
	public void SetDefaultVictimCount()		//기본 g_ArrayManager에서 n_Victim_Count 가져옴 
	{
		n_VictimCount = GameManager.Instance.N_VictimCount;
	}

	/// <summary>
	/// With a target of 3, the third call opens the exit door. Every call at or below zero plays
	/// the door sound and calls ExitDoorOpen.
	/// </summary>
	public void DiscountVictim()			//victim 카운트 -- 후 0일때  g_ArrayManager.ExitDoorOpen(); 호출
	{
		n_VictimCount--;

		if (n_VictimCount <= 0) {
			g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_OPEN_DOOR);
			g_ArrayManagerScript.ExitDoorOpen ();
		}
	}

	#endregion

	#region Restore Purchases in Main

	/// <summary>
	/// Offline, only the alert is shown and no restore coroutine starts.
	/// </summary>
	public void RestorePurchases()
	{
		if (GetInternetCheck ()) {
			StartCoroutine (RestorePurchaseProcessing ());
		} else {
			AlertPopupPrograssON();
			AlertPopupSwitch (1, text_Internet_Disconnect);
		}
	}

	/// <summary>
	/// The coroutine ends at once, and results arrive later through the plugin delegate. On
	/// success, each restored product ID is mapped to the same internal names
	/// PurchaseCertificateProcessing uses, and its receipt is sent for a hold check. The integer
	/// price is divided by 1,000,000 (990000 becomes 0.99), and the string "HoldReceiptCheck" is
	/// the last argument. On failure the fail alert is shown and RestoreResult marks the progress
	/// popup done.
	/// </summary>
	IEnumerator RestorePurchaseProcessing()
	{
		AlertPopupSwitch(GAME_POPUP_TYPE_PROGRESS, text_Processing_Purchase);

		PlayRENREVIAUnity.RestorePurchases(delegate(Dictionary<string,object> dic){	//서버 발급			
			if( dic["status"].Equals(ResultType.SUCCESS) ){
				string[] purchaseItems =  dic["purchaseItems"] as string[];
				int[] prices =  dic["prices"] as int[];
				string[] originalJsons =  dic["originalJsons"] as string[];//Purchase original JSON text
				string[] signatures =  dic["signatures"] as string[];      //Purchase signature
				string[] currencies =  dic["currencies"] as string[];

				for (int i = 0; i < purchaseItems.Length; i++) {
					string convert_item = "item";
					switch (purchaseItems [i]) {
					case IAP_50_KEY:
						convert_item = "key_50_pack";
						break;
					case IAP_100_KEY:
						convert_item = "key_100_pack";
						break;
					case IAP_300_KEY:
						convert_item = "key_300_pack";
						break;
					case IAP_ALL_UNLOCK:
						convert_item = "unlock_all";
						break;
					case IAP_AD_NO:
						convert_item = "remove_ad_save";
						break;
					case IAP_MINION_UNLOCK:
						convert_item = "special_character";
						break;
					default:
						convert_item = "item";
						break;
					}

					PlayRENREVIA.PlayRENREVIAPluginBridge.GetInstance().HoldReceiptCheck (convert_item,
						originalJsons[i],
						signatures[i],
						currencies[i],
						(float)prices[i] / 1000000,
						"HoldReceiptCheck");
				}
			}
			else{				
				AlertPopupSwitch(1, text_Fail_Restore_Item);
				RestoreResult ();
			}		
		});

		yield break;
	}

	/// <summary>
	/// Marks the progress done as a success; ForceRestoreResultFail sets the same flag with success
	/// false.
	/// </summary>
	public void RestoreResult()
	{
		b_AlertPrograssDone = true;
		b_RestoreRequestSuccess = true;
	}

	void ForceRestoreResultFail()
	{
		b_AlertPrograssDone = true;
		b_RestoreRequestSuccess = false;
	}

	#endregion
		

	#region BUYING_CONTROL

	/// <summary>
	/// Updates the in-memory count, the label and the save data together and saves at once, so the
	/// shown and stored balances stay equal.
	/// </summary>
	public void PlusPlayerKey(int keyCount) 
	{
		g_AudioManagerScript.Audio_Play_Effect (AUDIO_EFFECT_GET_COIN);
		GameManager.Instance.N_keyCount += keyCount;
		t_PlayerKey.text = string.Empty + GameManager.Instance.N_keyCount;
		GameManager.Instance.SaveData.SaveData_Key_Count = GameManager.Instance.N_keyCount;
		GameManager.Instance.Save ();
	}

	/// <summary>
	/// Takes b_CanInputBtn for the whole purchase; it is given back here only when offline. The
	/// skip pass covers the store's own screen taking focus.
	/// </summary>
	public void PurchaseItem (int itemNum)
	{
		if (b_CanInputBtn) {
			b_CanInputBtn = false;

			if (GetInternetCheck ()) {
				SetSkipPass (true);
				StartCoroutine (PurchaseCertificateProcessing (itemNum));
			} else {
				AlertPopupPrograssON();
				AlertPopupSwitch (1, text_Internet_Disconnect);
				b_CanInputBtn = true;
			}
		}
	}

	/// <summary>
	/// The item number becomes the stored purchase_item_num, read later by HoldReceiptCheck. It
	/// also becomes a name used to look up the product ID in PRODUCT_ID_DICTIONARY. The two-second
	/// wait only delays the coroutine's end; the result comes through the callbacks.
	/// </summary>
	IEnumerator PurchaseCertificateProcessing(int itemNum)		//아이템 구매 과정 실행
	{
		AlertPopupSwitch(GAME_POPUP_TYPE_PROGRESS, text_Processing_Purchase);

		string item = "item";
		switch (itemNum) {
		case PURCHASE_50_KEY:
			item = "key_50_pack";
			break;
		case PURCHASE_100_KEY:
			item = "key_100_pack";
			break;
		case PURCHASE_300_KEY:
			item = "key_300_pack";
			break;
		case PURCHASE_ALL_UNLOCK:
			item = "unlock_all";
			break;
		case PURCHASE_REMOVE_AD:
			item = "remove_ad_save";
			break;
		case PURCHASE_MINION_UNLOCK:
			item = "special_character";
			break;
		default:
			item = "item";
			break;
		}	
		purchase_item_num = itemNum;	//구매 계산에 사용할 전역변수에 아이템 번호 설정
		PlayRENREVIAUnity.InAppPurchase ( item, PRODUCT_ID_DICTIONARY[item], MuNumQuestion(5), MuNumQuestion(6), "PurchaseReceiptCheck");
		yield return new WaitForSeconds (2);

	}

	void PurchaseReceiptCheck()
	{
		
	}

	/// <summary>
	/// Ends the progress popup as a failure and tells the player the purchase was cancelled.
	/// </summary>
	public void PurchaseCertificateFail()
	{
		b_AlertPrograssDone = true;
		b_PrucahseRequestSuccess = false;
		AlertPopupSwitch(1, text_Cancel_Purchase);
	}

	/// <summary>
	/// Chooses the item name and USD price from purchase_item_num using the literal numbers 0 to 5;
	/// any other value leaves "none" and 0. The text is JSON whose Payload field is itself a JSON
	/// string, so it is parsed twice to reach json and signature. The verification callback sets
	/// the result flags and alert, and grants the reward only on success. A NullReferenceException
	/// while reading is logged, and no result flag is set.
	/// </summary>
	public void HoldReceiptCheck(string text)
	{	
		try{
			string convert_item = "none";
			double price = 0;
			switch (purchase_item_num) {
			case 0:
				convert_item= "key_50_pack";
				price = 0.99f;
				break;

			case 1:
				convert_item= "key_100_pack";
				price = 2.99f;
				break;

			case 2:
				convert_item= "key_300_pack";
				price = 7.99f;
				break;

			case 3:
				convert_item= "unlock_all";
				price = 19.99f;
				break;

			case 4:
				convert_item= "remove_ad_save";
				price = 1.99f;
				break;

			case 5:
				convert_item= "special_character";
				price = 0.99f;
				break;
			}	


			JSONNode jsonNode = JSON.Parse(text);
			JSONNode jsonParseData = JSON.Parse( jsonNode["Payload"].Value );

			_playRENREVIA.ReceiptVerification (convert_item,
				jsonParseData["json"].Value,
				jsonParseData["signature"].Value,
				"USD",
				price,
				new PlayRENREVIADelegate((Dictionary<string, object> dic) => {
					if( dic["status"].Equals(ResultType.SUCCESS) ){
						b_PrucahseRequestSuccess = true;
						b_AlertPrograssDone = true;
						AlertPopupSwitch(1, text_Success_Purchase_Item);
						PurchaseReward ();
					}
					else{
						b_PrucahseRequestSuccess = false;
						b_AlertPrograssDone = true;
						AlertPopupSwitch(1, text_Fail_Purchase_Item);
					}
				}));

		}catch( NullReferenceException e ){
			Debug.Log (e);
			Debug.Log ("Please check your device");
		}

	}

	/// <summary>
	/// Refuses without any change when the balance is short; for example, 5 keys against a cost of
	/// 7 returns false. Otherwise it deducts, updates the label and saves, then returns true.
	/// </summary>
	public bool MinusPlayerKey(int keyCount) 
	{
		if (keyCount <= GameManager.Instance.N_keyCount) {
			GameManager.Instance.N_keyCount -= keyCount;
			t_PlayerKey.text = string.Empty + GameManager.Instance.N_keyCount;
			GameManager.Instance.SaveData.SaveData_Key_Count = GameManager.Instance.N_keyCount;
			GameManager.Instance.Save ();

			return true;
		}
		return false;
	}		
	#endregion

	/// <summary>
	/// Uses the same blur size and iteration count as the pause screen.
	/// </summary>
	void BlurAppear(){
		g_CameraManagerScript.SetBlurEffect (true, f_BlurSize, n_BlurIterations);
	}

	/// <summary>
	/// The two extra values the publisher's purchase call takes are not in this code.
	/// </summary>
	string MuNumQuestion(int n){
		return string.Empty;
	}

}
