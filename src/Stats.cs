/*
 * Two LineStretch bars that pass GameEventManager's current acceleration and handling values to
 * SetValue and take their maximum from AppInfo; each subscribes on enable and unsubscribes on
 * disable, so a disabled bar gets no updates.
 */
using UnityEngine;

public class CurrentAccelerationLine : LineStretch
{
    protected override void OnEnable()
    {
        GameEventManager.currentAccelerationValue += SetValue;
    }

    protected override void OnDisable()
    {
        GameEventManager.currentAccelerationValue -= SetValue;
    }

    protected override int GetMaxValue()
    {
        return AppInfo.GetMaxAcceleration();
    }
}

public class CurrentHandlingLine : LineStretch
{
    protected override void OnEnable()
    {
        GameEventManager.currentHandlingValue += SetValue;
    }

    protected override void OnDisable()
    {
        GameEventManager.currentHandlingValue -= SetValue;
    }

    protected override int GetMaxValue()
    {
        return AppInfo.GetMaxHandling();
    }
}
