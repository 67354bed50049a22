/*
 * Controls one floor: stores the array index and floor number given to it, passes number clearing
 * to the FloorParentArray on obj_FloorNumPos, slides the two elevator door halves, and toggles the
 * chained lock and unlock objects, both of which Awake hides.
 */
using UnityEngine;
using DG.Tweening;

public class FloorController : _ConstData
{
    public GameObject obj_FloorNumPos;

    FloorParentArray g_ParentFloorNumberArray;

    int n_ArrayIndex;
    int n_FloorNum;

    Vector3 v_Default_Elevator_Left;
    Vector3 v_Default_Elevator_Right;

    public GameObject obj_Elevator_Left;
    public GameObject obj_Elevator_Right;

    public GameObject obj_ChainedLock;
    public GameObject obj_ChainedUnlock;

    void Awake() {
        // The default door positions are taken before any tween, so CloseElevatorDoor can return
        // each half to its own starting Y.
        v_Default_Elevator_Left = obj_Elevator_Left.transform.localPosition;
        v_Default_Elevator_Right = obj_Elevator_Right.transform.localPosition;

        g_ParentFloorNumberArray = obj_FloorNumPos.GetComponent<FloorParentArray>();

        SetVisibleChaindLocker(false);
        SetChaindUnLock(false);
    }

    public void SetFloorArrayIndex(int index)
    {
        n_ArrayIndex = index;
    }

    public int GetFloorArrayIndex()
    {
        return n_ArrayIndex;
    }

    public void SetFloorNum(int floor)
    {
        n_FloorNum = floor;
    }

    public GameObject GetFloorNumParentObj()
    {
        return obj_FloorNumPos;
    }

    public void FloorNumberRemoveAll()
    {
        g_ParentFloorNumberArray.NumberRemoveAll();
    }

    public int GetFloorNum()
    {
        return n_FloorNum;
    }

    public void OpenElevatorDoor() {
        // Opening moves the halves to fixed local Y values over 3 s, while closing takes 1 s; only
        // Y changes in either direction.
        obj_Elevator_Left.transform.DOLocalMoveY(0.139f, 3f);
        obj_Elevator_Right.transform.DOLocalMoveY(2.857f, 3f);
    }
    public void CloseElevatorDoor()
    {
        obj_Elevator_Left.transform.DOLocalMoveY(v_Default_Elevator_Left.y, 1f);
        obj_Elevator_Right.transform.DOLocalMoveY(v_Default_Elevator_Right.y, 1f);
    }
    public void SetVisibleChaindLocker(bool state)
    {
        obj_ChainedLock.SetActive(state);
    }
    public void SetChaindUnLock(bool state)
    {
        obj_ChainedUnlock.SetActive(state);
    }
}
