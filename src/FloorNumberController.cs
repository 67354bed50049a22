/*
 * Holds the index given by SetIndex and, on SelfDestoryFloorNumber, passes itself and that index
 * to the FloorNumberManager found under MapPoolManager. SetRotation sets the x and y angles with z
 * at 0.
 */
using UnityEngine;

public class FloorNumberController : MonoBehaviour {

    FloorNumberManager g_FloorNumberManagerScript;

    int n_ArrayIndex;

    void Awake() {
        if (GameObject.Find("MapPoolManager") != null)
        {
            g_FloorNumberManagerScript = GameObject.Find("MapPoolManager").GetComponentInChildren<FloorNumberManager>();
        }
    }

    public void SetIndex(int index)
    {
        n_ArrayIndex = index;
    }

    public void SetRotation(float xAngle, float yAngle)
    {
        gameObject.transform.localEulerAngles = new Vector3(xAngle, yAngle, 0);
    }

    public void SelfDestoryFloorNumber()
    {
        g_FloorNumberManagerScript.RemoveFloorNumObj(this.gameObject, n_ArrayIndex);
    }
}
