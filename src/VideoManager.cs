using UnityEngine;

/// <summary>
/// Plays the intro video of a floor start: shows the video object.
/// </summary>
public class VideoManager : MonoBehaviour
{
    public GameObject obj_Video;

    public void EssentialPlay()
    {
        obj_Video.SetActive(true);
    }
}
