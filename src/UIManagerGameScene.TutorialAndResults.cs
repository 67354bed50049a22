/*
 * Runs the in-game UI flows of the game scene. A numbered tutorial in `n_Tutorial_Step` is
 * advanced partly by `Tutorial()` itself and partly by outside calls and timed `Invoke`s. Stage
 * start, failure and clear sequences run as coroutines, timed with `WaitForSeconds` and driving
 * the camera, blur, audio and buttons. The floor counters on `GameManager.Instance` are advanced
 * and saved before the in-game scene is reloaded. Key spending and key rewards update the save
 * data, call `Save()` and report the new totals to achievements and leaderboards. `b_CanInputBtn`
 * keeps several stage-clear buttons from starting their coroutine twice.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Globalization;
using System;
using Tapjoy;

public partial class UIManagerGameScene : _ConstData
{
    // 플레이어 열쇠 숫자 감소
    public bool GachaMinusPlayerKey(int keyCount)
    {
            // Spends keys only when the player has enough. With 5 keys, a cost of 3 leaves 2 and
            // returns true. A cost of 6 returns false and changes nothing: no save, no counter, no
            // report. A cost of 0 still passes and still counts as a draw.
            if (keyCount <= GameManager.Instance.N_keyCount)
            {
                GameManager.Instance.N_keyCount -= keyCount;
                // Prepending `string.Empty` turns the integer into a string for the label.
                t_PlayerKey.text = string.Empty + GameManager.Instance.N_keyCount;

                // The reduced key count is copied into save data before `Save()`, so the spent
                // keys persist. The draw counter goes up in the same save.
                GameManager.Instance.SaveData.SaveData_Key_Count = GameManager.Instance.N_keyCount;
                GameManager.Instance.SaveData.SaveData_Play_Gacha_Count++;
                GameManager.Instance.Save();

                // Both reports get the running draw total from save data, not the keys spent this
                // time.
                g_AchievementManagerScript.Achievement_Gacha_Count(GameManager.Instance.SaveData.SaveData_Play_Gacha_Count);	 // 업적 - 열쇠로 뽑기 횟수로 한계 돌파
                g_AchievementManagerScript.LeaderBoard_rank_times_gatcha(GameManager.Instance.SaveData.SaveData_Play_Gacha_Count);	 // 랭킹 - 열쇠로 뽑기 횟수로 한계 돌파

                return true;
            }
            else
                return false;
    }

    // 게임 진행데이터 초기화
    public void GameDataClear()
    {
        GameManager.Instance.GameDataClear();
    }

    // 튜토리얼 단계 설정
    public void SetTutorialStep(int step, float duration)
    {
        // Sets the given step and switches the game to play state. After `duration` seconds,
        // `SetForceTutorialStep` moves the step on by one. Calling `SetTutorialStep(3, 2f)` shows
        // step 3 handling, then step 4 two seconds later.
        n_Tutorial_Step = step;

        g_GameMangerScript.SetGameState(GAME_STATE_PLAY);
        // `Invoke` looks the method up by its string name, so renaming `SetForceTutorialStep`
        // needs this string changed as well.
        Invoke("SetForceTutorialStep", duration);
    }

    // 튜토리얼 단계 설정
    public void SetForceTutorialStep()
    {
        // Adds one to whatever the step is when the timer fires, including any change made in the
        // meantime.
        n_Tutorial_Step += 1;
    }

    // 튜토리얼 단계 강제설정
    public void BoostTutorialStep(int step)
    {
        // Works like `SetTutorialStep` with a fixed 0.5-second delay. The game state becomes
        // tutorial only when the delayed call runs, not at once.
        n_Tutorial_Step = step;

        Invoke("ForceBoostTutorialStep", 0.5f);
    }

    /// <summary>
    /// Runs by name through `Invoke` from `BoostTutorialStep`. It puts the game back into tutorial
    /// state and moves to the next step.
    /// </summary>
    public void ForceBoostTutorialStep()
    {
		g_GameMangerScript.SetGameState(GAME_STATE_TUTORIAL);
		n_Tutorial_Step += 1;
    }

    /// <summary>
    /// Lets other scripts read the current tutorial step without changing it.
    /// </summary>
    public int GetTutorialStep()
    {
        return n_Tutorial_Step;
    }

    /// <summary>
    /// Closes the boost popup shown at step 13. Called while at step 14, it moves the tutorial on
    /// to 15.
    /// </summary>
    public void CloseBoostPopup()
    {
        obj_Tutorial_Boost.SetActive(false);
        obj_Tutor_Circle_Boost.SetActive(false);
        n_Tutorial_Step += 1;
    }
    #region 튜토리얼 단계별 적용 함수
    /// <summary>
    /// A tutorial state machine keyed on `n_Tutorial_Step`. Each "show" step (1, 4, 7, 10, 13, 15,
    /// 18) turns on its UI, starts a looping hand animation where one is used, and jumps to the
    /// next step. That next step (2, 5, 8, 11, 14, 16, 19) does nothing until another method
    /// advances the step. Steps 3, 6, 9, 12, 17, 20 and 21 do not change the step themselves, so
    /// their actions repeat on every call until the step is changed elsewhere.
    /// </summary>
    private void Tutorial()
    {
        if(n_Tutorial_Step == 1)
        {
            // The pause button stays hidden for the whole tutorial. It is shown again only at step
            // 21.
            PauseBtnAppearState(false);
            obj_Tutorial_UI.SetActive(true);
            obj_Tutor_Hand_Up_Right_01.SetActive(true);
            obj_Tutor_Hand_Up_Right_02.SetActive(false);
            obj_Tutor_Hand_Down_Left_01.SetActive(false);
            obj_Tutor_Circle_Boost.SetActive(false);
            obj_Tutor_Boost_X1.SetActive(false);
            obj_Tutor_Boost_X2.SetActive(false);
            // The start point is 31.5% of screen height (0.09 × 3.5). On a 1920-pixel-tall screen
            // that is y = 604.8, which matches the reset point in `TutorHandMoveUp`.
            obj_Tutor_Hand_Up_Right_01.transform.position = new Vector2(Screen.width * 0.5f, Screen.height * 0.09f * 3.5f);
            // With no first delay and a 1-second repeat, the hand tweens for 0.5 seconds and then
            // rests 0.5 seconds before the next cycle.
            InvokeRepeating("TutorHandMoveUp", 0, 1f);
            // Jumping straight to 2 stops this block from starting a second `InvokeRepeating` on
            // the next call.
            n_Tutorial_Step = 2;
        }            
        else if(n_Tutorial_Step == 2)
        {
            
        }
        else if(n_Tutorial_Step == 3)
        {
            // Stops the upward loop and undoes any rotation on the right-hand pointer before the
            // overlay is hidden.
            CancelInvoke("TutorHandMoveUp");
            obj_Tutor_Hand_Up_Right_01.transform.DOLocalRotate(new Vector3(0, 0, 0), 0, RotateMode.Fast);
            obj_Tutorial_UI.SetActive(false);
        }
        else if(n_Tutorial_Step == 4)
        {
            obj_Tutorial_UI.SetActive(true);
            // The start is 32% of screen width (0.16 × 2). `TutorHandMoveRight` slides the hand to
            // 72% (0.16 × 4.5). At 1080 pixels wide that is 345.6 to 777.6.
            obj_Tutor_Hand_Up_Right_01.transform.position = new Vector2(Screen.width * 0.16f * 2, Screen.height * .5f);
            InvokeRepeating("TutorHandMoveRight", 0, 1f);
            n_Tutorial_Step = 5;
        }
        else if (n_Tutorial_Step == 5)
        {

        }
        else if(n_Tutorial_Step == 6)
        {
            CancelInvoke("TutorHandMoveRight");
            // Rotates the down-left pointer by 90 degrees on Z while it is still hidden, so it is
            // already turned when step 7 shows it.
            obj_Tutor_Hand_Down_Left_01.transform.DOLocalRotate(new Vector3(0, 0, 90), 0, RotateMode.Fast);
            obj_Tutorial_UI.SetActive(false);
        }
        else if (n_Tutorial_Step == 7)
        {
            obj_Tutorial_UI.SetActive(true);
            obj_Tutor_Hand_Up_Right_01.SetActive(false);
            obj_Tutor_Hand_Down_Left_01.SetActive(true);
            // The down-left hand starts at 58.5% of screen height (0.09 × 6.5) and moves down to
            // 31.5%. This is the reverse of the step 1 path.
            obj_Tutor_Hand_Down_Left_01.transform.position = new Vector2(Screen.width * 0.5f, Screen.height * 0.09f * 6.5f);
            InvokeRepeating("TutorHandMoveDown", 0, 1f);
            n_Tutorial_Step = 8;
        }
        else if (n_Tutorial_Step == 8)
        {

        }
        else if (n_Tutorial_Step == 9)
        {
            CancelInvoke("TutorHandMoveDown");
            obj_Tutor_Hand_Down_Left_01.transform.DOLocalRotate(new Vector3(0, 0, 0), 0, RotateMode.Fast);
            obj_Tutorial_UI.SetActive(false);
        }
        else if (n_Tutorial_Step == 10)
        {
            obj_Tutorial_UI.SetActive(true);
            // The left swipe runs from 72% of the width back to 32%, the mirror of the right
            // swipe.
            obj_Tutor_Hand_Down_Left_01.transform.position = new Vector2(Screen.width * 0.16f * 4.5f, Screen.height * .5f);
            InvokeRepeating("TutorHandMoveLeft", 0, 1f);
            n_Tutorial_Step = 11;
        }
        else if (n_Tutorial_Step == 11)
        {

        }
        else if (n_Tutorial_Step == 12)
        {
            // Unlike steps 3, 6 and 9, no pointer rotation is reset here.
            CancelInvoke("TutorHandMoveLeft");
            obj_Tutorial_UI.SetActive(false);
        }
        else if (n_Tutorial_Step == 13)
        {
            // Shows the boost popup with its highlight circle. `CloseBoostPopup` hides both again
            // and moves from step 14 to 15.
            obj_Tutorial_Boost.SetActive(true);
            obj_Tutor_Circle_Boost.SetActive(true);
            n_Tutorial_Step = 14;
        }
        else if (n_Tutorial_Step == 14)
        {

        }
        else if (n_Tutorial_Step == 15)
        {
            // Swaps back to the up-right pointer and shows the first boost marker, at 18% of
            // screen height (0.09 × 2). The second marker is hidden.
            obj_Tutorial_UI.SetActive(true);
            obj_Tutor_Hand_Up_Right_01.SetActive(true);
            obj_Tutor_Hand_Down_Left_01.SetActive(false);
            obj_Tutor_Boost_X1.SetActive(true);
            obj_Tutor_Boost_X2.SetActive(false);
            // Both boost markers share this spot, so step 18 can replace X1 with X2 in the same
            // place.
            obj_Tutor_Boost_X1.transform.position = new Vector2(Screen.width * 0.5f, Screen.height * 0.09f * 2f);
            obj_Tutor_Hand_Up_Right_01.transform.position = new Vector2(Screen.width * 0.16f * 2, Screen.height * .5f);
            InvokeRepeating("TutorHandMoveRight", 0, 1f);
            n_Tutorial_Step = 16;
        }
        else if (n_Tutorial_Step == 16)
        {

        }
        else if (n_Tutorial_Step == 17)
        {
            // Stops the right swipe and puts the hand back at its start, so step 18 restarts from
            // the same place.
            CancelInvoke("TutorHandMoveRight");
            obj_Tutor_Hand_Up_Right_01.transform.position = new Vector2(Screen.width * 0.16f * 2, Screen.height * .5f);
            obj_Tutorial_UI.SetActive(false);
        }
        else if (n_Tutorial_Step == 18)
        {
            // Repeats the step 15 swipe with the second boost marker in place of the first.
            obj_Tutorial_UI.SetActive(true);
            obj_Tutor_Boost_X1.SetActive(false);
            obj_Tutor_Boost_X2.SetActive(true);
            obj_Tutor_Boost_X2.transform.position = new Vector2(Screen.width * 0.5f, Screen.height * 0.09f * 2f);
            obj_Tutor_Hand_Up_Right_01.SetActive(true);
            obj_Tutor_Hand_Up_Right_01.transform.position = new Vector2(Screen.width * 0.16f * 2, Screen.height * .5f);
            InvokeRepeating("TutorHandMoveRight", 0, 1f);
            n_Tutorial_Step = 19;
        }
        else if (n_Tutorial_Step == 19)
        {

        }
        else if (n_Tutorial_Step == 20)
        {
            // The right swipe from step 18 keeps running here. It is cancelled only at step 21.
            obj_Tutor_Circle_Boost.SetActive(false);
            obj_Tutorial_UI.SetActive(false);
        }
        else if (n_Tutorial_Step == 21)
        {
            // Ends the tutorial by cancelling the last hand loop and calling `SetTime()`. It then
            // tells the minion manager the tutorial is done and shows the pause button again.
            CancelInvoke("TutorHandMoveRight");
            SetTime();
            g_MinionManagerScript.SetTutorialDone();
            PauseBtnAppearState(true);
        }
    }
    #endregion

    #region 튜토리얼 핸드 포인터 무빙 관련 반복 함수
    /// <summary>
    /// Called every second by `InvokeRepeating`. If the hand is within 1 pixel of the top target
    /// (58.5% of height), it snaps back to 31.5% before the next 0.5-second tween. This produces a
    /// repeating upward swipe.
    /// </summary>
    private void TutorHandMoveUp()
    {
        // The 1-pixel margin allows for the tween ending a fraction short of the exact float
        // target.
        if (obj_Tutor_Hand_Up_Right_01.transform.position.y > (Screen.height * 0.09f * 6.5f) - 1f)
        {
            obj_Tutor_Hand_Up_Right_01.transform.position = new Vector2(Screen.width * 0.5f, Screen.height * 0.09f * 3.5f);            
        }

        obj_Tutor_Hand_Up_Right_01.transform.DOMoveY(Screen.height * 0.09f * 6.5f, 0.5f);
    }

    /// <summary>
    /// The same loop as `TutorHandMoveUp`, along X from 32% to 72% of screen width.
    /// </summary>
    private void TutorHandMoveRight()
    {

        if (obj_Tutor_Hand_Up_Right_01.transform.position.x > (Screen.width * 0.16f * 4.5f) - 1f)
        {
            obj_Tutor_Hand_Up_Right_01.transform.position = new Vector2(Screen.width * 0.16f * 2, Screen.height * .5f);
        }

        obj_Tutor_Hand_Up_Right_01.transform.DOMoveX(Screen.width * 0.16f * 4.5f, 0.5f);
    }

    /// <summary>
    /// Moves down from 58.5% to 31.5% of height. The snap-back check uses `&lt;` and `+ 1f` because
    /// this path goes the other way.
    /// </summary>
    private void TutorHandMoveDown()
    {
        if (obj_Tutor_Hand_Down_Left_01.transform.position.y < (Screen.height * 0.09f * 3.5f) + 1f)
        {
            obj_Tutor_Hand_Down_Left_01.transform.position = new Vector2(Screen.width * 0.5f, Screen.height * 0.09f * 6.5f);
        }

        obj_Tutor_Hand_Down_Left_01.transform.DOMoveY(Screen.height * 0.09f * 3.5f, 0.5f);
    }

    /// <summary>
    /// The check compares against the start value of 72% rather than the end value of 32%. Both the
    /// start and end positions pass it, so the hand is put back at 72% before each tween.
    /// </summary>
    private void TutorHandMoveLeft()
    {
        if (obj_Tutor_Hand_Down_Left_01.transform.position.x < (Screen.width * 0.16f * 4.5f) + 1f)
        {
            obj_Tutor_Hand_Down_Left_01.transform.position = new Vector2(Screen.width * 0.16f * 4.5f, Screen.height * .5f);
        }

        obj_Tutor_Hand_Down_Left_01.transform.DOMoveX(Screen.width * 0.16f * 2, 0.5f);
    }

    /// <summary>
    /// A short right swipe from 16% to 40% of screen width on the first up-right pointer.
    /// </summary>
    private void TutorHandMoveBoost01()
    {
        if (obj_Tutor_Hand_Up_Right_01.transform.position.x > (Screen.width * 0.16f * 2.5f) - 1f)
        {
            obj_Tutor_Hand_Up_Right_01.transform.position = new Vector2(Screen.width * 0.16f * 1, Screen.height * .5f);
        }

        obj_Tutor_Hand_Up_Right_01.transform.DOMoveX(Screen.width * 0.16f * 2.5f, 0.5f);
    }

    /// <summary>
    /// Drives the second up-right pointer from 56% to 80% of screen width, with the same 1-pixel
    /// snap-back as the other loops.
    /// </summary>
    private void TutorHandMoveBoost02()
    {
        if (obj_Tutor_Hand_Up_Right_02.transform.position.x > (Screen.width * 0.16f * 5f) - 1f)
        {
            obj_Tutor_Hand_Up_Right_02.transform.position = new Vector2(Screen.width * 0.16f * 3.5f, Screen.height * .5f);
        }

        obj_Tutor_Hand_Up_Right_02.transform.DOMoveX(Screen.width * 0.16f * 5, 0.5f);
    }
    #endregion

    /// <summary>
    /// Lights dots 0 through `activeCount`, so `activeCount + 1` dots are on. With 0 only the first
    /// dot lights. A negative count turns all dots off. A count at or above the array length turns
    /// all of them on.
    /// </summary>
    private void SetStageRedDotActive(int activeCount)
    {
        for (int i = 0; i < a_Stage_RedDot.Length; i++)
        {
            // Uses `<=`, so index `activeCount` itself is included.
            if (i <= activeCount)
            {
                a_Stage_RedDot[i].SetActive(true);
            }
            else
            {
                a_Stage_RedDot[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// The opening sequence of a stage. The tutorial path hides the gameplay UI after twice the
    /// intro time. Otherwise it either zooms toward the player or ramps up a blur one frame at a
    /// time.
    /// </summary>
    IEnumerator GameStartFadeInOut()
    {
        // 게임 시작전 분수대와 기록판 상태 적용
        obj_Floor_Clear_Player.SetActive(false);
        // Lights only the first red dot before the stage starts.
        SetStageRedDotActive(0);
        SetGameTopStatus(FOUNT_STATE_ON, RECORD_STATE_ON_FREE);

        yield return new WaitForSeconds(0.4f);


        // Runs 0.4 seconds after the fountain and record-board state is set. The blur is cleared
        // first so each branch below starts unblurred.
        g_VideoManagerScript.EssentialPlay();
        g_CameraManagerScript.SetBlurEffect(false, 0f, n_BlurIterations);

        // On the tutorial path the wait comes before `SetPlayer`. On the normal path `SetPlayer`
        // comes first, because the zoom below reads the player's position.
        if (GameManager.Instance.b_Tutorial_Clear == false)
        {
            yield return new WaitForSeconds(f_StageIntroTermTime * 2.0f);
            obj_GamePlay_UI.SetActive(false);
            g_MinionManagerScript.SetPlayer();
        }
        else
        {
            g_MinionManagerScript.SetPlayer();

            yield return new WaitForSeconds(f_StageIntroTermTime);

            // The zoom is set to finish 0.3 seconds before the intro time ends.
            if(n_Start_Waterfall_Step != WATERFALL_STEP_IDLE)
                g_CameraManagerScript.OrthogonalZoomAction(g_MinionManagerScript.GetPlayer().transform.position, f_StageIntroTermTime - 0.3f);
            else
            {
                float blurRange = 0;

                // Adds 0.06 per frame until the blur passes `f_BlurSize`. If `f_BlurSize` were
                // 0.5, the ninth step (0.54) ends the loop after eight frame waits.
                while (true)
                {
                    blurRange = blurRange + 0.06f;
                    g_CameraManagerScript.SetBlurEffect(true, blurRange, n_BlurIterations);
                    if (blurRange > f_BlurSize)
                    {

                        break;
                    }
                    yield return null;
                }
            }
            // The short wait comes before the blur fade below and before the gameplay UI is
            // hidden.
            yield return new WaitForSeconds(0.1f);

            #region 퍼스트잇템, 갱신중 흐름 된 소스            
            // Only the zoom branch fades its blur here. The idle-waterfall branch keeps the blur
            // it built up.
            if (n_Start_Waterfall_Step != WATERFALL_STEP_IDLE)
                BlurDisappear(0.03f, 0.7f);

            obj_GamePlay_UI.SetActive(false);
            #endregion
        }
    }

    /// <summary>
    /// Shows the premium-character purchase popup by chance. This needs a random roll below
    /// `N_SeasonCharacterPercent`, at least one qualifying character, and a selected floor above 1.
    /// </summary>
    private void SuggestPreminumCharacter()
    {
        bool suggest = false;
        int randomValue = g_MinionManagerScript.RandomRange(0, 100);


        // 추천할 자원봉사자 캐릭터가 있는지 확인
        for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++)
        {
            // A character qualifies when it is premium, still locked and not the samurai type. One
            // match is enough, so the loop stops at the first.
            if (GameManager.Instance.g_Character_Data[i].n_Preminum == 1 && GameManager.Instance.g_Character_Data[i].n_unLocked == 0 && GameManager.Instance.g_Character_Data[i].n_TypeNum != MINION_TYPE_SAMURAI)
            {
                suggest = true;
                break;
            }
        }

        {

            // The roll is made before the character check, but it is compared only here.
            if (randomValue < GameManager.Instance.N_SeasonCharacterPercent)
            {


                // Floor 1 never gets the suggestion, even when the roll and the character check
                // both pass.
                if (suggest && GameManager.Instance.N_Selected_Floor > 1)
                {
                    obj_Btn_Preminum_Purchase.SetActive(true);
                    obj_Btn_RemoveCharacter_Prucahse.SetActive(false);
                    SetGamePopupUI(true, 3);
                    b_suggetPurchasePreminumCharacter = true;
                }
            }
        }
    }

    /// <summary>
    /// Handles the stage-clear buttons. Button 0 goes to the next floor, 1 starts the game, 2 runs
    /// `FailStageOff`, 3 starts a gacha character, and 4 starts a season character.
    /// </summary>
    public void StageClearBtn(int btnNum)
    {
        if (btnNum == 0 && b_CanInputBtn)
        {
            b_CanInputBtn = false;
            // The next floor is not unlocked yet if `N_UnLockedFloorNum` is below `selected + 1`.
            // With 5 unlocked and floor 5 selected, 5 < 6, so keys are needed. With floor 3
            // selected, 5 < 4 is false, and the player moves on for free.
            if (GameManager.Instance.N_UnLockedFloorNum < GameManager.Instance.N_Selected_Floor + 1)
            {
                // Runs the ad coroutine and the floor change only if `MinusPlayerKey` returns
                // true, and the two run side by side.
                if (MinusPlayerKey(GameManager.Instance.N_Next_Floor_Need_Key_Count))
                {
                    StartCoroutine(ShowAds("play"));
                    StartCoroutine(NextFloorClearMenuGo());
                }
                else
                {
                    g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_BUTTON_ALERT);
                    // Turns input back on only when paying failed, so the player can press again.
                    b_CanInputBtn = true;
                }
            }
            else
            {
                StartCoroutine(NextFloorClearMenuGo());
            }
        }
        else if (btnNum == 1)
        {
            // Buttons 0 to 3 act once because b_CanInputBtn is cleared before the coroutine
            // starts. Button 4 is not gated this way.
            if (b_CanInputBtn)
            {
                b_CanInputBtn = false;
                StartCoroutine(StartGame());
            }
        }
        else if (btnNum == 2)
        {
            if (b_CanInputBtn)
            {
                b_CanInputBtn = false;
                StartCoroutine(FailStageOff());
            }
        }
        else if (btnNum == 3)
        {
            if (b_CanInputBtn)
            {
                b_CanInputBtn = false;
                StartCoroutine(SubStartGachaCharacter());
            }
        }
        else if (btnNum == 4)
        {
            StartCoroutine(SubStartSeasonCharacter());
        }
    }

    /// <summary>
    /// None of these buttons checks `b_CanInputBtn`, so repeated presses each start their coroutine
    /// again.
    /// </summary>
    public void StageFailBtn(int btnNum)
    {
        if (btnNum == 0)
        {
            StartCoroutine(StartGame());
        }
        else if (btnNum == 1)
        {
            StartCoroutine(FailStageOff());
        }
        else if(btnNum == 2)
        {
            // Sets the in-game flag before either the ad path or the next-floor path runs.
            b_NowStateInGame = true;
            // 현재 순수 최고기록 스테이지 인지 확인
            if(GameManager.Instance.N_UnLockedFloorNum == GameManager.Instance.N_Selected_Floor)
            {
                // 유니티 광고 팝업 출력
                SetSkipPass(true);
                // Failing on the highest unlocked floor plays ad video 2 with skip pass on.
                // Failing on a lower floor skips the ad and moves straight on.
                g_UnityAdManagerScript.PlayUnityAdVideo(2);
            }
            else
            {
                // 스테이지 진행
                StartCoroutine(NextFloorMenuGo());
            }
        }
    }

    /// <summary>
    /// Fades out over 1.2 seconds and waits the same time. It then resets the floor to 1, sets home
    /// as the manage target, and loads the title scene.
    /// </summary>
    IEnumerator BackToHomeFadeInOut()
    {
        obj_Floor_Clear_Player.SetActive(false);
        g_CameraManagerScript.InSideFadeOut(1.2f, false);

        yield return new WaitForSeconds(1.2f);

        // These values are set before `LoadSceneAsync`, so the next scene can read them from
        // `GameManager.Instance`.
        GameManager.Instance.N_Manage_Num = MANAGE_HOME;
        GameManager.Instance.N_Selected_Floor = 1;
        SceneManager.LoadSceneAsync(MOVE_TO_TITLE_SCENE);
    }

    /// <summary>
    /// Replays the current floor. `N_Selected_Floor` is left unchanged, so the reloaded in-game
    /// scene gets the same floor.
    /// </summary>
    IEnumerator SameStageRestartFadeInOut()
    {
        g_MinionManagerScript.SetGameEndAngle();
        g_WaterEffectScript.EffectMoveUp();

        // Starts the blur transition before the 0.2-second wait. The camera reset and start sound
        // come after the wait, and the scene loads 0.4 seconds after that.
        g_CameraManagerScript.BlurAction(0.05f, 0f, n_BlurIterations, 0.8f, 0.0f, 0.4f, n_BlurIterations);

        yield return new WaitForSeconds(0.2f);
        g_CameraManagerScript.ChangeCameraOrthoSize(GameManager.Instance.f_Base_Orthogonal_Size, 0, 1.2f);

        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_GAME_START);

        yield return new WaitForSeconds(0.4f);
        SceneManager.LoadSceneAsync(MOVE_TO_INGAME_SCENE);
    }

    /// <summary>
    /// Moves to the next floor after an ad. It has the same timing as `NextStageStartFadeInOut`,
    /// but without the end angle, water effect or blur.
    /// </summary>
    IEnumerator NextStageStartByAdFadeInOut()
    {
        // The floor counters change before the first wait. With floor 7 selected and 7 unlocked,
        // the result is cleared 7, selected 8 and unlocked 8. If 10 were unlocked, unlocked would
        // stay 10.
        GameManager.Instance.N_ClearedFloorNum = GameManager.Instance.N_Selected_Floor;
        GameManager.Instance.N_Selected_Floor++;

        if (GameManager.Instance.b_Main_Story)
        {
            GameManager.Instance.N_Manage_Num = MANAGE_STAGE;

            // The unlocked floor only goes up, so replaying a lower floor never lowers it.
            if (GameManager.Instance.N_UnLockedFloorNum < GameManager.Instance.N_Selected_Floor)
                GameManager.Instance.N_UnLockedFloorNum = GameManager.Instance.N_Selected_Floor;

            GameManager.Instance.SaveData.SaveData_Play_Once_Stage = 1;
            GameManager.Instance.Save();
        }
        else
            GameManager.Instance.N_Manage_Num = MANAGE_STAGE_INFINITY;


        yield return new WaitForSeconds(0.2f);
        g_CameraManagerScript.ChangeCameraOrthoSize(GameManager.Instance.f_Base_Orthogonal_Size, 0, 1.2f);

        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_GAME_START);

        yield return new WaitForSeconds(0.4f);
        SceneManager.LoadSceneAsync(MOVE_TO_INGAME_SCENE);

    }

    /// <summary>
    /// The same floor advance as `NextStageStartByAdFadeInOut`, but the end-of-game angle, water
    /// effect and blur start first.
    /// </summary>
    IEnumerator NextStageStartFadeInOut()
    {
        g_MinionManagerScript.SetGameEndAngle();
        g_WaterEffectScript.EffectMoveUp();

        g_CameraManagerScript.BlurAction(0.05f, 0f, n_BlurIterations, 0.8f, 0.0f, 0.4f, n_BlurIterations);

        yield return new WaitForSeconds(0.2f);
        // Here the counters change after the 0.2-second wait, while the blur transition is already
        // running.
        GameManager.Instance.N_ClearedFloorNum = GameManager.Instance.N_Selected_Floor;
        GameManager.Instance.N_Selected_Floor++;


        if (GameManager.Instance.b_Main_Story)
        {
            GameManager.Instance.N_Manage_Num = MANAGE_STAGE;
            if (GameManager.Instance.N_UnLockedFloorNum < GameManager.Instance.N_Selected_Floor)
                GameManager.Instance.N_UnLockedFloorNum = GameManager.Instance.N_Selected_Floor;
            GameManager.Instance.SaveData.SaveData_Play_Once_Stage = 1;
            GameManager.Instance.Save();
        }
        else
            GameManager.Instance.N_Manage_Num = MANAGE_STAGE_INFINITY;

        g_CameraManagerScript.ChangeCameraOrthoSize(GameManager.Instance.f_Base_Orthogonal_Size, 0, 1.2f);

        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_GAME_START);

        yield return new WaitForSeconds(0.4f);
        SceneManager.LoadSceneAsync(MOVE_TO_INGAME_SCENE);
    }

    /// <summary>
    /// Advances the floor and loads the next in-game scene in the same frame, with no fade or
    /// waits.
    /// </summary>
    IEnumerator NextStageDirectStartFadeInOut()
    {
        GameManager.Instance.N_ClearedFloorNum = GameManager.Instance.N_Selected_Floor;
        GameManager.Instance.N_Selected_Floor++;

        if (GameManager.Instance.b_Main_Story)
        {
            GameManager.Instance.N_Manage_Num = MANAGE_STAGE;
            if (GameManager.Instance.N_UnLockedFloorNum < GameManager.Instance.N_Selected_Floor)
                GameManager.Instance.N_UnLockedFloorNum = GameManager.Instance.N_Selected_Floor;
            GameManager.Instance.SaveData.SaveData_Play_Once_Stage = 1;
            GameManager.Instance.Save();
        }
        else
            GameManager.Instance.N_Manage_Num = MANAGE_STAGE_INFINITY;


        SceneManager.LoadSceneAsync(MOVE_TO_INGAME_SCENE);

        

        // Needed only so the method can be an `IEnumerator`. The scene load has already started
        // before this line.
        yield return null;
    }

    /// <summary>
    /// Runs after a floor is cleared. The fade is 2 seconds long, but the keys are given after 1.2
    /// seconds, while the fade is still running.
    /// </summary>
    IEnumerator FloorClearFadeInOut()
    {
        obj_Floor_Clear_Player.SetActive(false);
        SetGameTopStatus(FOUNT_STATE_ON, RECORD_STATE_ON);

        // Key rewards are worked out and saved before `NextStageStart` begins `NextFloor`.
        g_CameraManagerScript.InSideFadeOut(2.0f, false);

        yield return new WaitForSeconds(1.2f);
        
        // `GetKey` finds the stage record through `N_Selected_Floor - 1`, so it reads whatever
        // floor is selected when this line runs.
        GetKey();

        NextStageStart();
    }

    public void SeasonCharacterBtnAppear(bool state)
    {
        b_SeasonCharaterBtnAppear = state;
    }

    void GetListForceDone()
    {
        b_GetRankListDone = true;
    }

    /// <summary>
    /// Lowers the blur from `startBlurSize` by `range` each pass. There is no `yield`, so it all
    /// happens in one frame and only the final call turning the blur off takes effect. With 0.7 and
    /// 0.03, the 24th pass reaches −0.02 and stops.
    /// </summary>
    void BlurDisappear(float range, float startBlurSize)
    {
        float blurRange = startBlurSize;
        // `range` must be above zero, or the value never goes below 0 and this loop does not end.
        while (true)
        {
            blurRange -= range;
            g_CameraManagerScript.SetBlurEffect(true, blurRange, n_BlurIterations);

            if (blurRange < 0)
            {
                g_CameraManagerScript.SetBlurEffect(false, 0, 0);
                break;
            }
        }
    }

    /// <summary>
    /// Runs when a stage is failed. It shows the fail panel, picks which buttons appear and where,
    /// and then builds up the blur one frame at a time. The panel's Y scale grows to 1 at the end.
    /// </summary>
    IEnumerator FailSequenceStart()
    {

        float blurRange = 0;
        
        obj_GamePlay_UI.SetActive(false);
        // The camera starts zooming to size 3 while the fail UI waits 1 second to appear.
        g_CameraManagerScript.ChangeCameraOrthoSize(3f, 3f);

        yield return new WaitForSeconds(1.0f);
        obj_Intro_UI.SetActive(true);
        obj_Intro_Key_Set.SetActive(true);
        obj_Btn_PurchaseKey.SetActive(false);
        obj_Btn_Normal_PurchaseKey.SetActive(true);
        obj_Stage_Fail.SetActive(true);

        //1. Same Floor Game Over Event
        if (GameManager.Instance.N_UnLockedFloorNum == GameManager.Instance.N_Selected_Floor)
        {
            // Counts failures only on the highest unlocked floor.
            n_SameFloorDeadCount += 1;
            // From the third failure, on floors below 60, each further failure rolls for the
            // ad-skip layout. Failing the roll does not reset the count.
            if (n_SameFloorDeadCount >= 3 && GameManager.Instance.N_UnLockedFloorNum < 60)
            {
                // Unity's integer `Random.Range` leaves out its upper bound, so the roll is 0 to
                // 100.
                int randomValue = UnityEngine.Random.Range(0, 101);
                b_UnityAdsIsReadyVideo = g_UnityAdManagerScript.ReadyUnityAdVideo();

                // The skip layout needs both a winning roll and a ready ad video. Ad readiness is
                // stored in `b_UnityAdsIsReadyVideo` before the check.
                if (randomValue < GameManager.Instance.N_SkipBtnWithAdPercent && b_UnityAdsIsReadyVideo)
                {
                    obj_Btn_StageFail_Home.transform.DOLocalMoveX(-200, 0);
                    obj_Btn_StageFail_Replay.transform.DOLocalMoveX(0, 0);
                    obj_Btn_StageFail_Next.transform.DOLocalMoveX(200, 0);
                    // Next and AD are both placed at x = 200 and both turned on below.
                    obj_Btn_StageFail_AD.transform.DOLocalMoveX(200, 0);

                    obj_Btn_StageFail_Home.SetActive(true);
                    obj_Btn_StageFail_Next.SetActive(true);
                    obj_Btn_StageFail_AD.SetActive(true);
                    obj_Btn_StageFail_Replay.SetActive(true);

                    // The count resets only when the skip layout is actually shown.
                    n_SameFloorDeadCount = 0;
                }
                else
                {
                    // The two-button layout: Home at −100 and Replay at 100, with Next and AD
                    // hidden.
                    obj_Btn_StageFail_Home.transform.DOLocalMoveX(-100, 0);
                    obj_Btn_StageFail_Replay.transform.DOLocalMoveX(100, 0);

                    obj_Btn_StageFail_Home.SetActive(true);
                    obj_Btn_StageFail_Next.SetActive(false);
                    obj_Btn_StageFail_AD.SetActive(false);
                    obj_Btn_StageFail_Replay.SetActive(true);
                }
            }
            else
            {
                obj_Btn_StageFail_Home.transform.DOLocalMoveX(-100, 0);
                obj_Btn_StageFail_Replay.transform.DOLocalMoveX(100, 0);

                obj_Btn_StageFail_Home.SetActive(true);
                obj_Btn_StageFail_Next.SetActive(false);
                obj_Btn_StageFail_AD.SetActive(false);
                obj_Btn_StageFail_Replay.SetActive(true);
            }
        }
        //2. Sub Floor Game Over Event
        else
        {
            // Failing a lower, already-unlocked floor always offers Next without an ad, in a
            // three-button row at −200, 0 and 200.
            obj_Btn_StageFail_Home.transform.DOLocalMoveX(-200, 0);
            obj_Btn_StageFail_Replay.transform.DOLocalMoveX(0, 0);
            obj_Btn_StageFail_Next.transform.DOLocalMoveX(200, 0);


            obj_Btn_StageFail_Home.SetActive(true);
            obj_Btn_StageFail_Next.SetActive(true);
            obj_Btn_StageFail_AD.SetActive(false);
            obj_Btn_StageFail_Replay.SetActive(true);
        }


        // Adds 0.3 per frame until the blur passes `f_BlurSize`. If that were 0.7, the steps are
        // 0.3, 0.6 and 0.9, so the third ends the loop.
        while (true)
        {
            blurRange += 0.3f;
            g_CameraManagerScript.SetBlurEffect(true, blurRange, n_BlurIterations);

            if (blurRange > f_BlurSize)
            {
                break;
            }
            yield return null;            
        }

        // Runs only once the blur loop has ended, so the fail panel grows after the blur is in
        // place.
        obj_Stage_Fail.transform.DOScaleY(1, 0.5f);
    }

    /// <summary>
    /// Starts the game-over ad and the fail sequence together. Neither waits for the other.
    /// </summary>
    public void StageFailStart()
    {
        StartCoroutine(ShowAds("gameover"));
        StartCoroutine(FailSequenceStart());
    }

    public void FloorClearStart()
    {
        StartCoroutine(StageClearPanelActive());
    }

    public void NextStageStart()
    {
        StartCoroutine(NextFloor());
    }

    public void ConsoleAppend(string text)
    {
    }

    /// <summary>
    /// Fills the top-five world ranking and the player's own record for the selected floor.
    /// `viewType` 0 shows the best and current times. `viewType` 1 shows only a stored best, or "NO
    /// DATA".
    /// </summary>
    public void ShowRanking(int viewType)
    {
        // The current run time is the limit minus the time left. For example, 60 minus 42.5 gives
        // 17.5.
        float currentPlayTimer = f_PlayTermTime - f_StageLimitTime;

        // The "me" icon is hidden first, so it shows only if some row is marked "me". If several
        // are, the last one sets its place.
        obj_Rank_Me_Icon.SetActive(false);

        for (int i = 0; i < rank_limit; i++)
        {
            // Column 3 holds the record, column 1 the shown ID, and column 4 the "me" mark. Rows
            // above 4 have no labels, so nothing happens for them.
            if (rank_top_info[i, 3] != null)
            {
                if (i == 0)
                {
                    t_WorldTop1_ID.text = rank_top_info[0, 1];
                    // Parsed with the invariant culture, so a record such as "12.345" reads the
                    // same in any device locale.
                    t_WorldTop1_Record.text = string.Empty + FloatToTime(float.Parse(rank_top_info[0, 3], CultureInfo.InvariantCulture.NumberFormat), "#00.000") + " s";
                    // A row with a record must also have column 4 set, because it is compared here
                    // with no null check.
                    if(rank_top_info[0, 4].Equals("me"))
                    {
                        obj_Rank_Me_Icon.SetActive(true);

                        // This puts the icon halfway between the row's number and the centre line.
                        // With the number at x 100 and the line at 500, the offset is −200, so the
                        // icon sits at 300.
                        me_Icon_x_pos = (rankNumObj[0].transform.position.x - rank_Center_Line.transform.position.x) * 0.5f;

                        obj_Rank_Me_Icon.transform.transform.position = new Vector2(rankNumObj[0].transform.position.x - me_Icon_x_pos, rankNumObj[0].transform.position.y);
                    }
                }
                else if (i == 1)
                {
                    t_WorldTop2_ID.text = rank_top_info[1, 1];
                    t_WorldTop2_Record.text = string.Empty + FloatToTime(float.Parse(rank_top_info[1, 3], CultureInfo.InvariantCulture.NumberFormat), "#00.000") + " s";
                    if (rank_top_info[1, 4].Equals("me"))
                    {
                        obj_Rank_Me_Icon.SetActive(true);

                        me_Icon_x_pos = (rankNumObj[1].transform.position.x - rank_Center_Line.transform.position.x) * 0.5f;

                        obj_Rank_Me_Icon.transform.transform.position = new Vector2(rankNumObj[1].transform.position.x - me_Icon_x_pos, rankNumObj[1].transform.position.y);
                    }
                }
                else if (i == 2)
                {
                    t_WorldTop3_ID.text = rank_top_info[2, 1];
                    t_WorldTop3_Record.text = string.Empty + FloatToTime(float.Parse(rank_top_info[2, 3], CultureInfo.InvariantCulture.NumberFormat), "#00.000") + " s";
                    if (rank_top_info[2, 4].Equals("me"))
                    {
                        obj_Rank_Me_Icon.SetActive(true);

                        me_Icon_x_pos = (rankNumObj[2].transform.position.x - rank_Center_Line.transform.position.x) * 0.5f;

                        obj_Rank_Me_Icon.transform.transform.position = new Vector2(rankNumObj[2].transform.position.x - me_Icon_x_pos, rankNumObj[2].transform.position.y);
                    }
                }
                else if (i == 3)
                {
                    t_WorldTop4_ID.text = rank_top_info[3, 1];
                    t_WorldTop4_Record.text = string.Empty + FloatToTime(float.Parse(rank_top_info[3, 3], CultureInfo.InvariantCulture.NumberFormat), "#00.000") + " s";
                    if (rank_top_info[3, 4].Equals("me"))
                    {
                        obj_Rank_Me_Icon.SetActive(true);

                        me_Icon_x_pos = (rankNumObj[3].transform.position.x - rank_Center_Line.transform.position.x) * 0.5f;

                        obj_Rank_Me_Icon.transform.transform.position = new Vector2(rankNumObj[3].transform.position.x - me_Icon_x_pos, rankNumObj[3].transform.position.y);
                    }
                }
                else if (i == 4)
                {
                    t_WorldTop5_ID.text = rank_top_info[4, 1];
                    t_WorldTop5_Record.text = string.Empty + FloatToTime(float.Parse(rank_top_info[4, 3], CultureInfo.InvariantCulture.NumberFormat), "#00.000") + " s";
                    if (rank_top_info[4, 4].Equals("me"))
                    {
                        obj_Rank_Me_Icon.SetActive(true);

                        me_Icon_x_pos = (rankNumObj[4].transform.position.x - rank_Center_Line.transform.position.x) * 0.5f;

                        obj_Rank_Me_Icon.transform.transform.position = new Vector2(rankNumObj[4].transform.position.x - me_Icon_x_pos, rankNumObj[4].transform.position.y);
                    }
                }

            }
            else
            {
                // Rows with no record show "NO DATA" in both the ID and the time.
                if (i == 0)
                {
                    t_WorldTop1_ID.text = "NO DATA";
                    t_WorldTop1_Record.text = "NO DATA";
                }
                else if (i == 1)
                {
                    t_WorldTop2_ID.text = "NO DATA";
                    t_WorldTop2_Record.text = "NO DATA";
                }
                else if (i == 2)
                {
                    t_WorldTop3_ID.text = "NO DATA";
                    t_WorldTop3_Record.text = "NO DATA";
                }
                else if (i == 3)
                {
                    t_WorldTop4_ID.text = "NO DATA";
                    t_WorldTop4_Record.text = "NO DATA";
                }
                else if (i == 4)
                {
                    t_WorldTop5_ID.text = "NO DATA";
                    t_WorldTop5_Record.text = "NO DATA";
                }
            }
        }



        //3 My Info

        t_Cur_Floor.text = string.Empty + GameManager.Instance.N_Selected_Floor + "F";

        // Save data is indexed from zero, so floor 1 is record 0.
        StageSaveData stageData = GameManager.Instance.SaveData.GetStageSaveData(GameManager.Instance.N_Selected_Floor - 1);

        if (viewType == 0)
        {
            t_MyNickName.text = GameManager.Instance.SaveData.SaveData_NickName;
            t_MyBestRecord_Time.text = string.Empty + FloatToTime(stageData.BestTime, "#00.000") + " s";
            t_MyCurRecord_Time.text = string.Empty + FloatToTime(currentPlayTimer, "#00.000") + " s";
        }
        else if(viewType == 1)
        {
            t_MyNickName.text = GameManager.Instance.SaveData.SaveData_NickName;

            // Only a best time above 0 and below 10000 is treated as real. Anything else shows "NO
            // DATA". In this view the current time is always "NO DATA".
            if (stageData.BestTime < 10000f && stageData.BestTime > 0)
            {
                t_MyBestRecord_Time.text = string.Empty + FloatToTime(stageData.BestTime, "#00.000") + " s";
                t_MyCurRecord_Time.text = "NO DATA";
            }
            else
            {
                t_MyBestRecord_Time.text = "NO DATA";
                t_MyCurRecord_Time.text = "NO DATA";
            }
        }
    }

	/// <summary>
	/// Gives keys for a clear, based on the time ratio. It awards only the gain over the floor's
	/// best stored key count, adds that to the running total, spawns the key items, saves, and
	/// reports.
	/// </summary>
	public void GetKey()
	{
        int clearedKeyCount = 0;
        int getKeyCount = 0;
        
        StageSaveData stageData = GameManager.Instance.SaveData.GetStageSaveData(GameManager.Instance.N_Selected_Floor - 1);

        if (stageData != null)
        {
            clearedKeyCount = stageData.KeyCount;
        }

		// `f_Ratio` picks 1, 2 or 3 keys between the three thresholds. A ratio below the first
		// threshold gives 0.
		if (f_Ratio >= f_TimeCheck_Percent_01 && f_Ratio < f_TimeCheck_Percent_02)
        {
            getKeyCount = 1;
        }
        else if(f_Ratio >= f_TimeCheck_Percent_02 && f_Ratio < f_TimeCheck_Percent_03)
        {
            getKeyCount = 2;
        }
        else if(f_Ratio >= f_TimeCheck_Percent_03)
        {
            getKeyCount = 3;
        }

        // With 1 key stored and 3 earned, the record becomes 3 and 2 are given. With 3 stored and
        // 2 earned, the record stays 3 and none are given.
        if(getKeyCount >= clearedKeyCount)
        {
            stageData.KeyCount = getKeyCount;
            getKeyCount = getKeyCount - clearedKeyCount;
        }
        else
        {
            stageData.KeyCount = clearedKeyCount;
            getKeyCount = 0;
        }

        // The cleared floor is copied from `N_ClearedFloorNum` as it stands at this point.
        GameManager.Instance.SaveData.SaveData_Clear_Floor = GameManager.Instance.N_ClearedFloorNum;
        // The running key total goes up only by the new gain, so replays never count the same key
        // twice.
        GameManager.Instance.SaveData.SaveData_Had_Key_Count = GameManager.Instance.SaveData.SaveData_Had_Key_Count + getKeyCount;

        // Called even when the gain is 0.
        g_ItemManagerScript.CreateKeyForFloorClear(getKeyCount);

        GameManager.Instance.Save();


        g_AchievementManagerScript.Achievement_Floor_Clear(GameManager.Instance.SaveData.SaveData_Clear_Floor);   // 업적 - 층 클리어
        g_AchievementManagerScript.LeaderBoard_rank_clear_floor(GameManager.Instance.SaveData.SaveData_Clear_Floor);   // 리더보드 - 층 클리어

        g_AchievementManagerScript.Achievement_All_Clear_With_Three_Key(GameManager.Instance.SaveData.SaveData_Had_Key_Count);	 // 업적 - 열쇠 수집 갯수
        g_AchievementManagerScript.LeaderBoard_rank_collect_key(GameManager.Instance.SaveData.SaveData_Had_Key_Count);	 // 랭킹 - 열쇠 수집 갯수로 순위

    }

	// 신규 TEXT 활성화
	public void TextNew(bool state, string sName, string sText)
    {
        // Texts are written only when showing them. Hiding keeps the old text, and the three
        // labels are turned on or off together.
        if (state)
        {
            t_Character_Name.text = string.Empty + sName;
            t_New_Character.text = string.Empty + sText;
        }
        t_Character_Name.enabled = state;
        t_New_Character.enabled = state;
        t_Season_Character.enabled = state;
    }


    // InGame 캐릭터 텍스트 활성화
    public void TextCharacterName(bool state, string sName, int preminum)
    {
        if (state)
        {
            t_Character_Name.text = string.Empty + sName;
        }

        t_Character_Name.enabled = state;

        // The season label is hidden in both branches. Any non-zero `preminum` value shows the
        // star.
        if (preminum == 0)
        {
            obj_Season_text.SetActive(false);
            t_Season_Character.enabled = false;
            obj_Preminum_Star.SetActive(false);
        }
        else
        {
            obj_Season_text.SetActive(false);
            t_Season_Character.enabled = false;
            obj_Preminum_Star.SetActive(true);            
        }
    }

    // 한정판 자원봉사자 Even TEXT 활성화
    public void SeasonCharacterTextVisible(bool state)
    {
        obj_Season_text.SetActive(state);
    }


    // 인게임 Pause 버튼 표시상태 적용
	public void PauseBtnAppearState(bool state)
    {
        obj_Btn_Pause.SetActive(state);
    }

    // 다른 게임의 상단 상태 (분수대, 기록판)
    void SetGameTopStatus(int fountState, int recordState)
    {
        // Only stores the fountain and record-board states. `GameStartFadeInOut` passes the free
        // record state, and `FloorClearFadeInOut` passes the normal one.
        n_FountState = fountState;
        n_RecordState = recordState;
    }
}
