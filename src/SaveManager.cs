/*
 * Serializable container for a player's saved progress: counters, settings flags, purchases and
 * per-stage and per-character records. Stage and character records sit in lists searched by a
 * linear scan that returns the first entry whose index or number matches, so any later duplicates
 * are ignored. GetStageSaveData and CharacterUnlockLoadData add a missing entry during lookup, so
 * reading can grow the lists. CheckCharacterUnlock and CharacterAllUnlock change only entries
 * already present.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class SaveManager
{
    public int SaveData_Key_Count;
    public int SaveData_Player_Character;
    public string SaveData_uuid;
    public string SaveData_NickName;
    public bool SaveData_HasNickName;
    public bool SaveData_Purchased_Item_AllCharacter;
    public bool SaveData_Purchased_AD_Remove;

    public int SaveData_Unlocked_Floor;
    public int SaveData_Clear_Floor;
    public int SaveData_Kill_Zombie_Count;
    public int SaveData_Had_Key_Count;
    public int SaveData_GameOver_Count;
    public int SaveData_Play_Gacha_Count;
    public int SaveData_Had_Character_Count;
    public int SaveData_Save_Survivor_Count;
    public bool SaveData_BGM_ON;
    public bool SaveData_SoundEffect_ON;
    public bool SaveData_Season_Character_01_Get;
    public bool SaveData_Season_Character_02_Get;
    public bool SaveData_Season_Character_03_Get;
    public bool SaveData_Season_Character_04_Get;
    public int SaveData_Play_Once_Stage;
    public int SaveData_GameEnd;
    public float SaveData_Best_Time;
    public string[] SaveData_CrossPromotion_Count;
    /// <summary>
    /// Initialized inline so a newly constructed instance starts with empty lists rather than null.
    /// </summary>
    public List<StageSaveData> StageSaveDatas = new List<StageSaveData>();
    public List<CharacterData> CharacterDatas = new List<CharacterData>();

    public StageSaveData GetStageSaveData(int stageIndex)
    {

        for (int a = 0; a < StageSaveDatas.Count; a++)
        {
            if (StageSaveDatas[a].StageIndex == stageIndex)
            {
                return StageSaveDatas[a];
            }
        }

        // For a missing stage, a record built with (stageIndex, 0, 5000f) is appended and
        // returned, so the next call finds it instead of creating another.
        StageSaveData newStageData = new StageSaveData(stageIndex, 0, 5000f);

        StageSaveDatas.Add(newStageData);

        return newStageData;
    }

    /// <summary>
    /// Returns true only for the change from locked to unlocked: a registered character with Unlock
    /// 0 is set to 1. Already unlocked or unregistered numbers give false, and no entry is added.
    /// </summary>
    public bool CheckCharacterUnlock(int characterNum)
    {
        for (int i = 0; i < CharacterDatas.Count; i++)
        {
            if (CharacterDatas[i].CharacterNum == characterNum)
            {
                if (CharacterDatas[i].Unlock == 0)
                {
                    CharacterDatas[i].Unlock = 1;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Reports the unlock state. An unknown number is registered on first call: unlocked only for
    /// MINION_TYPE_SECURITY, locked otherwise.
    /// </summary>
    public bool CharacterUnlockLoadData(int characterNum)
    {
        for (int i = 0; i < CharacterDatas.Count; i++)
        {
            if (CharacterDatas[i].CharacterNum == characterNum)
            {
                // Any nonzero Unlock counts as unlocked.
                if (CharacterDatas[i].Unlock == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        if (characterNum == _ConstData.MINION_TYPE_SECURITY)
        {
            CharacterData newCharacterData = new CharacterData(characterNum, 1);
            CharacterDatas.Add(newCharacterData);
            return true;
        }
        else
        {
            CharacterData newCharacterData = new CharacterData(characterNum, 0);
            CharacterDatas.Add(newCharacterData);
            return false;
        }
    }

    /// <summary>
    /// Only registered entries are set. A number not yet in the list stays absent, and a later
    /// CharacterUnlockLoadData call would add it locked unless it equals MINION_TYPE_SECURITY.
    /// </summary>
    public void CharacterAllUnlock()
    {
        for (int i = 0; i < CharacterDatas.Count; i++)
        {
            CharacterDatas[i].Unlock = 1;
        }
    }
}
