/*
 * Runs the coroutines that move play between the floor-select intro, a floor's stages and the
 * elevator ride to another floor. There are five transitions: a failure back to the intro, a fresh
 * floor start, two elevator trips to the next floor (one from the menu and one from the clear
 * screen), a step to the next stage within a floor, and the final clear. Most of them follow the
 * same order. They begin a fade and wait the duration it returns, clear particles, minions and
 * monsters, reset UI panels, set the game state, and rebuild the map through g_ArrayManagerScript.
 * They then fade out and, where a floor starts, show the READY/GO countdown before GameReady.
 * Floor, stage count, unlock and key progress live in GameManager.Instance and are written to its
 * SaveData before Save. The flags b_TimeCount, b_TimePause and b_CanInputBtn gate timing and input
 * across these steps.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public partial class UIManagerGameScene : _ConstData
{
	/// <summary>
	/// Fails the stage off.
	/// </summary>
	/// <returns>The stage off.</returns>
	private IEnumerator FailStageOff()
	{
		// Returns to the intro after a failure. The floor position and camera are reset before the
		// fade; effects, minions, monsters and UI are torn down after it. The intro buttons and
		// the selected floor's info come back, and b_CanInputBtn is set only just before the
		// closing fade out.
		g_StageManagerScript.SetFloorPosDefault();
		g_CameraManagerScript.ChangeCameraOrthoSize(4.5f, 1f);
		g_FadingScript.SetRedFadeState(false);

		// BeginFade returns the fade's duration, and yielding on it delays every teardown step
		// below until that fade has run.
		float f_time = g_FadingScript.BeginFade((int)FadeState.FadeIn);
		g_FadingScript.SetFadeState(true);
		yield return new WaitForSeconds(f_time);

		g_AudioManagerScript.ToGameWait(1f);

		BlurDisappear(1f, f_BlurSize);
		g_CameraManagerScript.SetMotionblurEffect(false);
		g_ParticleManagerScript.RemoveParticle_Total();

		#region UI_Collect&Active

		UnactiveIntroImg();

		// A zero-duration DOMoveY snaps the rank panel and clear button straight to their out Y
		// positions with no visible tween.
		obj_Rank_Panle.transform.DOMoveY(f_RankPanle_Out_Pos, .0f);
		obj_ClearBtn.transform.DOMoveY(f_Btn_Bottom_Out_Pos, .0f);

		SetUIManagerGameSceneDefault();
		obj_GamePlay_UI.SetActive(false);
		obj_Intro_UI.SetActive(true);
		// The intro shows obj_Btn_PurchaseKey and hides obj_Btn_Normal_PurchaseKey, while
		// NextFloorMenuGo sets the opposite pair.
		obj_Btn_PurchaseKey.SetActive(true);
		obj_Btn_Normal_PurchaseKey.SetActive(false);
		
		SetIntroBtnsActive(true);

		#endregion

		g_CameraManagerScript.CameraChangeToMain();

		// This path removes the minions but, unlike the others, spawns no new ones with
		// FirstNewAddMinions, since it ends on the intro rather than in play.
		g_MinionManagerScript.AllRemoveSnakeTailMinion();
		g_MinionManagerScript.TailMinionAllRemove();
		g_MinionManagerScript.AllRemoveGameObjMinion();
		g_MonsterArrayManagerScript.AllDestorySmallMonster();
		g_MonsterArrayManagerScript.RestartMonsterData();

		b_TimeCount = false;
		// The game state is set to GAME_STATE_SELECT_STAGE_START only after the field is emptied,
		// so nothing that reacts to the state sees leftover minions or monsters.
		g_GameMangerScript.SetGameState(GAME_STATE_SELECT_STAGE_START);

		g_StageManagerScript.BackPanelMoveInto(0f);
		g_StageManagerScript.CloseFloorClearSequence();
		// SetFloorInfo reads N_Selected_Floor, so the intro shows the floor that was just failed.
		g_StageManagerScript.SetFloorInfo(GameManager.Instance.N_Selected_Floor);

		SetAdFreeKeyBtnIn(0f);
		IntroBtnsMoveIn();

		yield return new WaitForSeconds(1f);

		g_MinionManagerScript.PreviewPlayerCharacter();
		g_MinionManagerScript.SetPlayerSight(false);

		yield return new WaitForSeconds(.1f);

		// Button input returns only after the preview character and sight are set, about 1.1
		// seconds after the intro UI was rebuilt.
		b_CanInputBtn = true;
		g_FadingScript.BeginFade((int)FadeState.FadeOut);

		yield return new WaitForSeconds(1f);
	}


	/// <summary>
	/// Starts the game: fade out, build the selected floor, fade in, show the READY / GO
	/// countdown, then start the floor timer.
	/// </summary>
	/// <returns>The game.</returns>
	private IEnumerator StartGame()
	{
		// Player keys are locked and the state is parked at GAME_STATE_BLANK before the fade. It
		// moves to GAME_STATE_INTRO_START only after the field is cleared and the new minions
		// exist.
		g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_BUTTON);
		g_MinionManagerScript.SetKeyInputState(false);
		SetGamePause(false);
		g_GameMangerScript.SetGameState(GAME_STATE_BLANK);
		g_ArrayManagerScript.ForceExitDoorClose();
		g_CameraManagerScript.ChangeCameraOrthoSize(4.5f, 1f);
		g_FadingScript.SetRedFadeState(false);

		float f_time = g_FadingScript.BeginFade((int)FadeState.FadeIn);
		g_FadingScript.SetFadeState(true);
		yield return new WaitForSeconds(f_time);

		g_StageManagerScript.UnactiveFloorSelectObject();
		// Blur is turned on while the floor is built and removed by BlurDisappear only after GO,
		// so the countdown plays over a blurred field.
		g_CameraManagerScript.SetBlurEffect(true, f_BlurSize, n_BlurIterations);
		g_CameraManagerScript.SetMotionblurEffect(false);
		g_ParticleManagerScript.RemoveParticle_Total();

		#region UI_Collect&Active

		UnactiveIntroImg();

		obj_Rank_Panle.transform.DOMoveY(f_RankPanle_Out_Pos, .0f);
		obj_ClearBtn.transform.DOMoveY(f_Btn_Bottom_Out_Pos, .0f);

		obj_Floor_Clear_Rank.SetActive(false);
		obj_Stage_Fail.transform.DOScaleY(0f, .0f);
		obj_Stage_Fail.SetActive(false);

		obj_Intro_UI.SetActive(false);
		obj_GamePlay_UI.SetActive(false);
		#endregion

		g_CameraManagerScript.CameraChangeToMain();

		g_MinionManagerScript.AllRemoveSnakeTailMinion();
		g_MinionManagerScript.TailMinionAllRemove();
		g_MinionManagerScript.AllRemoveGameObjMinion();
		// After every old minion is removed, FirstNewAddMinions(0, 1) and
		// HeadMinionSetDefaultState rebuild the starting minions. The same pair follows the same
		// removals in both elevator paths and in NextFloor.
		g_MinionManagerScript.FirstNewAddMinions(0, 1);
		g_MinionManagerScript.HeadMinionSetDefaultState();
		g_MonsterArrayManagerScript.AllDestorySmallMonster();
		g_MonsterArrayManagerScript.RestartMonsterData();

		yield return new WaitForSeconds(.1f);

		b_TimeCount = false;
		g_GameMangerScript.SetGameState(GAME_STATE_INTRO_START);
		g_ArrayManagerScript.AllClearMapTile();
		// A fresh start always begins at stage 0 of the selected floor, and the map load and red
		// dots read that reset count. For example, floor 3 loads SetMapLevelAndData(3, 0).
		GameManager.Instance.N_Floor_Stage_Count = 0;
		g_ArrayManagerScript.SetMapLevelAndData(GameManager.Instance.N_Selected_Floor, GameManager.Instance.N_Floor_Stage_Count);
		g_MinionManagerScript.SetPlayerSight(true);

		g_StageManagerScript.CloseFloorClearSequence();
		g_StageManagerScript.BackPanelMoveOut();
		SetStageRedDotActive(GameManager.Instance.N_Floor_Stage_Count);

		// Button input is re-enabled here, before the fade out and countdown, which is earlier
		// than in FailStageOff.
		b_CanInputBtn = true;
		yield return new WaitForSeconds(1f);

		g_FadingScript.BeginFade((int)FadeState.FadeOut);

		yield return new WaitForSeconds(1f);

		obj_Ready.SetActive(true);
		// string.Empty + 3 + "F" yields "3F", so the label is the floor number followed by F.
		t_Floor.text = string.Empty + GameManager.Instance.N_Selected_Floor + "F";
		t_Ready.text = "READY";

		// READY and GO each stay for one second, so about two seconds pass between the fade-out
		// wait and GameReady.
		yield return new WaitForSeconds(1f);

		t_Ready.text = "GO";

		yield return new WaitForSeconds(1f);

		obj_Ready.SetActive(false);

		BlurDisappear(1f, f_BlurSize);
		GameReady();
		// Only this path calls SetStageTime with F_FloorLimitTime before SetTime. The elevator
		// paths call SetTime alone and skip it on floor 1.
		SetStageTime(GameManager.Instance.F_FloorLimitTime);
		SetTime();
	}

	/// <summary>
	/// Nexts the floor menu go.
	/// </summary>
	/// <returns>The floor menu go.</returns>
	private IEnumerator NextFloorMenuGo()
	{
		// Takes the player to the next floor by elevator. It saves progress, tears down the old
		// floor behind a fade, plays the ride, bell, door and walk-out, then fades again to build
		// the floor for N_Selected_Floor and runs READY/GO.
		g_StageManagerScript.TurnOnElevatorLight(false);

		// 층 해금 세이브
		if (GameManager.Instance.N_UnLockedFloorNum == GameManager.Instance.N_Selected_Floor)
		{
			// Runs only when the selected floor is the highest unlocked one. It records that floor
			// as cleared, e.g. unlocked 4 and selected 4 sets cleared to 4. Stage save slots are
			// zero-based, so floor 4 overwrites the BestTime in GetStageSaveData(3) before Save.
			GameManager.Instance.N_ClearedFloorNum = GameManager.Instance.N_UnLockedFloorNum;
			GameManager.Instance.SaveData.SaveData_Clear_Floor = GameManager.Instance.N_ClearedFloorNum;
			
			StageSaveData data = GameManager.Instance.SaveData.GetStageSaveData(GameManager.Instance.N_Selected_Floor - 1);
			data.BestTime = 10001f;
			
			GameManager.Instance.Save();
		}
		g_StageManagerScript.SetFloorPosDefault();

		g_CameraManagerScript.ChangeCameraOrthoSize(4.5f, 1f);
		g_FadingScript.SetRedFadeState(false);

		BlurDisappear(1f, f_BlurSize);

		float f_time = g_FadingScript.BeginFade((int)FadeState.FadeIn);
		g_FadingScript.SetFadeState(true);
		yield return new WaitForSeconds(f_time);

		g_CameraManagerScript.SetMotionblurEffect(false);

		g_MonsterArrayManagerScript.AllDestorySmallMonster();
		g_MonsterArrayManagerScript.RestartMonsterData();
		g_ArrayManagerScript.AllClearMapTile();

		g_ParticleManagerScript.RemoveParticle_Total();

		obj_Stage_Fail.transform.DOScaleY(0f, .0f);
		obj_Stage_Fail.SetActive(false);
		obj_Btn_PurchaseKey.SetActive(false);
		obj_Btn_Normal_PurchaseKey.SetActive(true);

		UnactiveIntroImg();

		g_CameraManagerScript.CameraChangeToMain();

		g_MinionManagerScript.AllRemoveSnakeTailMinion();
		g_MinionManagerScript.TailMinionAllRemove();
		g_MinionManagerScript.AllRemoveGameObjMinion();
		// The old floor's minions are removed and the player is placed in the elevator with sight
		// off, ready for the ride animation.
		g_MinionManagerScript.ElevatorPlayerCharacter();
		g_MinionManagerScript.SetPlayerSight(false);

		yield return new WaitForSeconds(1.5f);

		g_FadingScript.BeginFade((int)FadeState.FadeOut);
		g_StageManagerScript.MoveInElevator();

		// 상위 층 해금 세이브
		if (GameManager.Instance.N_UnLockedFloorNum < GameManager.Instance.N_Selected_Floor + 1)
		{
			// The next floor is unlocked only if it is not already. For example, selected 4 with
			// unlocked 4 gives 4 < 5, so unlocked becomes 5 and is saved with the key count. With
			// unlocked 6, the else branch only runs the move. Both branches wait two seconds in
			// total, so the bell below comes at the same time either way.
			GameManager.Instance.N_UnLockedFloorNum = GameManager.Instance.N_Selected_Floor + 1;
			GameManager.Instance.SaveData.SaveData_Unlocked_Floor = GameManager.Instance.N_UnLockedFloorNum;
			GameManager.Instance.SaveData.SaveData_Key_Count = GameManager.Instance.N_keyCount;
			GameManager.Instance.Save();

			g_StageManagerScript.TopFloorChainLockAppear();
			g_StageManagerScript.NextFloorMoveSequence();
			yield return new WaitForSeconds(1f);
			g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_OPEN_CHAIN_LOCKER);
			g_StageManagerScript.SetChaindUnlockAppear();
			yield return new WaitForSeconds(1f);
		}
		else
		{
			g_StageManagerScript.NextFloorMoveSequence();
			yield return new WaitForSeconds(2f);
		}

		g_CameraManagerScript.ChangeCameraOrthoSize(3.5f, 4f);
		g_StageManagerScript.TurnOnElevatorLight(true);
		g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_ELEVATOR_BELL);
		yield return new WaitForSeconds(1.2f);

		g_StageManagerScript.OpenElevatorDoor();
		yield return new WaitForSeconds(1f);

		g_MinionManagerScript.ElevatorPlayerCharacterMoveSequence();
		yield return new WaitForSeconds(1.5f);

		// A second fade covers the switch from the elevator scene to the new floor, and f_time is
		// reused to hold its duration.
		f_time = g_FadingScript.BeginFade((int)FadeState.FadeIn);
		g_FadingScript.SetFadeState(true);
		g_StageManagerScript.TurnOnElevatorLight(false);
		yield return new WaitForSeconds(f_time);

		g_ParticleManagerScript.RemoveParticle_Total();

		g_MinionManagerScript.AllRemoveSnakeTailMinion();
		g_MinionManagerScript.TailMinionAllRemove();
		g_MinionManagerScript.AllRemoveGameObjMinion();
		g_MinionManagerScript.FirstNewAddMinions(0, 1);
		g_MinionManagerScript.HeadMinionSetDefaultState();
		g_MonsterArrayManagerScript.AllDestorySmallMonster();
		g_MonsterArrayManagerScript.RestartMonsterData();

		yield return new WaitForSeconds(.1f);

		b_TimeCount = false;

		g_CameraManagerScript.CameraChangeToMain();
		// SetFloorStageData takes only the floor number, whereas StartGame and NextFloor use
		// SetMapLevelAndData with a stage count.
		g_ArrayManagerScript.SetFloorStageData(GameManager.Instance.N_Selected_Floor);
		g_MinionManagerScript.SetPlayerSight(true);

		g_GameMangerScript.SetGameState(GAME_STATE_INTRO_START);
		SetStageRedDotActive(GameManager.Instance.N_Floor_Stage_Count);

		g_StageManagerScript.SetFloorPosDefault();
		g_StageManagerScript.UnactiveFloorSelectObject();
		g_StageManagerScript.ElevatorInsideVisible(false);
		g_StageManagerScript.SetChaindUnlockDisappear();

		g_CameraManagerScript.SetBlurEffect(true, f_BlurSize, n_BlurIterations);

		obj_Intro_UI.SetActive(false);

		yield return new WaitForSeconds(1f);

		g_FadingScript.BeginFade((int)FadeState.FadeOut);

		yield return new WaitForSeconds(1f);

		obj_Ready.SetActive(true);
		t_Floor.text = string.Empty + GameManager.Instance.N_Selected_Floor + "F";
		t_Ready.text = "READY";

		yield return new WaitForSeconds(1f);

		t_Ready.text = "GO";

		yield return new WaitForSeconds(1f);

		obj_Ready.SetActive(false);
		BlurDisappear(1f, f_BlurSize);

		// Player key input is turned on only once the countdown text is hidden.
		g_MinionManagerScript.SetKeyInputState(true);

		GameReady();
		// On floor 1 SetTime is not called. On any other floor it is called without the
		// SetStageTime call that StartGame makes first.
		if (GameManager.Instance.N_Selected_Floor != 1)
		{
			SetTime();
		}
	}


	/// <summary>
	/// Nexts the floor clear menu go.
	/// </summary>
	/// <returns>The floor clear menu go.</returns>
	private IEnumerator NextFloorClearMenuGo()
	{
		// Runs the same elevator trip as NextFloorMenuGo but is entered from the clear screen. It
		// stops stage key input, hides the floor info panel and resets the stage count to 0 at
		// once. The ride starts with no opening fade, and there is no cleared-floor save.
		g_StageManagerScript.TurnOnElevatorLight(false);
		g_StageManagerScript.KeyInputAcceptState(false);
		g_StageManagerScript.UnactiveFloorInfoPanel();

		g_FadingScript.SetRedFadeState(false);

		GameManager.Instance.N_Floor_Stage_Count = 0;

		UnactiveIntroImg();

		obj_Rank_Panle.transform.DOMoveY(f_RankPanle_Out_Pos, .0f);
		obj_ClearBtn.transform.DOMoveY(f_Btn_Bottom_Out_Pos, .0f);

		obj_Floor_Clear_Rank.SetActive(false);
		obj_Stage_Fail.transform.DOScaleY(0f, .0f);
		obj_Stage_Fail.SetActive(false);

		obj_Intro_UI.SetActive(false);
		obj_GamePlay_UI.SetActive(false);

		// CloseFloorClearToNextSequence is used here where StartGame and FailStageOff call
		// CloseFloorClearSequence.
		g_StageManagerScript.CloseFloorClearToNextSequence();

		g_MinionManagerScript.AllRemoveGameObjMinion();
		g_MinionManagerScript.ElevatorPlayerCharacter();

		BlurDisappear(1f, f_BlurSize);

		g_CameraManagerScript.ChangeCameraOrthoSize(3.5f, 4f);
		g_CameraManagerScript.LookAtStageSelecterViewPoint();

		g_StageManagerScript.SetFloorPosDefault();
		g_StageManagerScript.MoveInElevator();

		// 상위 층 해금 세이브
		if (GameManager.Instance.N_UnLockedFloorNum < GameManager.Instance.N_Selected_Floor + 1)
		{
			// The unlock rule is the same as in NextFloorMenuGo. For example, selected 2 with
			// unlocked 2 raises unlocked to 3 and saves the key count; with unlocked 5 nothing is
			// saved.
			GameManager.Instance.N_UnLockedFloorNum = GameManager.Instance.N_Selected_Floor + 1;
			GameManager.Instance.SaveData.SaveData_Unlocked_Floor = GameManager.Instance.N_UnLockedFloorNum;
			GameManager.Instance.SaveData.SaveData_Key_Count = GameManager.Instance.N_keyCount;
			GameManager.Instance.Save();

			g_StageManagerScript.TopFloorChainLockAppear();
			g_StageManagerScript.NextFloorMoveSequence();
			yield return new WaitForSeconds(1f);
			g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_OPEN_CHAIN_LOCKER);
			g_StageManagerScript.SetChaindUnlockAppear();
			yield return new WaitForSeconds(1f);
		}
		else
		{
			g_StageManagerScript.NextFloorMoveSequence();
			yield return new WaitForSeconds(2f);
		}

		g_StageManagerScript.TurnOnElevatorLight(true);
		g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_ELEVATOR_BELL);
		yield return new WaitForSeconds(1.2f);

		g_StageManagerScript.OpenElevatorDoor();
		yield return new WaitForSeconds(1f);

		g_MinionManagerScript.ElevatorPlayerCharacterMoveSequence();
		yield return new WaitForSeconds(1.5f);

		float f_time = g_FadingScript.BeginFade((int)FadeState.FadeIn);
		g_FadingScript.SetFadeState(true);
		yield return new WaitForSeconds(f_time);

		// Blur goes on only after the fade has run and is removed by BlurDisappear after GO.
		g_CameraManagerScript.SetBlurEffect(true, f_BlurSize, n_BlurIterations);
		g_ParticleManagerScript.RemoveParticle_Total();

		g_MinionManagerScript.AllRemoveSnakeTailMinion();
		g_MinionManagerScript.TailMinionAllRemove();
		g_MinionManagerScript.AllRemoveGameObjMinion();
		g_MinionManagerScript.FirstNewAddMinions(0, 1);
		g_MinionManagerScript.HeadMinionSetDefaultState();
		g_MonsterArrayManagerScript.AllDestorySmallMonster();
		g_MonsterArrayManagerScript.RestartMonsterData();

		yield return new WaitForSeconds(.1f);

		b_TimeCount = false;

		g_CameraManagerScript.CameraChangeToMain();

		// The tiles are cleared here because no earlier step in this method does it, whereas
		// NextFloorMenuGo clears them before the ride.
		g_ArrayManagerScript.AllClearMapTile();
		g_ArrayManagerScript.SetFloorStageData(GameManager.Instance.N_Selected_Floor);

		g_MinionManagerScript.SetPlayerSight(true);

		g_GameMangerScript.SetGameState(GAME_STATE_INTRO_START);

		// With the count reset to 0 at the top, the red dots mark the first stage.
		SetStageRedDotActive(GameManager.Instance.N_Floor_Stage_Count);

		g_StageManagerScript.SetFloorPosDefault();
		g_StageManagerScript.UnactiveFloorSelectObject();
		g_StageManagerScript.ElevatorInsideVisible(false);
		g_StageManagerScript.SetChaindUnlockDisappear();

		yield return new WaitForSeconds(1f);

		g_FadingScript.BeginFade((int)FadeState.FadeOut);
		g_StageManagerScript.TurnOnElevatorLight(false);

		yield return new WaitForSeconds(1f);

		obj_Ready.SetActive(true);
		t_Floor.text = string.Empty + GameManager.Instance.N_Selected_Floor + "F";
		t_Ready.text = "READY";

		yield return new WaitForSeconds(1f);

		t_Ready.text = "GO";

		yield return new WaitForSeconds(1f);

		obj_Ready.SetActive(false);
		BlurDisappear(1f, f_BlurSize);

		g_MinionManagerScript.SetKeyInputState(true);
		// Unlike NextFloorMenuGo, this path also re-enables b_CanInputBtn at the end.
		b_CanInputBtn = true;

		GameReady();
		if (GameManager.Instance.N_Selected_Floor != 1)
		{
			SetTime();
		}
	}

	/// <summary>
	/// Nexts the floor.
	/// </summary>
	/// <returns>The floor.</returns>
	IEnumerator NextFloor()
	{
		// Advances to the next stage of the current floor. b_TimePause holds the timer through the
		// fade and rebuild and is released, together with clearing b_TimeZero, only after
		// GameReady. There is no READY/GO countdown here.
		g_FadingScript.SetRedFadeState(false);

		b_TimePause = true;

		g_MinionManagerScript.SetKeyInputState(false);
		
		float f_time = g_FadingScript.BeginFade((int)FadeState.FadeIn);
		g_FadingScript.SetFadeState(true);
		yield return new WaitForSeconds(f_time);

		g_ParticleManagerScript.RemoveParticle_Total();

		#region UI_Collect&Active

		UnactiveIntroImg();

		obj_Rank_Panle.transform.DOMoveY(f_RankPanle_Out_Pos, .0f);

		obj_Floor_Clear_Rank.SetActive(false);
		obj_Stage_Fail.transform.DOScaleY(0f, .0f);
		obj_Stage_Fail.SetActive(false);

		obj_GamePlay_UI.SetActive(false);

		#endregion

		g_MinionManagerScript.AllRemoveSnakeTailMinion();
		g_MinionManagerScript.TailMinionAllRemove();
		g_MinionManagerScript.AllRemoveGameObjMinion();
		g_MinionManagerScript.FirstNewAddMinions(0, 1);
		g_MinionManagerScript.HeadMinionSetDefaultState();
		g_MonsterArrayManagerScript.AllDestorySmallMonster();
		g_MonsterArrayManagerScript.RestartMonsterData();

		yield return new WaitForSeconds(.1f);
		
		// Unlike every other transition here, b_TimeCount is set true, because play continues on
		// the same floor.
		b_TimeCount = true;
		g_ArrayManagerScript.AllClearMapTile();
		// The count increments before the map load, so after stage 0 this calls
		// SetMapLevelAndData(floor, 1) and SetStageRedDotActive(1).
		GameManager.Instance.N_Floor_Stage_Count++;
		g_ArrayManagerScript.SetMapLevelAndData(GameManager.Instance.N_Selected_Floor, GameManager.Instance.N_Floor_Stage_Count);
		SetStageRedDotActive(GameManager.Instance.N_Floor_Stage_Count);

		yield return new WaitForSeconds(1f);

		// The fade out, key input and GameReady all happen in the same frame, with no wait between
		// them.
		g_FadingScript.BeginFade((int)FadeState.FadeOut);
		g_MinionManagerScript.SetKeyInputState(true);
		GameReady();
		
		b_TimeZero = false;
		b_TimePause = false;
	}


	/// <summary>
	/// Runs the final clear after waiting time seconds. It records any new best time and saves the
	/// unlock, key count and a game-end marker. It then clears the field and plays the last
	/// elevator sequence before a fade that ends on PreviewLastPlayerCharacter.
	/// </summary>
	private IEnumerator InGameResultClearWaitCoroutine(float time)
	{
		yield return new WaitForSeconds(time);


		// A clear time strictly below the stored best becomes the new best and plays the record
		// sound.
		if (f_FloorClearTime < GameManager.Instance.F_BestTime)
		{
			// For example, a clear time of 95.2 against a stored best of 120 becomes the new best,
			// while an equal time keeps the old one. The best is written to SaveData whether it
			// changed or not.
			GameManager.Instance.F_BestTime = f_FloorClearTime;
			g_AudioManagerScript.Audio_Play_Effect((int)SoundEvent.MainModeRecord);
		}

		GameManager.Instance.SaveData.SaveData_Best_Time = GameManager.Instance.F_BestTime;
		GameManager.Instance.Save();

		g_MinionManagerScript.AllRemovePlayerDarkEffect();
		g_MinionManagerScript.SetPlayerDarkEffect(true);
		g_MinionManagerScript.SetPlayerSight(false);

		g_StoresManagerScript.SendThirdCoin(1);

		#region UI_Collect&Active

		UnactiveIntroImg();

		obj_Rank_Panle.transform.DOMoveY(f_RankPanle_Out_Pos, .0f);

		obj_Intro_UI.SetActive(false);
		obj_Stage_Fail.transform.DOScaleY(0f, .0f);
		obj_Stage_Fail.SetActive(false);

		#endregion

		g_CameraManagerScript.CameraChangeToMain();

		g_StageManagerScript.BackPanelMoveInto(0f);

		// The unlocked floor is set to the selected floor plus one without comparing it to the
		// current value, e.g. selected 10 gives 11.
		GameManager.Instance.N_UnLockedFloorNum = GameManager.Instance.N_Selected_Floor;
		GameManager.Instance.N_UnLockedFloorNum++;
		GameManager.Instance.SaveData.SaveData_Unlocked_Floor = GameManager.Instance.N_UnLockedFloorNum;
		GameManager.Instance.SaveData.SaveData_Key_Count = GameManager.Instance.N_keyCount;

		// SaveData_GameEnd is written in the same Save call as the unlock and key count.
		GameManager.Instance.SaveData.SaveData_GameEnd = 1;

		GameManager.Instance.Save();
		
		#region 클리어 - 대사 관련

		g_MinionManagerScript.SetPlayerCharacter();
		
		#endregion

		g_MinionManagerScript.PreviewPlayerCharacter();

		#region UI_Collect&Active

		UnactiveIntroImg();

		obj_Rank_Panle.transform.DOMoveY(f_RankPanle_Out_Pos, .0f);
		obj_ClearBtn.transform.DOMoveY(f_Btn_Bottom_Out_Pos, .0f);

		obj_Floor_Clear_Rank.SetActive(false);
		obj_Stage_Fail.transform.DOScaleY(0f, .0f);
		obj_Stage_Fail.SetActive(false);

		obj_GamePlay_UI.SetActive(false);

		#endregion

		g_MinionManagerScript.AllRemoveSnakeTailMinion();
		g_MinionManagerScript.TailMinionAllRemove();
		g_MinionManagerScript.AllRemoveGameObjMinion();
		g_MonsterArrayManagerScript.AllDestorySmallMonster();
		g_MonsterArrayManagerScript.RestartMonsterData();

		// From here the field is empty and b_TimeCount is false; only the elevator staging
		// remains.
		b_TimeCount = false;

		yield return new WaitForSeconds(1f);

		g_AudioManagerScript.Play_BGM(71001);


		g_StageManagerScript.ObjectsFacingToElevator();

		// The last elevator and the facing move-in each get two seconds before the closing fade
		// starts.
		g_StageManagerScript.MoveInLastElevator();
		yield return new WaitForSeconds(2f);
		g_AudioManagerScript.Audio_Play_Effect(55134);
		g_StageManagerScript.ElevatorFacingMoveIn();
		yield return new WaitForSeconds(2f);

		g_FadingScript.SetRedFadeState(false);
		// The final fade in runs its full duration. Then PreviewLastPlayerCharacter swaps the
		// view, and the fade out starts straight away with no wait after it.
		float f_time = g_FadingScript.BeginFade((int)FadeState.FadeIn);
		g_FadingScript.SetFadeState(true);
		yield return new WaitForSeconds(f_time);
		g_MinionManagerScript.PreviewLastPlayerCharacter();
		g_FadingScript.BeginFade((int)FadeState.FadeOut);

	}

}
