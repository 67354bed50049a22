using UnityEngine;

/// <summary>
/// Opens the platform's achievements and leaderboard screens (Google Play Games through
/// UnityEngine.Social; here a plain stand-in that records the call).
/// </summary>
public class GooglePlayController : MonoBehaviour
{
	public void ShowAchievemebtsUI()
	{
		Social.ShowAchievementsUI();
	}

	public void ShowLeaderBoardUI()
	{
		Social.ShowLeaderboardUI();
	}
}
