/*
 * Requests the no-ads window once, after a random delay of one to three seconds from start.
 */
using UnityEngine;
using System.Collections;

public class PopupWindowCaller : MonoBehaviour 
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 3f));
        GameEventManager.SendShowNoadsWindow();
    }
}
