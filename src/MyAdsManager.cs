using System;
using UnityEngine.Advertisements;

/// <summary>
/// The game's ad wrapper for rewarded videos (a plain singleton, not a component). It hands on to
/// Unity Ads, which is a plain stand-in here, and reports each result to the callback set last:
/// true only for a video watched to the end.
/// </summary>
public class MyAdsManager
{
	const string PLACEMENT_REWARDED_VIDEO = "rewardedVideo";

	private static MyAdsManager instance;

	public static MyAdsManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new MyAdsManager();
			}
			return instance;
		}
	}

	Action<eMyAdsTypes, bool> g_ResultCallback;

	public void SetCallback(Action<eMyAdsTypes, bool> callback)
	{
		g_ResultCallback = callback;
	}

	public bool IsAdsAvailable(eMyAdsTypes adsType)
	{
		return Advertisement.isInitialized && Advertisement.IsReady();
	}

	public void ShowAds(eMyAdsTypes adsType)
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = (ShowResult result) => OnShowResult(adsType, result);
		Advertisement.Show(PLACEMENT_REWARDED_VIDEO, options);
	}

	// Skipped and Failed both count as not watched.
	void OnShowResult(eMyAdsTypes adsType, ShowResult result)
	{
		if (g_ResultCallback != null)
		{
			g_ResultCallback(adsType, result == ShowResult.Finished);
		}
	}
}
