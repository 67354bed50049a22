using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows an interstitial ad between floors (AdMob in the store build). Here it goes through the
/// Unity Ads stand-in: the ad shows and closes on a later frame, and both are logged.
/// </summary>
public class GoogleAdsManager : MonoBehaviour
{
	const string PLACEMENT_INTERSTITIAL = "video";

	public void Show()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = OnInterstitialClosed;
		Advertisement.Show(PLACEMENT_INTERSTITIAL, options);
	}

	void OnInterstitialClosed(ShowResult result)
	{
		Debug.Log("GoogleAdsManager: interstitial closed (" + result + ")");
	}
}
