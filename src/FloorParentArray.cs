using UnityEngine;

/// <summary>
/// Sits on a floor's number position; the digit objects of that floor's number are its children.
/// </summary>
public class FloorParentArray : MonoBehaviour
{
    public void NumberRemoveAll()
    {
        foreach (FloorNumberController number in GetComponentsInChildren<FloorNumberController>())
        {
            number.SelfDestoryFloorNumber();
        }
    }
}
