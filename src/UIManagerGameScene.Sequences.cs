/*
 * Coroutines that switch the game scene between screens: ranking, stage select, character choose,
 * stage clear and the gacha character preview. Each one fades to dark with
 * g_FadingScript.BeginFade(1) and waits the returned time. While the screen is dark it sets the
 * game state and camera size, and snaps buttons, panels and the capsule machine into or out of
 * view. It then waits 0.1 seconds and fades back in with BeginFade(-1). Most of them also
 * re-enable b_CanInputBtn and clear b_TimeCount, and GetRankingList first waits on
 * b_GetRankListDone before any fade starts.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using MiniJSON;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

/// <summary>
/// GameScene UI조작을 담당하는 스크립트 입니다
/// </summary>
public partial class UIManagerGameScene : _ConstData
{
    #region GetRankList
    /// <summary>
    /// Opens the ranking screen once the top ranking list has been requested and b_GetRankListDone
    /// has turned true. A progress popup stays up until then, and a timed GetListForceDone call is
    /// scheduled as a fallback.
    /// </summary>
    IEnumerator GetRankingList()
    {
        this.g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_BUTTON);
        // Cleared before the request so that a true left over from an earlier fetch cannot end the
        // wait loop on its first frame.
        this.b_GetRankListDone = false;

        // 일반모드 랭크 가져오기
        this.GetTopRankingList();

        // Invoke is called by method name, so renaming GetListForceDone without updating this
        // string and the CancelInvoke below silently breaks the 5 second fallback.
        this.Invoke("GetListForceDone", 5.0f);
        this.AlertPopupPrograssON();

        // Polls once per frame through yield return null and refreshes the popup each time. The
        // loop only exits when b_GetRankListDone is true, so nothing below runs until the flag is
        // set.
        while(true)
        {
            this.AlertPopupProcessing();
            if(this.b_GetRankListDone)
            {
                // Cancels the pending fallback so it cannot fire after the popup has already been
                // closed and the screen has moved on.
                this.CancelInvoke("GetListForceDone");
                this.ForceCloseAlertPopup();
                break;
            }
            yield return null;
        }
        // BeginFade(1) returns the fade-out duration. Waiting exactly that long means every layout
        // change below happens while the screen is fully dark.
        float outScreenTime = this.g_FadingScript.BeginFade(1); // 화면을 점점 어두워지게
        this.g_FadingScript.SetFadeState(true);
        yield return new WaitForSeconds(outScreenTime);

        this.SetAdFreeKeyBtnOut();
        this.g_GameMangerScript.SetGameState(GAME_STATE_RANKING);
        // Zero duration, so the camera snaps to the close-up size 1.5 instead of the 5.5 used on
        // the stage-select screens.
        this.g_CameraManagerScript.ChangeCameraOrthoSize(1.5f, 0.0f);
        this.obj_Purchase_Key_UI.SetActive(false);
        SetIntroBtnsActive(true);
        this.obj_Btn_Back.SetActive(true);
        this.obj_Setting_UI.SetActive(false);
        this.TextNew(false, string.Empty, string.Empty);

        // Every bottom button is pushed to the out position except obj_Btn_Back, which becomes the
        // only way off the ranking screen.
        this.GameObjectYAxisMove(this.obj_Btn_TryAgain, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Select, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Play, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Back, this.f_Btn_Bottom_In_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Play, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_LeaderBoard, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Achievement, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Main, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Setting, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Sub, this.f_Btn_Bottom_Out_Pos, 0.0f);

        this.g_CapsuleManagerScript.SetVisibleBackGrayPanel(true);
        this.g_CapsuleManagerScript.SetVisbleCapsuleMachine(false);

        this.g_StageManagerScript.BackPanelMoveOut();
        this.obj_Floor_Clear_Rank.SetActive(true);

        this.ShowRanking(1);

        // DOTween with a duration of 0 places the rank panel at its in position straight away
        // instead of animating it.
        this.obj_Rank_Panle.transform.DOMoveY(this.f_RankPanle_In_Pos, 0.0f);
        this.b_TimeCount = false;

        // 화면을 점점 밝아지게
        yield return new WaitForSeconds(0.1f);
        // Input is re-enabled before the fade-in starts. The extra 1 second wait gives the fade
        // time to finish before the coroutine ends.
        this.b_CanInputBtn = true;
        this.g_FadingScript.BeginFade(-1);
        yield return new WaitForSeconds(1.0f);
        yield break;
    }
    #endregion

    #region CharacterChoose_StartAll
    /// <summary>
    /// Returns from character choose to stage select. It brings the intro buttons back in and hides
    /// the buttons that belong to character choose.
    /// </summary>
    IEnumerator CharacterChooseBackToSelectStageSequence()
    {
        ConsoleAppend("CharacterChooseBackToSelectStage ");
        this.g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_BUTTON);

        float outScreenTime = this.g_FadingScript.BeginFade(1); // 화면을 점점 어두워지게
        this.g_FadingScript.SetFadeState(true);
        yield return new WaitForSeconds(outScreenTime);

        this.g_GameMangerScript.SetGameState(GAME_STATE_SELECT_STAGE_START);
        this.g_CameraManagerScript.ChangeCameraOrthoSize(5.5f, 0.0f);
        // Existing minions are removed before the selector is reset and the player preview is
        // spawned, so the preview is not added next to leftovers.
        this.g_MinionManagerScript.AllRemoveGameObjMinion();
        this.g_MinionManagerScript.SetSelecterChatacterDefaultPos();
        this.g_MinionManagerScript.PreviewPlayerCharacter();
        this.g_MinionManagerScript.SetPlayerSight(false);

        SetIntroBtnsActive(true);

        // IntroBtnsMoveIn runs first, and the three moves below then push Select, Back and
        // Gacha_Sub out again.
        this.IntroBtnsMoveIn();
        this.g_StageManagerScript.BackPanelMoveInto(0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Select, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Back, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Sub, this.f_Btn_Bottom_Out_Pos, 0.0f);
        // 뉴 제거.
        this.TextNew(false, string.Empty, string.Empty);
        this.g_CapsuleManagerScript.SetVisibleBackGrayPanel(false);
        this.SetAdFreeKeyBtnIn(0.0f);
        this.obj_Preminum_Star.SetActive(false);

        yield return new WaitForSeconds(0.1f);
        this.b_CanInputBtn = true;
        this.g_FadingScript.BeginFade(-1); // 화면을 점점 밝아지게
        yield return new WaitForSeconds(1.0f);
        yield break;
    }
    #endregion

    #region CharacterChoose_ShowRanking
    /// <summary>
    /// Shows the stage clear screen behind a camera blur, with the clear button in and the present
    /// button out. It does not set b_CanInputBtn, so input stays however the caller left it.
    /// </summary>
    IEnumerator ClearGandolaSequence()
    {
        this.g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_BUTTON);

        float outScreenTime = this.g_FadingScript.BeginFade(1); // 화면을 점점 어두워지게
        this.g_FadingScript.SetFadeState(true);
        yield return new WaitForSeconds(outScreenTime);

        // 카메라를 BlurEffect으로 바꿔주기
        this.g_CameraManagerScript.SetBlurEffect(true, this.f_BlurSize, this.n_BlurIterations);

        this.g_MinionManagerScript.AllRemoveGameObjMinion();
        this.TextNew(false, string.Empty, string.Empty);
        this.g_GameMangerScript.SetGameState(GAME_STATE_STAGE_CLEAR);
        this.g_CameraManagerScript.ChangeCameraOrthoSize(5.5f, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Select, this.f_Btn_Bottom_Out_Pos, 0.0f);
        // 다시 보여줌
        this.obj_Floor_Clear_Rank.SetActive(true);

        // Both moves use duration 0, so the clear button appears and the present button disappears
        // within the same dark frame.
        this.obj_ClearBtn.transform.DOMoveY(this.f_Btn_Bottom_In_Pos, 0.0f);
        this.obj_Clear_Btn_Present.transform.DOMoveY(this.f_Btn_Bottom_Out_Pos, 0.0f);

        this.g_CapsuleManagerScript.SetVisbleBigCapsule(false);
        this.g_CapsuleManagerScript.SetVisibleBackGrayPanel(false);
        this.SetIntroBtnsActive(false);

        yield return new WaitForSeconds(0.1f);
        this.g_FadingScript.BeginFade(-1); // 화면을 점점 밝아지게
        yield return new WaitForSeconds(1.0f);
        yield break;
    }
    #endregion

    #region RestartStageOnGame
    /// <summary>
    /// Restarts from inside gameplay. It stops the timer, blocks key input and unpauses, then tears
    /// down gameplay objects and rebuilds the stage-select screen for the selected floor.
    /// </summary>
    IEnumerator StageRestartOnGame()
    {
        this.b_TimeCount = false;
        this.g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_BUTTON);
        this.g_MinionManagerScript.SetKeyInputState(false);
        this.SetGamePause(false);

        // A short 0.2 second delay after unpausing, before the red fade is turned off.
        yield return new WaitForSeconds(0.2f);
        this.g_FadingScript.SetRedFadeState(false);

        this.g_AudioManagerScript.ToGameWait(1.0f);

        // 이동한 레벨만큼 원위치 시키고 스크롤 시작.
        this.g_StageManagerScript.SetFloorPosDefault();
        // A 2 second zoom back to 5.5 that overlaps the fade-out below instead of waiting for it.
        this.g_CameraManagerScript.ChangeCameraOrthoSize(5.5f, 2.0f);

        // 시작시 하얀 화면 넘어가는 코드 다시 원복
        this.g_FadingScript.SetRedFadeState(false);
        float outScreenTime = this.g_FadingScript.BeginFade(1); // 화면을 점점 어두워지게
        this.g_FadingScript.SetFadeState(true);
        yield return new WaitForSeconds(outScreenTime);

        // 여기 인트로 파티클 삭제
        this.g_ParticleManagerScript.RemoveParticle_Total();

        this.UnactiveIntroImg();
        this.obj_Rank_Panle.transform.DOMoveY(this.f_RankPanle_Out_Pos, 0.0f);
        this.obj_ClearBtn.transform.DOMoveY(this.f_Btn_Bottom_Out_Pos, 0.0f);
        // Resets the UI to its defaults first. The explicit SetActive calls that follow then
        // decide which of these objects are shown.
        this.SetUIManagerGameSceneDefault();
        this.obj_GamePlay_UI.SetActive(false);
        this.obj_Intro_UI.SetActive(true);
        this.obj_Btn_PurchaseKey.SetActive(true);
        this.obj_Btn_Normal_PurchaseKey.SetActive(false);
        SetIntroBtnsActive(true);
        this.g_CameraManagerScript.CameraChangeToMain();
        // The snake tail minions, the tail minions and the game-object minions are all removed
        // before PreviewPlayerCharacter spawns the preview.
        this.g_MinionManagerScript.AllRemoveSnakeTailMinion();
        this.g_MinionManagerScript.TailMinionAllRemove();
        this.g_MinionManagerScript.AllRemoveGameObjMinion();

        this.g_MinionManagerScript.PreviewPlayerCharacter();
        this.g_MinionManagerScript.SetPlayerSight(false);
        // Small monsters are destroyed and monster data is reset so that the next run starts
        // clean.
        this.g_MonsterArrayManagerScript.AllDestorySmallMonster();
        this.g_MonsterArrayManagerScript.RestartMonsterData();

        this.b_TimeCount = false;
        this.g_GameMangerScript.SetGameState(GAME_STATE_SELECT_STAGE_START);
        this.g_StageManagerScript.CloseFloorClearSequence();
        // The floor is read from the GameManager singleton, so the restart rebuilds whichever
        // floor is currently selected there.
        this.g_StageManagerScript.SetFloorInfo(GameManager.Instance.N_Selected_Floor);
        this.g_StageManagerScript.BackPanelMoveInto(0.0f);
        this.SetAdFreeKeyBtnIn(0.0f);
        this.IntroBtnsMoveIn();

        // Waits 1 second before fading in. Unlike the other sequences, it neither sets
        // b_CanInputBtn nor waits after the fade.
        yield return new WaitForSeconds(1.0f);
        this.g_FadingScript.BeginFade(-1); // 화면을 점점 밝아지게
        yield break;
    }

    #endregion

    #region BackToIntroOnGame
    /// <summary>
    /// Returns to the stage-select screen from any screen reached through these sequences. Key
    /// input is turned back on, the main bottom buttons come in and every overlay is closed.
    /// </summary>
    IEnumerator BackToIntroSequence()
    {
        this.g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_BUTTON);
        float outScreenTime = this.g_FadingScript.BeginFade(1); // 화면을 점점 어두워지게
        this.g_FadingScript.SetFadeState(true);
        yield return new WaitForSeconds(outScreenTime);

        this.g_StageManagerScript.SetFloorPosDefault();
        this.g_StageManagerScript.CloseFloorClearSequence();
        this.g_MinionManagerScript.AllRemoveGameObjMinion();
        this.g_MinionManagerScript.PreviewPlayerCharacter();
        this.g_StageManagerScript.BackPanelMoveInto(0.0f);
        this.g_MinionManagerScript.SetPlayerSight(false);
        this.g_MinionManagerScript.SetKeyInputState(true);
        this.g_GameMangerScript.SetGameState(GAME_STATE_SELECT_STAGE_START);
        this.g_CameraManagerScript.ChangeCameraOrthoSize(5.5f, 0.0f);
        this.GachaRedNewIconActive();

        this.GameObjectYAxisMove(this.obj_Btn_TryAgain, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Select, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.SetIntroBtnsActive(true);
        // Play, LeaderBoard, Achievement, Gacha_Main and Setting go to the in position. TryAgain,
        // Select, Gacha_Play, Gacha_Sub and Back go out.
        this.GameObjectYAxisMove(this.obj_Btn_Play, this.f_Btn_Bottom_In_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_LeaderBoard, this.f_Btn_Bottom_In_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Achievement, this.f_Btn_Bottom_In_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Main, this.f_Btn_Bottom_In_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Setting, this.f_Btn_Bottom_In_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Play, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Sub, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Back, this.f_Btn_Bottom_Out_Pos, 0.0f);

        this.obj_Rank_Panle.transform.DOMoveY(this.f_RankPanle_Out_Pos, 0.0f);
        this.g_CapsuleManagerScript.SetVisbleCapsuleMachine(false);
        this.g_CapsuleManagerScript.SetVisibleBackGrayPanel(false);
        this.obj_Setting_UI.SetActive(false);
        this.obj_FreeAd_UI.SetActive(false);
        this.obj_Purchase_Key_UI.SetActive(false);
        // Gacha_Play is moved out above and is also deactivated here, so it stays hidden even if
        // another call moves it back in.
        this.obj_Btn_Gacha_Play.SetActive(false);
        this.obj_Floor_Clear_Rank.SetActive(false);

        this.b_TimeCount = false;
        this.SetAdFreeKeyBtnIn(0.0f);
        // BackPanelMoveInto is called a second time here, after the overlays are closed.
        this.g_StageManagerScript.BackPanelMoveInto(0.0f);

        yield return new WaitForSeconds(0.1f);
        this.b_CanInputBtn = true;
        this.g_FadingScript.BeginFade(-1); // 화면을 점점 밝아지게
        yield return new WaitForSeconds(1.0f);
        yield break;
    }
    #endregion

    #region GoToGachaChoosePlay
    /// <summary>
    /// 캐릭터 선택 초이스 애니메이션 함수
    /// </summary>
    IEnumerator GachaChoName()
    {
        // Switches from the stage-select screen to the gacha character preview. The camera is
        // zoomed to 1.5 and the capsule machine is shown over a gray back panel.
        this.g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_BUTTON);
        float outScreenTime = this.g_FadingScript.BeginFade(1); // 화면을 점점 어두워지게
        this.g_FadingScript.SetFadeState(true);
        yield return new WaitForSeconds(outScreenTime);

        // 미니언 가차, 캐릭터 미리보여주는 시퀀스
        this.g_MinionManagerScript.AllRemoveGameObjMinion();
        this.g_MinionManagerScript.SetSelecterChatacterDefaultPos();

        this.g_MinionManagerScript.SetSelecterChatacterDefaultPos();
        this.SetAdFreeKeyBtnOut();
        this.g_GameMangerScript.SetGameState(GAME_STATE_CHARACTER_GACHA_START);
        this.obj_Rank_Panle.transform.DOMoveY(this.f_RankPanle_Out_Pos, 0.0f);
        this.obj_Floor_Clear_Rank.SetActive(false);
        this.g_CameraManagerScript.ChangeCameraOrthoSize(1.5f, 0.0f);
        this.SetIntroBtnsActive(true);
        this.obj_Btn_Gacha_Play.SetActive(true);
        this.obj_Btn_Back.SetActive(true);

        this.TextNew(false, string.Empty, string.Empty);

        this.GameObjectYAxisMove(this.obj_Btn_TryAgain, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Select, this.f_Btn_Bottom_Out_Pos, 0.0f);
        // Only Gacha_Play and Back are left in view, so the player can either run the gacha or go
        // back.
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Play, this.f_Btn_Bottom_In_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Back, this.f_Btn_Bottom_In_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Play, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_LeaderBoard, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Achievement, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Main, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Setting, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Sub, this.f_Btn_Bottom_Out_Pos, 0.0f);

        this.g_CapsuleManagerScript.SetVisbleCapsuleMachine(true);
        // Both arguments are literal: scale 1.0 with 0.0 as the second value, set while the screen
        // is still dark.
        this.g_CapsuleManagerScript.SetScaleCapsuleMachine(1.0f, 0.0f);
        this.g_CapsuleManagerScript.SetVisibleBackGrayPanel(true);

        // The stage back panel is moved out so it does not show behind the capsule machine.
        this.g_StageManagerScript.BackPanelMoveOut();

        this.b_TimeCount = false;
        this.obj_Preminum_Star.SetActive(false);

        yield return new WaitForSeconds(0.10f);
        this.b_CanInputBtn = true;
        this.g_FadingScript.BeginFade(-1); // 화면을 점점 밝아지게
        yield return new WaitForSeconds(1.0f);

        yield break;
    }

    /// <summary>
    /// 게임 화면에서 캐릭터 선택 화면으로 전환
    /// </summary>
    IEnumerator GachaChoNameOnGame()
    {
        // Goes straight from gameplay to the gacha character preview. It does the same teardown as
        // StageRestartOnGame and then the same layout as GachaChoName. It plays no button sound.
        float outScreenTime = this.g_FadingScript.BeginFade(1); // 화면을 점점 어두워지게
        this.g_FadingScript.SetFadeState(true);
        yield return new WaitForSeconds(outScreenTime);

        this.g_AudioManagerScript.ToGameWait(1.0f);
        // Fades out the camera blur over 1 second. ClearGandolaSequence turns the blur on with the
        // same f_BlurSize.
        this.BlurDisappear(1.0f, this.f_BlurSize);
        this.g_ParticleManagerScript.RemoveParticle_Total();

        this.UnactiveIntroImg();
        this.obj_Rank_Panle.transform.DOMoveY(this.f_RankPanle_Out_Pos, 0.0f);
        this.obj_ClearBtn.transform.DOMoveY(this.f_Btn_Bottom_Out_Pos, 0.0f);
        // The defaults are applied first, then the intro UI and the purchase key button are
        // switched back on explicitly.
        this.SetUIManagerGameSceneDefault();
        this.obj_GamePlay_UI.SetActive(false);
        this.obj_Intro_UI.SetActive(true);
        this.obj_Btn_PurchaseKey.SetActive(true);
        this.obj_Btn_Normal_PurchaseKey.SetActive(false);
        this.SetIntroBtnsActive(true);

        // The state is set to the gacha start only after the gameplay UI has been hidden and the
        // intro UI has been restored.
        this.g_GameMangerScript.SetGameState(GAME_STATE_CHARACTER_GACHA_START);
        this.obj_Floor_Clear_Rank.SetActive(false);
        this.g_CameraManagerScript.ChangeCameraOrthoSize(1.5f, 0.0f);
        this.SetIntroBtnsActive(true);
        this.obj_Btn_Gacha_Play.SetActive(true);
        this.obj_Btn_Back.SetActive(true);

        // Only Gacha_Play and Back come in, matching the button layout GachaChoName uses.
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Play, this.f_Btn_Bottom_In_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Back, this.f_Btn_Bottom_In_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Play, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_LeaderBoard, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Achievement, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Main, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Setting, this.f_Btn_Bottom_Out_Pos, 0.0f);
        this.GameObjectYAxisMove(this.obj_Btn_Gacha_Sub, this.f_Btn_Bottom_Out_Pos, 0.0f);

        this.g_CapsuleManagerScript.SetVisbleCapsuleMachine(true);
        this.g_CapsuleManagerScript.SetScaleCapsuleMachine(1.0f, 0.0f);
        this.g_CapsuleManagerScript.SetVisibleBackGrayPanel(true);

        this.b_TimeCount = false;

        yield return new WaitForSeconds(0.1f);
        // Input is re-enabled just before the fade-in, as in the other screen changes that end on
        // an interactive screen.
        this.b_CanInputBtn = true;
        this.g_FadingScript.BeginFade(-1); // 화면을 점점 밝아지게
        yield return new WaitForSeconds(1.0f);
        yield break;
    }
    #endregion
}
