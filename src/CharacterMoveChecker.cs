/*
 * When any collider enters this trigger, the selected character is set to that collider's
 * MinionController type, so the collider must carry that component.
 */
using UnityEngine;

public class CharacterMoveChecker : MonoBehaviour {

    MinionArrayManager g_MinionManagerScript;

    void Awake() {
        g_MinionManagerScript = GameObject.Find("MinionArrayManager").GetComponent<MinionArrayManager>();
    }

    void OnTriggerEnter(Collider other)
    {
        g_MinionManagerScript.SetSelectedCharacterNum(other.transform.GetComponent<MinionController>().GetMinionType());
    }
}
