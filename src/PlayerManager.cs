using UnityEngine;

/// <summary>
/// Inherits _ConstData only to use the code constants unqualified.
/// </summary>
public class PlayerManager : _ConstData
{
    public int player_First_Played                                                  = 0;                // 최초 시작 키
    public int player_Key_Count                                                     = 0;  			    // 현재 가지고 있는 키
    public int player_Character                                                     = 0;                // 선택된 캐릭터
    public int player_Cop_default                                                   = 0;                // 기본 캐릭터
    /// <summary>
    /// BestTime only ever rises; see BestTimeCheck.
    /// </summary>
    public int BestTime                                                             = 0;                // currentBestTime(0) -currentTime(30) -currentSartGame(1)
    
	/// <summary>
    /// 게임 시작
    /// </summary>
    public void FirstPlayStart()
    {
        player_First_Played = 1;
    }

    /// <summary>
    /// 게임 설정 - 디폴트
    /// </summary>
    public void SetPlayerDataDefault()
    {
        // Resets only the key count; the character, first-run flag and best time are left as they
        // are.
        player_Key_Count = 0;
    }

    /// <summary>
    /// 게임에 쓰이는 캐릭터 설정
    /// </summary>
    /// <param name="type">Character type.</param>
    public void SetPlayerCharacter(int type)
    {
        player_Character = type;
    }
	// 최고 기록 검증
    public void BestTimeCheck(int time)
    {
        // Uses <=, so a time equal to the record is also written; larger values count as better.
        if(BestTime <= time)
        {
            BestTime = time;
        }
    }

}
