/*
 * When a collider tagged HeadMinion or TailMinion enters this trigger, calls
 * ArrivedMinionClearArea on the MinionArrayManager, which must exist at Awake.
 */
using UnityEngine;

public class ExitDoorController : MonoBehaviour {
    MinionArrayManager g_MinionManagerScript;

    void Awake() 
    {
        g_MinionManagerScript = GameObject.Find("MinionArrayManager").GetComponent<MinionArrayManager>();
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("HeadMinion") || other.gameObject.CompareTag("TailMinion"))
        {
            g_MinionManagerScript.ArrivedMinionClearArea();
        }
    }
}
