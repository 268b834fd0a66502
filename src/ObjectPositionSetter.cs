/*
 * Places the object at one of two local positions depending on whether ads are active, polling
 * every half second until ads are off.
 */
using UnityEngine;
using System.Collections;

public class ObjectPositionSetter : MonoBehaviour
{
    public Vector3 positionWithBanner;
    public Vector3 positionWithoutBanner;
    
    Transform _transform;

    void Start()
    {
        _transform = this.transform;
        StartCoroutine( MyUpdate());
    }

    IEnumerator MyUpdate()
    {
        // Polling stops after the first false return, leaving the no-banner position fixed.
        while (CheckAndSetPos())
            yield return new WaitForSeconds(0.5f);
    }

    bool CheckAndSetPos()
    {
        if (PROversionActivator.pro || AppInfo.GetNoAds() == 1)
        {
            _transform.localPosition = positionWithoutBanner;
            return false;
        }

        _transform.localPosition = positionWithBanner;
        return true;
    }
}
