using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Singleton on the "GameManager" object, kept across scene loads. Awake loads SaveData from
/// PlayerPrefs (or starts a new save) and copies it into the runtime fields the scenes read;
/// Save() writes SaveData back.
/// </summary>
public class GameManager : _ConstData
{
    private static GameManager instance;

    public static GameManager Instance
    {
        get { return instance; }
    }

    public SaveManager SaveData;

    public int N_keyCount;
    public int N_UnLockedFloorNum;
    public int N_ClearedFloorNum;
    public int N_Selected_Floor;
    public int N_PlayerCharacter;

    public bool B_BGM_On;
    public bool B_SoundEffect_On;

    void Awake()
    {
        // A second GameManager (the intro scene loaded again) gives way to the one already kept.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        LoadData();
    }

    void LoadData()
    {
        if (PlayerPrefs.HasKey("SaveData"))
        {
            SaveData = JsonUtility.FromJson<SaveManager>(PlayerPrefs.GetString("SaveData", ""));
        }
        else
        {
            SaveData = new SaveManager();
            SaveData.SaveData_Unlocked_Floor = 1;
            SaveData.SaveData_Player_Character = MINION_TYPE_SECURITY;
            SaveData.SaveData_BGM_ON = true;
            SaveData.SaveData_SoundEffect_ON = true;
            SaveData.CharacterUnlockLoadData(MINION_TYPE_SECURITY);
            Save();
        }

        N_keyCount = SaveData.SaveData_Key_Count;
        N_UnLockedFloorNum = SaveData.SaveData_Unlocked_Floor;
        N_ClearedFloorNum = SaveData.SaveData_Clear_Floor;
        N_Selected_Floor = N_UnLockedFloorNum;
        N_PlayerCharacter = SaveData.SaveData_Player_Character;
        B_BGM_On = SaveData.SaveData_BGM_ON;
        B_SoundEffect_On = SaveData.SaveData_SoundEffect_ON;
    }

    public void Save()
    {
        PlayerPrefs.SetString("SaveData", JsonUtility.ToJson(SaveData));
    }
}
