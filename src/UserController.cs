/*
 * Player version of the bike controller: it never steers toward rivals, adds no drag or point
 * offset, reports its place only when it changes, and returns an automatic steering correction
 * that SetInputs adds to the player's horizontal input.
 */
using UnityEngine;

[System.Serializable]
public class UserController : MotoController
{
    protected override float SteerToTargetBike(Transform targetBike, Transform thisBike,
        System.Collections.Generic.List<MotoController> controllers)
    {
        return 0f;
    }

    protected override void SendEvents(Transform[] bots, Transform targetBike, Transform prevTargetBike)
    {
        if (prevPlace != place)
            SendPlaceEvent(place, bots.Length + 1);
    }

    protected override float Steering(Transform thisBike, Transform prev, Transform follow)
    {
        var targAngleToNextWP = 90 - Mathf.Atan2(follow.position.z - prev.position.z,
                                     follow.position.x - prev.position.x) * Mathf.Rad2Deg;
        var thisAngle = thisBike.eulerAngles.y;
        var thisDirToTarget = 0f;

        if (targAngleToNextWP < 0)
            targAngleToNextWP += 360;
        if (targAngleToNextWP > 180)
            targAngleToNextWP -= 360;
        if (thisAngle > 180)
            thisAngle -= 360;
        // Heading error in degrees between the prev-to-follow segment and the bike's yaw, each
        // first wrapped to (-180, 180].
        thisDirToTarget = targAngleToNextWP - thisAngle;

        var targAngleToBike = 90 - Mathf.Atan2(thisBike.position.z - prev.position.z,
                                  thisBike.position.x - prev.position.x) * Mathf.Rad2Deg;

        if (targAngleToBike < 0)
            targAngleToBike += 360;

        if (targAngleToBike > 180)
            targAngleToBike -= 360;

        var diffAngles = targAngleToNextWP - targAngleToBike;

        // Signed sideways offset of the bike from the line through prev and follow.
        var dist = Vector3.Distance(thisBike.position, prev.position) *
                   Mathf.Sin(diffAngles * Mathf.Deg2Rad); //distance from trajectory line

        // The offset and heading error are summed, cubed and divided by 2000, so a sum of 10
        // reaches the 0.5 clamp and a sum of 5 gives 0.0625.
        return Mathf.Clamp(Mathf.Clamp(Mathf.Pow(dist + thisDirToTarget, 3) / 2000, -0.5f, 0.5f), -1f, 1f);
    }

    protected override void SetDrag(float steering)
    {
    }

    protected override Vector3 GetPointOffset()
    {
        return Vector3.zero;
    }
}
