/*
 * Adds 999999 to the stored cash value once when the object starts.
 */
using UnityEngine;

public class PlayerPrefsMoney : MonoBehaviour {

    void Start()
    {
        AppInfo.AddCashValue(999999);
    }
}
