using UnityEngine;

/// <summary>
/// Opens the Tapjoy offerwall, where players earn keys from offers. The Tapjoy SDK is not here:
/// this is a plain stand-in that logs the call.
/// </summary>
public class TapjoyManager : MonoBehaviour
{
	public void ShowOfferwall()
	{
		Debug.Log("TapjoyManager.ShowOfferwall: the offerwall SDK is not here (plain stand-in)");
	}
}
