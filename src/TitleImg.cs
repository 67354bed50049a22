using UnityEngine;

/// <summary>
/// The downloaded title banner: its texture, size and link.
/// </summary>
public class TitleImg : MonoBehaviour
{
    public Texture2D texture;
    public int width;
    public int height;
    public string text;

    public void TitleImgDestory()
    {
        texture = null;
        width = 0;
        height = 0;
    }
}
