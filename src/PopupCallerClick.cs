/*
 * Lets a click on the object open the no-ads window once a finish or lose window has shown, while
 * ads are active.
 */
using UnityEngine;
using System.Collections;

public class PopupCallerClick : MonoBehaviour 
{
    BoxCollider col;
    bool enable;

    IEnumerator Start()
    {
        col = GetComponent<BoxCollider>();
        enable = false;
        while (true)
        {
            // Rechecked every half second, so the collider turns off again if ads get disabled or
            // Counter.canShow goes false.
            col.enabled = Counter.canShow && enable && !PROversionActivator.pro && AppInfo.GetNoAds() == 0;
            yield return new WaitForSeconds(0.5f);
        }
    }
    void OnClick()
    {
        GameEventManager.SendShowNoadsWindow();
    }

    void OnEnable()
    {
        GameEventManager.showFinishWindow += Enable;
        GameEventManager.showLoseWindow += Enable;
    }

    void OnDisable()
    {
        GameEventManager.showFinishWindow -= Enable;
        GameEventManager.showLoseWindow -= Enable;
    }
	
    void Enable()
    {
        enable = true;
    }
}
