/*
 * Turns a click on this object into GameEventManager's finish-restart event.
 */
using UnityEngine;

public class FinishRestartBut : MonoBehaviour {

    void OnClick()
    {
        GameEventManager.SendFinishRestartButClick();
    }
}
