/// <summary>
/// Kinds of ad MyAdsManager can show.
/// </summary>
public enum eMyAdsTypes
{
	VIDEO
}
