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

    public const int ON = 1;

    public SaveManager SaveData;

    public int N_keyCount;
    public int N_UnLockedFloorNum;
    public int N_ClearedFloorNum;
    public int N_Selected_Floor;
    public int N_PlayerCharacter;

    public bool B_BGM_On;
    public bool B_SoundEffect_On;

    // 맵 크기와 층 수
    public int N_ArrayMinionXWidth = 7;
    public int N_ArrayMinionYHight = 9;
    public int N_MapStartXWidth = 0;
    public int N_MapLastXWidth = 6;
    public int N_MapStartYHeight = 0;
    public int N_MapLastYHeight = 8;
    public int N_NoMoreFloorNum = 5;                    // 마지막 층 + 1

    // 현재 층 (StageJson/FloorDB)
    public float F_FloorLimitTime;
    public int N_Floor_Stage_Count;
    public int N_Floor_Stage_Play_Count;
    public int N_PlayerSightRange;
    public int N_Next_Floor_Need_Key_Count;
    public int N_VictimCount;
    public float F_BestTime;
    public int N_SaveCount;
    public int N_CurLevel;

    // 캐릭터
    public float F_MinionMoveSpeed = 3.0f;
    public float F_MinionBoostTime = 6.0f;
    public g_Character_Struct[] g_Character_Data;
    public List<int> CharacterList = new List<int>();   // 가챠로 나오는 캐릭터 (프리미엄 제외)
    public int N_SeasonCharacterPercent = 10;
    public int N_SkipBtnWithAdPercent = 30;
    public int n_CanPurchaseMinionChance;

    public float f_Base_Orthogonal_Size = 4.5f;
    public int N_Manage_Num;
    public bool b_Main_Story = true;
    public bool b_Tutorial_Clear;

    // 서버 정보 (오프라인 기본값)
    public bool B_server_info_View_CrossPromotion;
    public int N_server_info_CrossPromotion_percent;
    public int N_server_info_season_character;
    public string[] a_CrossPromotionImg = { "cross_01", "cross_02", "cross_03" };

    public string[,] IAPList = new string[6, 2];        // 상품 이름, 가격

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

    /// <summary>
    /// One entry per playable character. The premium ones are those the shop sells by name and the
    /// samurai of the ad removal; the gacha gives the others.
    /// </summary>
    void SetCharacterData()
    {
        string[] names = { "Security", "Yellow", "Red", "Blue", "Green", "Angel", "Devil", "Chainsawer",
            "Mightranger Black", "Mightranger Blue", "Mightranger Pink", "Mightranger Red", "Mightranger Yellow",
            "Putin", "Trump", "Obama", "Supreme", "Runner", "Skelly", "Footballplayer", "Libre", "Peanutman",
            "Chickenman", "Goldsklly", "Mrsushi", "Nachos", "Nurse", "Baseball", "Roadman", "Chef", "Man Of Skin",
            "Astronaut", "Superrobot", "Swat", "Timberman", "Colonel", "Policeman", "Samurai" };
        int[] preminum = { MINION_TYPE_NURSE, MINION_TYPE_BASEBALL, MINION_TYPE_ROADMAN, MINION_TYPE_CHEF,
            MINION_TYPE_MAN_OF_SKIN, MINION_TYPE_ASTRONAUT, MINION_TYPE_SUPERROBOT, MINION_TYPE_SWAT,
            MINION_TYPE_TIMBERMAN, MINION_TYPE_COLONEL, MINION_TYPE_POLICEMAN, MINION_TYPE_SAMURAI };

        g_Character_Data = new g_Character_Struct[names.Length];
        CharacterList.Clear();
        for (int i = 0; i < names.Length; i++)
        {
            int type = MINION_TYPE_SECURITY + i;
            int isPreminum = System.Array.IndexOf(preminum, type) >= 0 ? 1 : 0;
            g_Character_Data[i] = new g_Character_Struct(type, names[i], 1, 3.0f, 5.0f, 6.0f, 0, isPreminum, 10);
            if (isPreminum == 0)
            {
                CharacterList.Add(type);
            }
        }
        CharacterUnlockCheck();
    }

    /// <summary>
    /// Copies the save's unlocks into the table; an unseen character is registered in the save.
    /// </summary>
    public void CharacterUnlockCheck()
    {
        for (int i = 0; i < g_Character_Data.Length; i++)
        {
            g_Character_Data[i].n_unLocked = SaveData.CharacterUnlockLoadData(g_Character_Data[i].n_TypeNum) ? 1 : 0;
        }
    }

    /// <summary>
    /// Clears the progress: a new save, written at once.
    /// </summary>
    public void GameDataClear()
    {
        PlayerPrefs.SetString("SaveData", "");
        LoadData();
    }

    public void SetCanPurchaseMinionChanceOnOff(int onOff)
    {
        n_CanPurchaseMinionChance = onOff;
    }

    public string SuffleCrossPromotionImg()
    {
        return a_CrossPromotionImg[Random.Range(0, a_CrossPromotionImg.Length)];
    }

    void LoadData()
    {
        if (PlayerPrefs.GetString("SaveData", "") != "")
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
        SetCharacterData();
    }

    public void Save()
    {
        PlayerPrefs.SetString("SaveData", JsonUtility.ToJson(SaveData));
    }
}
