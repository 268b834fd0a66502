using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A rider driven by the game: it follows the waypoint path at its own offset, leans toward the
/// bike it targets when close, and slows in turns. It sends no events of its own.
/// </summary>
public class BotController : MotoController
{
    /// <summary>Sideways offset from the path, along the waypoint's right.</summary>
    public float pointOffset;

    /// <summary>Distance within which the bot steers at its target bike.</summary>
    public float attackDistance = 10f;

    /// <summary>Share of the top speed lost at full steering.</summary>
    public float turnSlowdown = 0.5f;

    protected override void Starting()
    {
        name = Words.bikerNames[Random.Range(0, Words.bikerNames.Count)];
        base.Starting();
    }

    protected override Vector3 GetPointOffset()
    {
        return followPoint != null ? followPoint.right * pointOffset : Vector3.zero;
    }

    protected override void SetDrag(float steering)
    {
        rmc.maxSpeed = defRMCmaxSpeed * (1f - Mathf.Abs(steering) * turnSlowdown);
    }

    protected override float Steering(Transform thisBike, Transform prev, Transform follow)
    {
        return Mathf.Clamp(AngleTo(thisBike, follow.position + GetPointOffset()) / 30f * steeringQ + steerToTarget, -0.5f, 0.5f);
    }

    protected override float SteerToTargetBike(Transform targetBike, Transform thisBike,
        List<MotoController> controllers)
    {
        if ((targetBike.position - thisBike.position).sqrMagnitude > attackDistance * attackDistance)
            return 0f;
        return Mathf.Clamp(AngleTo(thisBike, targetBike.position) / 90f, -0.2f, 0.2f);
    }

    protected override void SendEvents(Transform[] bots, Transform targetBike, Transform prevTargetBike)
    {
    }

    /// <summary>
    /// Signed yaw in degrees from the bike's heading to the point; positive is to the right.
    /// </summary>
    float AngleTo(Transform thisBike, Vector3 point)
    {
        float angle = 90 - Mathf.Atan2(point.z - thisBike.position.z, point.x - thisBike.position.x) * Mathf.Rad2Deg;
        return Mathf.DeltaAngle(thisBike.eulerAngles.y, angle);
    }
}
