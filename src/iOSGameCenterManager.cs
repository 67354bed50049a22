using UnityEngine;

/// <summary>
/// Game Center sign-in on iOS. The game only fetches this component from "GameManager"; on this
/// build it does nothing (Game Center is reached through UnityEngine.Social, a plain stand-in).
/// </summary>
public class iOSGameCenterManager : MonoBehaviour
{
}
