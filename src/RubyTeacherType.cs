/// <summary>
/// Reward amounts handed to UIManagerGameScene.KeyPopupON(int rewardKey).
/// </summary>
public static class RubyTeacherType
{
	// Keys given for one rewarded video watched to the end.
	public const int AD = 1;
}
