using UnityEngine;

/// <summary>
/// Counts the coins sent to the store for a third place.
/// </summary>
public class StoresManager : MonoBehaviour
{
    public int n_ThirdCoin;

    public void SendThirdCoin(int coin)
    {
        n_ThirdCoin += coin;
    }
}
