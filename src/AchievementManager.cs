using UnityEngine;

/// <summary>
/// Reports the player's running totals to the platform's achievements and leaderboards through
/// UnityEngine.Social (Google Play Games / Game Center; here a plain stand-in with no signed-in
/// user). Each method takes the total so far: achievements get it as their progress, leaderboards
/// as the score.
/// </summary>
public class AchievementManager : MonoBehaviour
{
	const string ACHIEVEMENT_ALL_CLEAR_WITH_THREE_KEY	= "achievement_all_clear_with_three_key";
	const string ACHIEVEMENT_CHARACTER_COUNT			= "achievement_character_count";
	const string ACHIEVEMENT_FLOOR_CLEAR				= "achievement_floor_clear";
	const string ACHIEVEMENT_GACHA_COUNT				= "achievement_gacha_count";
	const string ACHIEVEMENT_SURVIVOR_COUNT				= "achievement_survivor_count";

	const string LEADERBOARD_CLEAR_FLOOR				= "leaderboard_clear_floor";
	const string LEADERBOARD_COLLECT_KEY				= "leaderboard_collect_key";
	const string LEADERBOARD_NUMS_HEROES				= "leaderboard_nums_heroes";
	const string LEADERBOARD_TIMES_GATCHA				= "leaderboard_times_gatcha";

	// 업적 - 열쇠 수집 갯수
	public void Achievement_All_Clear_With_Three_Key(int count)
	{
		Social.ReportProgress(ACHIEVEMENT_ALL_CLEAR_WITH_THREE_KEY, count, null);
	}

	// 업적 - 보유 캐릭터 수
	public void Achievement_Character_Count(int count)
	{
		Social.ReportProgress(ACHIEVEMENT_CHARACTER_COUNT, count, null);
	}

	// 업적 - 층 클리어
	public void Achievement_Floor_Clear(int floor)
	{
		Social.ReportProgress(ACHIEVEMENT_FLOOR_CLEAR, floor, null);
	}

	// 업적 - 열쇠로 뽑기 횟수
	public void Achievement_Gacha_Count(int count)
	{
		Social.ReportProgress(ACHIEVEMENT_GACHA_COUNT, count, null);
	}

	// 업적 - 구출한 생존자 수
	public void Achievement_Survivor_Count(int count)
	{
		Social.ReportProgress(ACHIEVEMENT_SURVIVOR_COUNT, count, null);
	}

	// 리더보드 - 층 클리어
	public void LeaderBoard_rank_clear_floor(int floor)
	{
		Social.ReportScore(floor, LEADERBOARD_CLEAR_FLOOR, null);
	}

	// 리더보드 - 열쇠 수집 갯수
	public void LeaderBoard_rank_collect_key(int count)
	{
		Social.ReportScore(count, LEADERBOARD_COLLECT_KEY, null);
	}

	// 리더보드 - 보유 캐릭터 수
	public void LeaderBoard_rank_nums_heroes(int count)
	{
		Social.ReportScore(count, LEADERBOARD_NUMS_HEROES, null);
	}

	// 리더보드 - 뽑기 횟수
	public void LeaderBoard_rank_times_gatcha(int count)
	{
		Social.ReportScore(count, LEADERBOARD_TIMES_GATCHA, null);
	}
}
