/*
 * Coroutines for the game scene's end-of-floor screens: the clear sequence, the fail panel, a
 * generic popup and an ad-or-offline check. They share the button-input flag b_CanInputBtn, the
 * camera blur driven by f_BlurSize and n_BlurIterations, and the game state on g_GameMangerScript.
 * Each is spaced by yields, so it must run through StartCoroutine. The clear sequence also polls
 * b_GetRankListDone after starting GetAllRankInfo and scheduling GetListForceDone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Random = UnityEngine.Random;

public partial class UIManagerGameScene : _ConstData
{

    /// <summary>
    /// Turns button input off for the whole sequence and back on only at the very end, after the
    /// bottom buttons start sliding in.
    /// </summary>
    IEnumerator StageClearPanelActive()
    {
        float blurRange = 0f;
        b_CanInputBtn = false;

        // Only clearing the highest unlocked floor advances the cleared-floor record; replaying an
        // earlier floor leaves it unchanged.
        if (GameManager.Instance.N_UnLockedFloorNum == GameManager.Instance.N_Selected_Floor)
        {
            GameManager.Instance.N_ClearedFloorNum = GameManager.Instance.N_UnLockedFloorNum;
        }

        // The flag is reset before the request, so the wait below cannot pass on a true left over
        // from an earlier clear.
        b_GetRankListDone = false;
        GetAllRankInfo();

        // When online, GetListForceDone is scheduled 5 seconds out as a fallback; when offline it
        // is called right away.
        if (GetInternetCheck())
            Invoke("GetListForceDone", 5f);
        else
            GetListForceDone();

        g_StageManagerScript.SetFloorPosDefault();
        g_FadingScript.SetRedFadeState(false);
        b_TimePause = true;

        float fadeTime = g_FadingScript.BeginFade(1);   // Fade Out
        g_FadingScript.SetFadeState(true);
        yield return new WaitForSeconds(fadeTime);

        // Checks once per frame, and only after the fade-out has finished.
        while (b_GetRankListDone == false)
            yield return null;

        // Drops the pending fallback if the list arrived first, so it cannot fire later.
        CancelInvoke("GetListForceDone");

        // The scene is torn down and rebuilt for the result screen while the screen is fully faded
        // out.
        obj_Intro_Key_Set.SetActive(true);
        g_ParticleManagerScript.RemoveParticle_Total();
        obj_GamePlay_UI.SetActive(false);
        obj_Intro_UI.SetActive(true);
        obj_Btn_PurchaseKey.SetActive(false);
        obj_Btn_Normal_PurchaseKey.SetActive(true);
        UnactiveIntroImg();
        g_CameraManagerScript.CameraChangeToMain();

        g_MinionManagerScript.AllRemoveSnakeTailMinion();
        g_MinionManagerScript.TailMinionAllRemove();
        g_MinionManagerScript.AllRemoveGameObjMinion();
        g_MinionManagerScript.FloorClearPlayerCharacter();
        g_MinionManagerScript.SetPlayerSight(false);

        g_MonsterArrayManagerScript.AllDestorySmallMonster();
        g_MonsterArrayManagerScript.RestartMonsterData();

        b_TimeCount = false;
        g_GameMangerScript.SetGameState(GAME_STATE_STAGE_CLEAR);

        g_StageManagerScript.StartFloorClearSequence();
        g_StageManagerScript.FloorRankPanelActive(false);

        yield return new WaitForSeconds(0.5f);

        g_FadingScript.BeginFade(-1);   // Fade In
        yield return new WaitForSeconds(1f);

        GetKey();
        yield return new WaitForSeconds(2f);

        GachaRedNewIconActive();

        // Raises the blur by 1 every 0.01 seconds until it exceeds f_BlurSize; e.g. with
        // f_BlurSize 5 the calls pass 1 through 6, so the last step overshoots.
        while (true)
        {
            blurRange += 1f;
            g_CameraManagerScript.SetBlurEffect(true, blurRange, n_BlurIterations);

            if (blurRange > f_BlurSize)
                break;

            yield return new WaitForSeconds(0.01f);
        }

        obj_Floor_Clear_Rank.SetActive(true);
        ShowRanking(0);
        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_FLOOR_MOVE);
        obj_Rank_Panle.transform.DOMoveY(f_RankPanle_In_Pos, 1f);

        // Shows next-floor controls only if a floor exists after the selected one. E.g. selected
        // 4, N_NoMoreFloorNum 10, unlocked 4: 5 < 10 and 4 < 5, so the key cost for floor 5 is
        // shown.
        if (GameManager.Instance.N_Selected_Floor + 1 < GameManager.Instance.N_NoMoreFloorNum)
        {
            if (GameManager.Instance.N_UnLockedFloorNum < GameManager.Instance.N_Selected_Floor + 1)
            {
                obj_NextKeySet.SetActive(true);
                obj_WhiteBg_NextKeySet.SetActive(true);
                t_Next_Need_Key_Count.text = "" + GameManager.Instance.N_Next_Floor_Need_Key_Count;
            }
            else
            {
                obj_NextKeySet.SetActive(false);
                obj_WhiteBg_NextKeySet.SetActive(false);
            }
        }
        else
        {
            obj_Btn_Rank_Next.SetActive(false);
        }

        g_StageManagerScript.CloseElevatorDoor();

        yield return new WaitForSeconds(0.5f);

        obj_Btn_PurchaseKey.SetActive(true);
        obj_Btn_Normal_PurchaseKey.SetActive(false);
        g_MinionManagerScript.AllRemoveGameObjMinion();
        g_StageManagerScript.ElevatorInsideVisible(false);

        // Slides in either the regular clear buttons or the present variant, depending on
        // b_SeasonCharaterBtnAppear.
        if (b_SeasonCharaterBtnAppear == false)
        {
            obj_ClearBtn.transform.DOMoveY(f_Btn_Bottom_In_Pos, 1f);
        }
        else
        {
            obj_Clear_Btn_Present.transform.DOMoveY(f_Btn_Bottom_In_Pos, 1f);
            SeasonCharacterBtnAppear(false);
        }

        b_CanInputBtn = true;
    }

    IEnumerator StageFailPanelActive()
    {
        obj_GamePlay_UI.SetActive(false);

        g_CameraManagerScript.ChangeCameraOrthoSize(3f, 3f);

        yield return new WaitForSeconds(1f);

        obj_Intro_UI.SetActive(true);
        obj_Intro_Key_Set.SetActive(true);
        obj_Btn_PurchaseKey.SetActive(false);
        obj_Btn_Normal_PurchaseKey.SetActive(true);

        obj_Stage_Fail.SetActive(true);

        // Failures are counted only on the highest unlocked floor. From the third, below floor 60,
        // the skip layout needs a roll under N_SkipBtnWithAdPercent, a ready video ad and a
        // connection. E.g. a percent of 30 with roll 12 gets the skip layout; roll 45 gets Home
        // and Replay.
        if (GameManager.Instance.N_UnLockedFloorNum == GameManager.Instance.N_Selected_Floor)
        {
            n_SameFloorDeadCount += 1;

            if (n_SameFloorDeadCount >= 3 && GameManager.Instance.N_UnLockedFloorNum < 60)
            {
                int random = g_MinionManagerScript.RandomRange(0, 100);

                b_UnityAdsIsReadyVideo = g_UnityAdManagerScript.ReadyUnityAdVideo();
                if (random < GameManager.Instance.N_SkipBtnWithAdPercent && b_UnityAdsIsReadyVideo &&
                    GetInternetCheck())
                {
                    // Zero-duration tweens place the buttons at once in a three-slot row at -200,
                    // 0 and 200, with AD sharing Next's slot.
                    obj_Btn_StageFail_Home.transform.DOLocalMoveX(-200f, 0f);
                    obj_Btn_StageFail_Replay.transform.DOLocalMoveX(0f, 0f);
                    obj_Btn_StageFail_Next.transform.DOLocalMoveX(200f, 0f);
                    obj_Btn_StageFail_AD.transform.DOLocalMoveX(200f, 0f);
                    obj_Btn_StageFail_Home.SetActive(true);
                    obj_Btn_StageFail_Next.SetActive(true);
                    obj_Btn_StageFail_AD.SetActive(true);
                    obj_Btn_StageFail_Replay.SetActive(true);

                    // Reset only when the skip offer is shown, so after a failed roll the next
                    // failure rolls again.
                    n_SameFloorDeadCount = 0;
                }
                else
                {
                    // Two-slot layout at -100 and 100, with Next and AD hidden.
                    obj_Btn_StageFail_Home.transform.DOLocalMoveX(-100f, 0f);
                    obj_Btn_StageFail_Replay.transform.DOLocalMoveX(100f, 0f);
                    obj_Btn_StageFail_Home.SetActive(true);
                    obj_Btn_StageFail_Next.SetActive(false);
                    obj_Btn_StageFail_AD.SetActive(false);
                    obj_Btn_StageFail_Replay.SetActive(true);
                }

            }
            else
            {
                obj_Btn_StageFail_Home.transform.DOLocalMoveX(-100f, 0f);
                obj_Btn_StageFail_Replay.transform.DOLocalMoveX(100f, 0f);
                obj_Btn_StageFail_Home.SetActive(true);
                obj_Btn_StageFail_Next.SetActive(false);
                obj_Btn_StageFail_AD.SetActive(false);
                obj_Btn_StageFail_Replay.SetActive(true);
            }

        }
        else
        {
            // Replaying a floor other than the highest unlocked one offers Next in the three-slot
            // row, with no AD button.
            obj_Btn_StageFail_Home.transform.DOLocalMoveX(-200f, 0f);
            obj_Btn_StageFail_Replay.transform.DOLocalMoveX(0f, 0f);
            obj_Btn_StageFail_Next.transform.DOLocalMoveX(200f, 0f);
            obj_Btn_StageFail_Home.SetActive(true);
            obj_Btn_StageFail_Next.SetActive(true);
            obj_Btn_StageFail_AD.SetActive(false);
            obj_Btn_StageFail_Replay.SetActive(true);

        }

        float blurRange = 0f;

        // Raises the blur by 0.3 per frame, so it builds more slowly than in the clear sequence;
        // e.g. f_BlurSize 2 ends after seven calls, the last at about 2.1.
        while (true)
        {
            blurRange += 0.3f;
            g_CameraManagerScript.SetBlurEffect(true, blurRange, n_BlurIterations);

            if (blurRange > f_BlurSize)
                break;

            yield return null;
        }

        // Tweens the panel's vertical scale to 1 over half a second, from whatever value it starts
        // at.
        obj_Stage_Fail.transform.DOScaleY(1f, 0.5f);


    }

    /// <summary>
    /// Sets the popup text for stateNum, hides the intro screen and its buttons, applies full blur
    /// at once and enables input; its single yield ends it one frame later.
    /// </summary>
    IEnumerator OpenPopupUI(int stateNum)
    {
        SetPopupText(stateNum);

        obj_Intro_Btns_UI.SetActive(false);
        obj_Intro_UI.SetActive(false);
        obj_Btn_Remove_AD.SetActive(false);
        obj_Btn_Free_Key.SetActive(false);
        g_CameraManagerScript.SetBlurEffect(true, f_BlurSize, n_BlurIterations);


        b_OnPopupUI = true;

        b_CanInputBtn = true;

        yield return null;
    }


    /// <summary>
    /// Acts only past _ADUnlockStage for players who have not bought ad removal. Online, an ad is
    /// always shown. Offline, random.Next(0, 10) yields 0 to 9, so the popup shows with chance
    /// PercentNum in 10; e.g. PercentNum 3 shows it on rolls 0, 1 and 2.
    /// </summary>
    IEnumerator InternetNotConnectPopup(string type)
    {
        if (GameManager.Instance.N_Selected_Floor > _ADUnlockStage && GameManager.Instance.SaveData.SaveData_Purchased_AD_Remove == false)
        {
            System.Random random = new System.Random();

            int randomInt = random.Next(0, 10);
            // Unknown types keep 10, which every roll beats, so offline the popup always appears
            // for them.
            int PercentNum = 10;

            switch (type)
            {
                case "play":
                    PercentNum = _ADShowPlayPercent;
                    break;
                case "gameover":
                    PercentNum = _ADShowGameOverPercent;
                    break;
                default:
                    break;
            }

            if (GetInternetCheck() == true)
            {
                SetSkipPass(true);
                g_GoogleAdsManagerScript.Show();
            }
            else if (randomInt < PercentNum)
            {
                // Saves the current state so it can be restored after the popup closes.
                t_nPrevState = t_nGameState;
                b_InternetPopupOpen = true;
                obj_NotConnect_Internet_UI.SetActive(true);
                g_GameMangerScript.SetGameState(GAME_STATE_INTERNET_POPUP_ON);

                // Nothing in this coroutine clears the flag, so it resumes only when other code
                // sets b_InternetPopupOpen to false.
                yield return new WaitWhile(() => b_InternetPopupOpen == true);


                obj_NotConnect_Internet_UI.SetActive(false);
                g_GameMangerScript.SetGameState(t_nPrevState);

            }

        }
    }

}
