/*
 * Runs the game scene's popups, purchase and restore rewards, ranking requests and the Android
 * back key, as one part of the UI manager class. A back-key press is routed by t_nGameState to the
 * close or back routine for the screen that state represents. Purchases and restores set unlock
 * flags in GameManager's character data and save data, then save; the ad-removal and
 * premium-character purchases then close the popup through ClosePopupUI, which reads the flag
 * PurchasedPreminumCharacter sets. Ranking sends either a GET query or an HMAC-signed POST through
 * WWWHelper, and the result handlers copy the parsed JSON into rank_top_info and rank_my_info. Key
 * reward popups store the reward count when they open and credit it when they close.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
using System.Security.Cryptography;

public partial class UIManagerGameScene : _ConstData{
    /* GameObejctScript */
    public void CharacterAllUnlock(){
        // Order matters: the purchase flag is set before SaveData.CharacterAllUnlock and Save so
        // the following Save includes it, and CheckPurchasedAllCharacter at the end reads that
        // flag to swap the all-character button for the VIP button.
        g_StageManagerScript.IsCharacterNew(true);
        GameManager.Instance.SaveData.SaveData_Purchased_Item_AllCharacter = true;
        GameManager.Instance.SaveData.CharacterAllUnlock ();
        GameManager.Instance.Save ();
        GameManager.Instance.CharacterUnlockCheck ();
        CheckPurchasedAllCharacter ();
    }

    public void PurchasedPreminumCharacter(){
        // Set before ClosePopupUI runs below, because ClosePopupUI's alert branch only puts the
        // elevator character back when this flag is true.
        b_PurchasedPreminumCharacter = true;
        // Searches by type number, not array position; n_RandomPreminumCharacter holds the
        // n_TypeNum chosen in SetPopupText's third case, so that must have run first. Only the
        // first matching entry is unlocked.
        for(int i=0; i<GameManager.Instance.g_Character_Data.Length; i++){
            if(GameManager.Instance.g_Character_Data[i].n_TypeNum == n_RandomPreminumCharacter){
                GameManager.Instance.g_Character_Data[i].n_unLocked = 1;
                break;
            }
        }
        // The result decides whether the new-character icon is raised; it is called with the same
        // type number used in the search above.
        bool isNewCharacter = GameManager.Instance.SaveData.CheckCharacterUnlock (n_RandomPreminumCharacter);
        if (isNewCharacter) {
            g_StageManagerScript.IsCharacterNew(false);
            g_StageManagerScript.CharacterNewIconActive();
        }
        GameManager.Instance.Save ();
        // Selects the bought character before ClosePopupUI rebuilds the preview from the current
        // player character.
        GameManager.Instance.N_PlayerCharacter = n_RandomPreminumCharacter;
        ClosePopupUI ();
    }

    /// <summary>
    /// Mirrors the purchase with the same unlock and save, but it does not select the character,
    /// set b_PurchasedPreminumCharacter or close a popup, so it can run while no suggestion popup
    /// is open.
    /// </summary>
    public void RestorePreminumCharacter(int characterNum){
        n_RandomPreminumCharacter = characterNum;

        for(int i=0; i<GameManager.Instance.g_Character_Data.Length; i++){
            if(GameManager.Instance.g_Character_Data[i].n_TypeNum == n_RandomPreminumCharacter){
                GameManager.Instance.g_Character_Data[i].n_unLocked = 1;
                break;
            }
        }
        bool isNewCharacter = GameManager.Instance.SaveData.CheckCharacterUnlock (n_RandomPreminumCharacter);
        if (isNewCharacter) {
            g_StageManagerScript.IsCharacterNew(false);
            g_StageManagerScript.CharacterNewIconActive();
        }
        GameManager.Instance.Save ();
    }

    private void AndroidBackBtnProcess()
    {
        // Unity reports the Android back button as KeyCode.Escape; a press is handled by the
        // branch for the current t_nGameState.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (t_nGameState)
            {
            case GAME_STATE_POPUP_ON_MAIN:
                
                // The first press slides the title out; after that, a player without a nickname
                // quits the game, and otherwise the quit popup (SetGamePopupUI with 1) is opened
                // or closed, but only while b_GamePlaying is false.
                if (b_TitleImgIn){
                    GameTitleMove(false);
                } else {
                    if(!GameManager.Instance.SaveData.SaveData_HasNickName){
                        ShotdownGame();
                    } else {
                        if (!b_GamePlaying){
                            if (!b_OnPopupUI){
                                SetGamePopupUI(true, 1);
                            } else {
                                ClosePopupUI();
                            }
                        }
                    }
                }
                break;
            case GAME_STATE_SUGGEST_PREMINUM_CHARACTER:
                ClosePopupUI();
                break;
            case GAME_STATE_POPUP_ON_CROSSPROMOTION:
                CloseCrossPromotionUI();
                break;
            case GAME_STATE_INTERNET_POPUP_ON:
                CloseInternetConnectPopup();
                break;
            case GAME_STATE_POPUP_ON_MAIN_KEY:
                KeyPopupOFF();
                break;
            // These menu screens all return to the intro by the same sequence.
            case GAME_STATE_CHARACTER_GACHA_START:
            case GAME_STATE_SETTING:
            case GAME_STATE_PURCHASE_KEY:
            case GAME_STATE_EVERY_PLAY:
            case GAME_STATE_RANKING:
                StartCoroutine(BackToIntroSequence()); 
                break;
            case GAME_STATE_FREE_AD:
                StartCoroutine(BackToIntroSequence());
                break;
            case GAME_STATE_POPUP_ON_VIDEO_REWARD:
                KeyPopupOFF();
                break;
            case GAME_STATE_CHEARACTER_SELECT_ING:
                StartCoroutine(CharacterChooseBackToSelectStageSequence());
                break;
            case GAME_STATE_CHARACTER_GACHA_END:
                StartCoroutine(CharacterChooseBackToSelectStageSequence());
                break;
            case GAME_STATE_PLAY:
                // Pausing is only offered once the UI tutorial is done, so during the tutorial the
                // key does nothing here.
                if(b_IsUITutorialDone)
                    SetGamePause(true);
                break;
            case GAME_STATE_PAUSE:
                SetGamePause(false);
                break;
            case GAME_STATE_STAGE_CLEAR:
                // b_CanInputBtn gates the exit so a press while input is blocked is ignored.
                if(b_CanInputBtn)
                    StartCoroutine(FailStageOff ());
                break;
            case GAME_STATE_COUPON:
                CloseCoupon();
                break;
            case GAME_STATE_HOME_PAUSE:
                PushHomeBtnAndroid(false);
                break;
            case GAME_STATE_POPUP_ON_CREDITS:
                // Credits sit on top of settings, so the key restores the settings screen by hand
                // and re-enables button input.
                g_GameMangerScript.SetGameState(GAME_STATE_SETTING);
                obj_Setting_UI.SetActive(true);
                obj_Credits_UI.SetActive(false);
                b_CanInputBtn = true;
                break;
            default:
                // The default branch repeats the main-popup handling for
                // GAME_STATE_SELECT_STAGE_START; any other state ignores the key.
                if (t_nGameState == GAME_STATE_SELECT_STAGE_START){
                    if (b_TitleImgIn){
                        GameTitleMove(false);
                    } else {
                        if(!GameManager.Instance.SaveData.SaveData_HasNickName){
                            ShotdownGame();
                        } else {
                            if (!b_GamePlaying){
                                if (!b_OnPopupUI){
                                    SetGamePopupUI(true, 1);
                                } else {
                                    ClosePopupUI();
                                }
                            }
                        }
                    }
                }
                break;
            }
        }
    }

    /*GameFunctions */
    /// <summary>
    /// Undoes OpenPopupUI, rebuilds the character preview, and returns to state 9006; a premium
    /// suggestion or alert closed here puts the elevator character back.
    /// </summary>
    public void ClosePopupUI(){
        SetGamePopupUI (false, 0);
        obj_Game_Popup_UI.SetActive(false);
        obj_Gacha_Popup_UI.SetActive(false);

        obj_Intro_Btns_UI.SetActive(true);
        obj_Intro_UI.SetActive(true);
        obj_Btn_Remove_AD.SetActive(true);
        obj_Btn_Free_Key.SetActive(true);

        BlurDisappear(1f, f_BlurSize);
        g_CameraManagerScript.SetUICameraActive(true);

        // The minions are rebuilt from the current player character, which
        // PurchasedPreminumCharacter and PurchasedAdRemove set just before calling here.
        g_StageManagerScript.PreviewCharacterPanelDefaultOrAd(false);
        g_MinionManagerScript.AllRemoveGameObjMinion();
        g_MinionManagerScript.PreviewPlayerCharacter();

        b_OnPopupUI = false;

        g_GameMangerScript.SetGameState(GAME_STATE_SELECT_STAGE_START);

        // These checks read t_nGameState after the SetGameState call above. The suggestion branch
        // also clears b_suggetPurchasePreminumCharacter; the alert branch does the same reset only
        // after a premium purchase.
        if (t_nGameState == GAME_STATE_SUGGEST_PREMINUM_CHARACTER) {
            b_suggetPurchasePreminumCharacter = false;
            g_StageManagerScript.SuggestPreminumCharacterDefault (false);
            g_MinionManagerScript.AllRemoveGameObjMinion ();
            g_MinionManagerScript.ElevatorPlayerCharacter ();
            g_StageManagerScript.BackPanelMoveOut ();
        } else if (t_nGameState == GAME_STATE_ALERT) {
            if(b_PurchasedPreminumCharacter){
                g_StageManagerScript.SuggestPreminumCharacterDefault (false);
                g_MinionManagerScript.AllRemoveGameObjMinion ();
                g_MinionManagerScript.ElevatorPlayerCharacter ();
                g_StageManagerScript.BackPanelMoveOut ();
            }
        }
    }

    private void SetPrevState(int curentState){
        t_nPrevState = curentState;
    }

    /// <summary>
    /// stateNum 0, 1 and 2 all select the main popup state and 3 the premium suggestion state; any
    /// other number leaves the state unchanged but still starts OpenPopupUI. Closing ignores
    /// stateNum and starts PopupUnactive, which only waits one frame.
    /// </summary>
    private void SetGamePopupUI(bool state, int stateNum){
        if (state) {
            if(stateNum == 0 || stateNum == 1 || stateNum == 2){
                g_GameMangerScript.SetGameState (GAME_STATE_POPUP_ON_MAIN);
            } else if (stateNum == 3){
                g_GameMangerScript.SetGameState (GAME_STATE_SUGGEST_PREMINUM_CHARACTER);
            }
            StartCoroutine (OpenPopupUI (stateNum));
        } else {
            StartCoroutine (PopupUnactive ());
        }
    }

    /// <summary>
    /// Coroutine form of SetPopupText's first two cases, selected by the POPUP_UI_ constants; the
    /// other cases do nothing, and the routine ends after one frame.
    /// </summary>
    IEnumerator PopupActive(int stateNum){
        switch (stateNum) {
        case POPUP_UI_GAME:
            obj_Game_Popup_UI.SetActive(true);
            t_Popup.text = text_Quit;
            g_CameraManagerScript.SetUICameraActive (false);
            break;
        case POPUP_UI_GACHA:
            obj_Gacha_Popup_UI.SetActive(true);
            t_Gacha_Popup.text = text_Remove_AD;
            g_StageManagerScript.PreviewCharacterPanelDefaultOrAd (true);
            g_MinionManagerScript.AllRemoveGameObjMinion ();
            g_MinionManagerScript.RemoveAdCharacter ();
            break;
        case POPUP_UI_GACHA_AD:
            break;
        case POPUP_UI_GUESS_PREMINUM:
            break;
        default:
            break;
        }
        yield return null;
    }

    IEnumerator PopupUnactive(){

        yield return null;
    }

    /// <summary>
    /// 1 shows the quit popup, 2 the ad-removal offer with its character preview, 3 a randomly
    /// chosen premium character offer; other values change nothing.
    /// </summary>
    public void SetPopupText(int stateNum){
        if (stateNum == 1) {
            obj_Game_Popup_UI.SetActive (true);
            t_Popup.text = text_Quit;
            g_CameraManagerScript.SetUICameraActive (false);
        } else if (stateNum == 2) {
            obj_Gacha_Popup_UI.SetActive (true);
            t_Gacha_Popup.text = text_Remove_AD;
            g_StageManagerScript.PreviewCharacterPanelDefaultOrAd (true);
            g_MinionManagerScript.AllRemoveGameObjMinion ();
            g_MinionManagerScript.RemoveAdCharacter ();
        } else if (stateNum == 3) {
            // Two passes with one filter: the first counts premium, still-locked characters other
            // than the samurai to size the array, the second stores their indices into
            // g_Character_Data. Example: if entries 1 and 3 qualify, cnt is 2 and charList is {1,
            // 3}.
            int cnt = 0;
            int cnt2 = 0;
            for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++) {
                if (GameManager.Instance.g_Character_Data [i].n_Preminum == 1
                    && GameManager.Instance.g_Character_Data [i].n_unLocked == 0
                    && GameManager.Instance.g_Character_Data [i].n_TypeNum != MINION_TYPE_SAMURAI) {
                    cnt++;
                }
            }
            int[] charList = new int[cnt];
            for (int i = 0; i < GameManager.Instance.g_Character_Data.Length; i++) {
                if (GameManager.Instance.g_Character_Data [i].n_Preminum == 1
                    && GameManager.Instance.g_Character_Data [i].n_unLocked == 0
                    && GameManager.Instance.g_Character_Data [i].n_TypeNum != MINION_TYPE_SAMURAI) {
                    charList [cnt2] = i;
                    cnt2++;
                }
            }
            // rand is a position in charList, mapped back to a g_Character_Data index through
            // charList[rand].
            int rand = g_MinionManagerScript.RandomRange (0, cnt - 1);

            string characterName = GameManager.Instance.g_Character_Data [charList [rand]].s_Name;
            // The purchaser receives the chosen type number, and n_RandomPreminumCharacter keeps
            // the same number for PurchasedPreminumCharacter to unlock on success.
            g_PurchaserManagerScript.SetTargetPremiumCharacter(GameManager.Instance.g_Character_Data [charList [rand]].n_TypeNum);

            obj_Gacha_Popup_UI.SetActive (true);
            // The localized prompt is followed by the character name in quotes on a new line.
            t_Gacha_Popup.text = text_Preminum_Character + " \n\"" + characterName + "\" ?";
            g_StageManagerScript.SuggestPreminumCharacterDefault (true);
            g_MinionManagerScript.AllRemoveGameObjMinion ();
            g_MinionManagerScript.SuggestPreminumCharacter (GameManager.Instance.g_Character_Data[charList[rand]].n_TypeNum);
            n_RandomPreminumCharacter = GameManager.Instance.g_Character_Data[charList[rand]].n_TypeNum;
        } 
    }

    public void NextStageStartByAd(){
        StartCoroutine (NextFloorMenuGo());
    }

    public void StopBgmInGame(){
        g_AudioManagerScript.ToVideoShow();
    }

    public void PlayBgmInGame(){
         // Paired with StopBgmInGame around a video; music resumes as gameplay or waiting music
         // depending on b_NowStateInGame.
         if(b_NowStateInGame){
            g_AudioManagerScript.ToGamePlaying(1f);
        } else {
            g_AudioManagerScript.ToGameWait(1f);
        }
    }

    public void KeyPopupON(int rewardKey){
        
        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_BUTTON);

        // The count is only stored here; KeyPopupOFF credits it, so keys are granted when the
        // popup closes. Stage select maps to GAME_STATE_POPUP_ON_MAIN_KEY, the free-ad screen to
        // video reward and an alert to coupon reward; in any other state only the count and
        // b_OnPopupUI change.
        n_RewardKeyCount = rewardKey;
        ConsoleAppend("KeyPopupON : " + t_nGameState + " rewardKey : " + rewardKey);
        if (t_nGameState == GAME_STATE_SELECT_STAGE_START) {
            if (t_nGameState == GAME_STATE_SELECT_STAGE_START) {
                g_GameMangerScript.SetGameState (GAME_STATE_POPUP_ON_MAIN_KEY);
            }
            // string.Empty + rewardKey turns the number into text, so 3 becomes "3".
            t_RewardKey.text = string.Empty + rewardKey;
            obj_Game_KeyPopup_UI.SetActive (true);
            obj_Intro_UI.SetActive (true);
            obj_Stage_Fail.SetActive (false);
            obj_Btn_PurchaseKey.SetActive (false);
            obj_Btn_Normal_PurchaseKey.SetActive (true);
            obj_Intro_Btns_UI.SetActive (false);
            obj_Btn_Remove_AD.SetActive (false);
            obj_Btn_Free_Key.SetActive (false);
            // From stage select the popup hides the intro buttons and blurs the scene;
            // KeyPopupOFF's first branch restores both.
            g_CameraManagerScript.SetBlurEffect (true, f_BlurSize, n_BlurIterations);
            g_CameraManagerScript.SetUICameraActive (false);
        } else if (t_nGameState == GAME_STATE_FREE_AD) {
            g_GameMangerScript.SetGameState (GAME_STATE_POPUP_ON_VIDEO_REWARD);
            t_RewardKey.text = string.Empty + rewardKey;
            obj_Game_KeyPopup_UI.SetActive (true);
            obj_FreeAd_UI.SetActive (false);
            obj_Btn_PurchaseKey.SetActive (false);
            obj_Btn_Normal_PurchaseKey.SetActive (true);
            obj_Btn_Back.SetActive (false);
        } else if (t_nGameState == GAME_STATE_ALERT) {
            g_GameMangerScript.SetGameState (GAME_STATE_POPUP_ON_COUPON_REWARD);
            t_RewardKey.text = string.Empty + rewardKey;
            obj_Game_KeyPopup_UI.SetActive (true);
            obj_FreeAd_UI.SetActive (false);
            obj_Btn_PurchaseKey.SetActive (false);
            obj_Btn_Normal_PurchaseKey.SetActive (true);
            obj_Btn_Back.SetActive (false);
        }
        b_OnPopupUI = true;
    }

    public void KeyPopupOFF(){

        // Each branch credits n_RewardKeyCount and returns to the state the popup came from: stage
        // select, the free-ad screen or settings. In any other state only the sound plays and the
        // gacha badges are refreshed.
        g_AudioManagerScript.Audio_Play_Effect(AUDIO_EFFECT_GET_COIN);

        if (t_nGameState == GAME_STATE_POPUP_ON_MAIN_KEY) {
            PlusPlayerKey (n_RewardKeyCount);
            obj_Game_KeyPopup_UI.SetActive (false);
            obj_Btn_PurchaseKey.SetActive (true);
            obj_Btn_Normal_PurchaseKey.SetActive (false);
            obj_Intro_Btns_UI.SetActive (true);
            obj_Intro_UI.SetActive (true);
            obj_Btn_Remove_AD.SetActive (true);
            obj_Btn_Free_Key.SetActive (true);
            BlurDisappear (1f, f_BlurSize);
            g_CameraManagerScript.SetUICameraActive (true);
            g_MinionManagerScript.AllRemoveGameObjMinion ();
            g_MinionManagerScript.PreviewPlayerCharacter ();
            b_OnPopupUI = false;
            g_GameMangerScript.SetGameState (GAME_STATE_SELECT_STAGE_START);
        } else if (t_nGameState == GAME_STATE_POPUP_ON_VIDEO_REWARD) {
            g_GameMangerScript.SetGameState (GAME_STATE_FREE_AD);
            PlusPlayerKey (n_RewardKeyCount);
            obj_Game_KeyPopup_UI.SetActive (false);
            obj_FreeAd_UI.SetActive (true);
            obj_Btn_PurchaseKey.SetActive (true);
            obj_Btn_Normal_PurchaseKey.SetActive (false);
            obj_Btn_Back.SetActive (true);
        } else if (t_nGameState == GAME_STATE_POPUP_ON_COUPON_REWARD) {
            g_GameMangerScript.SetGameState (GAME_STATE_SETTING);
            PlusPlayerKey (n_RewardKeyCount);
            obj_Game_KeyPopup_UI.SetActive (false);
            obj_Btn_PurchaseKey.SetActive (true);
            obj_Btn_Normal_PurchaseKey.SetActive (false);
            obj_Setting_UI.SetActive (true);
            obj_Btn_Back.SetActive (true);
        }
        // Runs after the credit so the gacha badges reflect the new key total.
        GachaRedNewIconActive ();
    }

    private void KeyPopupUnactiveToNextFloor(){
        // Grants one fixed key, ignoring n_RewardKeyCount, and leaves the game state unchanged.
        PlusPlayerKey (1);
        obj_Game_KeyPopup_UI.SetActive (false);
        obj_Intro_Btns_UI.SetActive (true);
        g_CameraManagerScript.SetUICameraActive (true);
    }

    public void ShotdownGame(){
        // Saves before quitting so progress is written, then schedules local notifications with
        // the given delays.
        GameManager.Instance.Save ();
        Application.Quit ();
        g_NotificationAndroidScript.createNotification24 (86400);//1day
        g_NotificationAndroidScript.createNotification72 (259200);//3day
        g_NotificationAndroidScript.createNotification148 (532800);
    }

    private void GachaRedNewIconActive(){
        // Both gacha badges follow one threshold: 6 keys hides them, 7 or more shows them.
        if (GameManager.Instance.N_keyCount >= 7) {
            obj_Gacha_New_01.SetActive(true);
            obj_Gacha_New_02.SetActive(true);
        } else {
            obj_Gacha_New_01.SetActive(false);
            obj_Gacha_New_02.SetActive(false);
        }
    }
    private void SettingNewIconActive(bool state){
        obj_Setting_New.SetActive (state);
    }
    public void ShareScreenShot(){
        g_ShareScreenManagerScript.OnShareTextWithImage();
    }
    public void NavigateTo(int level){
        // level is a scene build index.
        SceneManager.LoadScene (level);
    }

    public void CheckPurchasedAllCharacter(){
        // The all-character button and the VIP button are never shown together; the saved purchase
        // flag alone picks one.
        if(!GameManager.Instance.SaveData.SaveData_Purchased_Item_AllCharacter){
            obj_Btn_AllCharacter.SetActive(true);
            obj_Btn_VIP.SetActive(false);
        } else {
            obj_Btn_AllCharacter.SetActive(false);
            obj_Btn_VIP.SetActive(true);
        }
    }

    public void PurchasedAdRemove(){
        // Ad removal also unlocks the samurai, found by type number; SetPopupText's premium list
        // excludes that type, so it is never offered as a premium character.
        for(int i=0; i<GameManager.Instance.g_Character_Data.Length; i++){
            if(GameManager.Instance.g_Character_Data[i].n_TypeNum == MINION_TYPE_SAMURAI){
                GameManager.Instance.g_Character_Data[i].n_unLocked = 1;
                break;
            }
        }
        bool isNewCharacter = GameManager.Instance.SaveData.CheckCharacterUnlock (MINION_TYPE_SAMURAI);
        if (isNewCharacter) {
            g_StageManagerScript.IsCharacterNew(true);
            g_StageManagerScript.CharacterNewIconActive();
        }
        // ShowAds checks this flag and stops showing ads once it is true; it is set before Save so
        // the save includes it.
        GameManager.Instance.SaveData.SaveData_Purchased_AD_Remove = true;
        GameManager.Instance.Save ();
        // The samurai is selected before ClosePopupUI rebuilds the preview, and SetAdFreeKeyBtnIn
        // runs only after the popup has closed.
        GameManager.Instance.N_PlayerCharacter = MINION_TYPE_SAMURAI;
        ClosePopupUI ();
        SetAdFreeKeyBtnIn (0f);
    }

    /// <summary>
    /// Applies the same unlock and flag as the purchase but leaves the selected character and the
    /// open UI untouched.
    /// </summary>
    public void RestoreAdRemove(){
        for(int i=0; i<GameManager.Instance.g_Character_Data.Length; i++){
            if(GameManager.Instance.g_Character_Data[i].n_TypeNum == MINION_TYPE_SAMURAI){
                GameManager.Instance.g_Character_Data[i].n_unLocked = 1;
                break;
            }
        }
        bool isNewCharacter = GameManager.Instance.SaveData.CheckCharacterUnlock (MINION_TYPE_SAMURAI);
        if (isNewCharacter) {
            g_StageManagerScript.IsCharacterNew(true);
            g_StageManagerScript.CharacterNewIconActive();
        }
        GameManager.Instance.SaveData.SaveData_Purchased_AD_Remove = true;
        GameManager.Instance.Save ();
    }

    //Rank Scripts Start
    private void GetAllRankInfo(){
        // Clear time is f_PlayTermTime minus f_StageLimitTime, e.g. 60 minus 41.5 gives 18.5.
        float clearTime = f_PlayTermTime - f_StageLimitTime;
        // Stage save data is indexed from zero while floors count from one, hence the minus one.
        StageSaveData saveData = GameManager.Instance.SaveData.GetStageSaveData (GameManager.Instance.N_Selected_Floor - 1);
        // Lower is better: with a best of 20.0, a clear of 18.5 replaces it, is posted with the
        // player's record and is saved even offline; otherwise only the top list is fetched, and
        // nothing is sent without a connection.
        if (saveData.BestTime > clearTime) {
            saveData.BestTime = clearTime;
            if(GetInternetCheck()){
                GetTopRankingListWithMe (clearTime);
            }
            GameManager.Instance.Save ();
        } else if (GetInternetCheck()) {
            GetTopRankingList ();
        }
    }

    private void GetTopRankingList(){
        WWWHelper call = WWWHelper.Instance;

        // GET query with key, floor as table, device uuid, row limit and ascending order; it
        // carries no hash because nothing is recorded.
        rank_Get_url = rank_server_info_url
            + "?key=" + rank_key
            + "&table=" + GameManager.Instance.N_Selected_Floor
            + "&uuid=" + GameManager.Instance.SaveData.SaveData_uuid
            + "&limit=" + rank_limit
            + "&order=" + rank_order_asc;
        call.get (http_id_rank_info, rank_Get_url);
    }
    private void GetTopRankingListWithMe(float clearTime){
        WWWHelper call = WWWHelper.Instance;

        // The signed text joins key, floor, uuid and clear time with '|', e.g. key|3|uuid|18.5;
        // nickname, country and the other form fields are not part of it. Both this and the record
        // field use clearTime.ToString(), so they hold the same text.
        rank_message = rank_key + "|"
            + GameManager.Instance.N_Selected_Floor + "|"
            + GameManager.Instance.SaveData.SaveData_uuid + "|"
            + clearTime;
        rank_hash = CreateHashKey (rank_message, rank_secret);
        Dictionary<string, string> formData = new Dictionary<string, string> ();
        formData.Add ("key", rank_key);
        formData.Add ("table", GameManager.Instance.N_Selected_Floor.ToString());
        formData.Add ("uuid", GameManager.Instance.SaveData.SaveData_uuid);
        formData.Add ("nickname", GameManager.Instance.SaveData.SaveData_NickName);
        // Country is filled with the device's system language name.
        formData.Add ("country", Application.systemLanguage.ToString());
        formData.Add ("record", clearTime.ToString());
        formData.Add ("limit", rank_limit.ToString ());
        formData.Add ("hash", rank_hash.ToString());
        formData.Add ("order", rank_order_asc);
        call.post (http_id_rank_record, rank_server_release_url, formData);
    }

    private string CreateHashKey(string message, string secret)
    {
        // A null secret becomes empty. Both strings are encoded as ASCII, where characters outside
        // ASCII become '?', and the 32-byte HMAC-SHA256 digest is returned as a 44-character
        // Base64 string.
        secret = secret ?? "";
        var encoding = new System.Text.ASCIIEncoding();
        byte[] keyByte = encoding.GetBytes (secret);
        byte[] messageBytes = encoding.GetBytes (message); 
        byte[] hashmessage;
        string strAscii;
        using (var hmacsha256 = new HMACSHA256 (keyByte)) {
            hashmessage = hmacsha256.ComputeHash (messageBytes);
            strAscii = Convert.ToBase64String (hashmessage);
        }
            
        return strAscii;
    }
    public void RankInfoResult(string text){
        // Expects a JSON array; rows 0 to rank_limit-1 fill rank_top_info's columns rank,
        // nickname, country, score and user type. Missing rows are set to null so a shorter list
        // clears rows from an earlier response.
        json_Info = SimpleJSON.JSONNode.Parse (text);
        for(int i=0; i<rank_limit; i++){
            if (json_Info [i] != null) {
                rank_top_info [i, 0] = json_Info [i] ["rank"].Value;
                rank_top_info [i, 1] = json_Info [i] ["nickname"].Value;
                rank_top_info [i, 2] = json_Info [i] ["country"].Value;
                rank_top_info [i, 3] = json_Info [i] ["score"].Value;
                rank_top_info [i, 4] = json_Info [i] ["user_type"].Value;
            } else {
                rank_top_info [i, 0] = null;
                rank_top_info [i, 1] = null;
                rank_top_info [i, 2] = null;
                rank_top_info [i, 3] = null;
                rank_top_info [i, 4] = null;
            }
        }
    }

    /// <summary>
    /// Expects an object whose "my" entry fills the first four slots of rank_my_info, without user
    /// type, and whose "ranking" array is copied like RankInfoResult's rows.
    /// </summary>
    private void RankInfoMeWithResult(string text){
    
        json_Info = SimpleJSON.JSONNode.Parse (text);
        rank_my_info[0] = json_Info ["my"] ["rank"].Value;
        rank_my_info[1] = json_Info ["my"] ["nickname"].Value;
        rank_my_info[2] = json_Info ["my"] ["country"].Value;
        rank_my_info[3] = json_Info ["my"] ["score"].Value;

        for (int i = 0; i < rank_limit; i++) {
            if (json_Info ["ranking"] [i] != null) {
                rank_top_info [i, 0] = json_Info ["ranking"] [i] ["rank"].Value;
                rank_top_info [i, 1] = json_Info ["ranking"] [i] ["nickname"].Value;
                rank_top_info [i, 2] = json_Info ["ranking"] [i] ["country"].Value;
                rank_top_info [i, 3] = json_Info ["ranking"] [i] ["score"].Value;
                rank_top_info [i, 4] = json_Info ["ranking"] [i] ["user_type"].Value;  
            } else {
                rank_top_info [i, 0] = null;
                rank_top_info [i, 1] = null;
                rank_top_info [i, 2] = null;
                rank_top_info [i, 3] = null;
                rank_top_info [i, 4] = null;
            }
        }
    }
    //Rank Scripts End

    //Purchase Scripts Start
    private void SetAccountIdName(string id, string name){
        account_id = id;
        account_name = name;
    }

    private void PurchaseSendRequestResult(string text){
        json_Info = SimpleJSON.JSONNode.Parse (text);
        // Any state equal to or sorting after "SUCCESS" under culture-sensitive comparison takes
        // the success branch and stores unique_id. Both branches set b_AlertPrograssDone; only the
        // success flag differs.
        string state = json_Info ["state"].Value;
        if (state.CompareTo ("SUCCESS") > -1) {
            ConsoleAppend ("RequestResult success: " + state);
            unique_id = json_Info ["unique_id"].Value;
            b_PrucahseRequestSuccess = true;
            b_AlertPrograssDone = true;
        } else {
            b_PrucahseRequestSuccess = false;
            b_AlertPrograssDone = true;
        }
    }

    private void PurchaseReward(){
        // Items 0 to 2 grant 50, 250 and 600 keys, 3 unlocks all characters, 4 removes ads, and
        // any other value, negatives included, buys the premium character chosen in SetPopupText.
        if(purchase_item_num == 0){
            PlusPlayerKey (50);
        } else if (purchase_item_num == 1){
            PlusPlayerKey (250);
        } else if (purchase_item_num == 2){
            PlusPlayerKey (600);
        } else if (purchase_item_num == 3){
            CharacterAllUnlock ();
        } else if (purchase_item_num == 4){
            PurchasedAdRemove ();
        } else {
            PurchasedPreminumCharacter();
        }
    }
    public string AES_decrypt(string Input, string key)
    {
        // AES in CBC mode with PKCS7 padding; the key string's UTF-8 bytes must form a valid AES
        // key length, and Input must be Base64 text.
        RijndaelManaged aes = new RijndaelManaged();
        aes.KeySize = 256;
        aes.BlockSize = 128;
        aes.Mode = CipherMode.CBC;
        aes.Padding = PaddingMode.PKCS7;
        aes.Key = System.Text.Encoding.UTF8.GetBytes(key);
        aes.IV = new byte[16];
        var decrypt = aes.CreateDecryptor();
        byte[] xBuff = null;
        using (var ms = new System.IO.MemoryStream())
        {
            // Disposing the CryptoStream before ms.ToArray() flushes the final block and strips
            // the padding; reading the buffer inside this using would miss the last block.
            using (var cs = new CryptoStream(ms, decrypt, CryptoStreamMode.Write))
            {
                byte[] xXml = Convert.FromBase64String(Input);
                cs.Write(xXml, 0, xXml.Length);
            }
            xBuff = ms.ToArray();
        }
        // The decrypted bytes are read back as UTF-8 text.
        String Output = System.Text.Encoding.UTF8.GetString(xBuff);
        return Output;
    }
    //Purchase Srcipts End

    //IAP Start
    public void SetInappPriceText(int index, string title, string price){
        // An empty title leaves IAPList unchanged but the price label is still set. Indexes 0 to 4
        // each have their own label, and every index from 5 up writes the premium character label.
        if (title.Length > 0) {
            GameManager.Instance.IAPList [index, 0] = title;
            GameManager.Instance.IAPList [index, 1] = price;
        }
        if (index == 0) {
            t_Price_Key_50.text = price;
        } else if (index == 1) {
            t_Price_Key_100.text =  price;
        } else if (index == 2) {
            t_Price_Key_300.text = price;
        } else if (index == 3) {
            t_Price_Unlock_All_Characters.text =  price;
        } else if (index == 4) {
            t_Price_Ad_Remove.text = price;
        } else if (index >= 5) {
            t_Price_Preminum_Character.text = price;
        }

    }
    // IAP End

    //GooglePlayServices Start

    public void ShowAchievemebtsUI(){
        // Online, SetSkipPass(true) is called before the Google Play achievements UI opens;
        // offline, an alert with the disconnected text appears instead.
        if (GetInternetCheck ()) {
            SetSkipPass (true);
            g_GooglePlayControllerScript.ShowAchievemebtsUI ();
        } else {
            AlertPopupPrograssON ();
            AlertPopupSwitch (1, text_Internet_Disconnect);
        }
    }

    public void TouchAchievementOnNotGoogleLogin(){
        // Only records the touch in a flag.
        b_TouchAchievementOnNotGoogleLogin = true;
    }

    public void TouchLeaderboadOnNotGoogleLogin(){
        b_TouchLeaderboadOnNotGoogleLogin = true;
    }

    public void ShowLeaderboardUI(){
        // Same check and fallback as ShowAchievemebtsUI, for the leaderboard UI.
        if(GetInternetCheck()){
            SetSkipPass(true);
            g_GooglePlayControllerScript.ShowLeaderBoardUI ();
        } else {
            AlertPopupPrograssON();
            AlertPopupSwitch(1, text_Internet_Disconnect);
        }
    }
    //GooglePlayServices End

    public void StageAllUnlock(){
        // Marks floor 99 cleared and floor 100 unlocked, one past the cleared floor, then saves.
        GameManager.Instance.N_ClearedFloorNum = 99;
        GameManager.Instance.N_UnLockedFloorNum = 100;
        GameManager.Instance.Save ();
    }
    private IEnumerator ShowAds(string type) {
        // An ad is shown only on floors above _ADUnlockStage while ad removal is unbought; the
        // coroutine ends on its first step either way.
        if (GameManager.Instance.N_Selected_Floor > _ADUnlockStage && !GameManager.Instance.SaveData.SaveData_Purchased_AD_Remove ) {
            SetSkipPass (true);
            g_GoogleAdsManagerScript.Show ();
        }
        yield break;
    }

    static void LogTokenResult (Dictionary<string, object> dic){
        // Logs only when the status equals PlayRENREVIA.ResultType.SUCCESS; a success entry must
        // also contain "time", and a dictionary without "status" throws KeyNotFoundException.
        if (dic ["status"].Equals (PlayRENREVIA.ResultType.SUCCESS)) {
            Debug.Log("token=>received");
            Debug.Log(string.Format("time=>{0}", dic ["time"].ToString()));
        }
    }
}
