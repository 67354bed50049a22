using UnityEngine;
using EZ_Pooling;

/// <summary>
/// Spawns the digit objects of the elevator floor numbers in a fixed slot array; each digit keeps
/// its slot index so it can be returned by RemoveFloorNumObj.
/// </summary>
public class FloorNumberManager : _ConstData
{
    public GameObject[] arrayFloorNumber;      // FLOOR_NUM_0 ~ FLOOR_NUM_9 순서

    FloorNumberController[] a_FloorNumObjArray;
    Transform a_FloorNumTransform;

    void Awake()
    {
        a_FloorNumObjArray = new FloorNumberController[30];
    }

    public void CreateFloorNum(int floorNumType, Vector3 createPos, GameObject parent)
    {
        for (int i = 0; i < a_FloorNumObjArray.Length; i++)
        {
            if (a_FloorNumObjArray[i] == null)
            {
                a_FloorNumTransform = EZ_PoolManager.Spawn(arrayFloorNumber[floorNumType - FLOOR_NUM_0].transform, createPos, Quaternion.identity);
                a_FloorNumTransform.parent = parent.transform;
                a_FloorNumObjArray[i] = a_FloorNumTransform.GetComponent<FloorNumberController>();
                a_FloorNumObjArray[i].SetIndex(i);
                break;
            }
        }
    }

    public void RemoveFloorNumObj(GameObject obj, int index)
    {
        EZ_PoolManager.Despawn(obj.transform);
        a_FloorNumObjArray[index] = null;
    }
}
