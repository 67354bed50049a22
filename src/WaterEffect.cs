using UnityEngine;
using DG.Tweening;

/// <summary>
/// A water surface that rises when a stage ends.
/// </summary>
public class WaterEffect : MonoBehaviour
{
    public float f_UpHeight = 1.0f;

    public void EffectMoveUp()
    {
        transform.DOLocalMoveY(transform.localPosition.y + f_UpHeight, 1.0f);
    }
}
