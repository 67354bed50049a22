using UnityEngine;

/// <summary>
/// Shares a text with a screenshot through the OS share sheet. The share sheet is a plain
/// stand-in here: the call is logged.
/// </summary>
public class GeneralSharing : MonoBehaviour
{
	public void OnShareTextWithImage()
	{
		Debug.Log("GeneralSharing.OnShareTextWithImage: share sheet with text and screenshot (plain stand-in)");
	}
}
