/*
 * Drives one motorcycle through an RMCRealisticMotorcycleController, either from player input
 * events or as a full-throttle bot. Start caches the controller's limits and zeroes maxSpeed; the
 * startGame event then runs Starting, which restores it and launches IEUpdate. That coroutine
 * builds the waypoint path and controller list once, then each frame finds the nearest waypoint,
 * nearest rival, race place and steering, leaving the steering math, drag and events to
 * subclasses. Update separately smooths input into the motorcycle controller every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class MotoController : MonoBehaviour
{
    public bool isBot = true;

    public string basePointTag = "basepoint";
    public string finishPointTag = "finish";
    public string pathTag = "path_moto";
    public string searchTag = "bot";
    public BikerAnimation bikerAnimation;
    public int curPathId;
    /// <summary>
    /// Starts at float.MaxValue, so until this bike's coroutine first runs, GetPlace on other bikes
    /// ranks it ahead of them.
    /// </summary>
    public float distanceFromLastCheckpoint = float.MaxValue;
    public string name = string.Empty;
    public int place;
    public Transform targetBike;

    /// <summary>
    /// Shared by all subclasses: each Awake zeroes it and each Start adds one, so it counts the
    /// bikes only if every Awake runs before any Start.
    /// </summary>
    protected static int bikesCount;
    protected float defRMCmaxEngineRPM;
    protected float defRMCminEngineRPM;
    protected float defRMCmaxSpeed;
    protected float defRMCTorque;
    protected float horizontal;
    protected bool left;
    protected float lerpH;
    protected Transform followPoint;
    protected RMCRealisticMotorcycleController rmc;
    protected List<Transform> pathList;
    protected int prevPlace;
    protected Transform prevPoint;
    protected float steering;
    protected float steerToTarget;
    protected float steeringQ;
    protected float vertical;
    protected Transform bike;
    protected Vector3[] pathPoints;

    protected abstract Vector3 GetPointOffset();

    protected abstract void SetDrag(float steering);

    protected abstract float Steering(Transform thisBike, Transform prev, Transform follow);

    protected abstract float SteerToTargetBike(Transform targetBike, Transform thisBike,
        List<MotoController> controllers);

    protected abstract void SendEvents(Transform[] bots, Transform targetBike, Transform prevTargetBike);

    protected void Awake()
    {
        bikesCount = 0;
    }

    // Use this for initialization
    protected void Start()
    {
        bikesCount++;
        steering = 0;
        bike = transform;
        rmc = GetComponent<RMCRealisticMotorcycleController>();
        left = false;
        steeringQ = Random.Range(0.5f, 1.5f);
        defRMCmaxSpeed = rmc.maxSpeed;
        defRMCTorque = rmc.EngineTorque;
        defRMCmaxEngineRPM = rmc.MaxEngineRPM;
        defRMCminEngineRPM = rmc.MinEngineRPM;
        // Keeps the bike still until Starting restores defRMCmaxSpeed.
        rmc.maxSpeed = 0;
    }

    protected virtual void OnEnable()
    {
        GameEventManager.startGame += Starting;
        // Only the player listens to input events; bots call ButData themselves from IEUpdate.
        if (!isBot)
            GameEventManager.inputData += ButData;
    }

    protected virtual void OnDisable()
    {
        GameEventManager.startGame -= Starting;
        if (!isBot)
            GameEventManager.inputData -= ButData;
    }

    protected virtual void Starting()
    {
        if (isBot)
            vertical = 1;

        rmc.maxSpeed = defRMCmaxSpeed;
        StartCoroutine(IEUpdate());
    }

    // Update is called once per frame
    protected virtual void Update()
    {
        SetInputs();
    }

    protected virtual System.Collections.IEnumerator IEUpdate()
    {
        yield return new WaitForFixedUpdate();
        var pathObjects = GameObject.FindGameObjectsWithTag(pathTag);
        var basePoint = GameObject.FindGameObjectWithTag(basePointTag).transform;
        var finishPoint = GameObject.FindGameObjectWithTag(finishPointTag).transform;
        pathList = GetPathPointsArray(basePoint, pathObjects);
        var bikesObjects = GameObject.FindGameObjectsWithTag(searchTag);
        var targetBikes = new Transform[bikesObjects.Length];
        var controllers = new List<MotoController>();
        // controllers gets the searchTag rivals plus every bike with this object's tag, this one
        // included; bots read rivals as UserController and teammates as BotController, the player
        // the other way round.
        if (isBot)
        {
            foreach (var ctrl in GameObject.FindGameObjectsWithTag(searchTag))
                controllers.Add(ctrl.GetComponent<UserController>());

            foreach (var ctrl in GameObject.FindGameObjectsWithTag(gameObject.tag))
                controllers.Add(ctrl.GetComponent<BotController>());
        }
        else
        {
            foreach (var ctrl in GameObject.FindGameObjectsWithTag(searchTag))
                controllers.Add(ctrl.GetComponent<BotController>());

            foreach (var ctrl in GameObject.FindGameObjectsWithTag(gameObject.tag))
                controllers.Add(ctrl.GetComponent<UserController>());
        }

        // Targets come only from searchTag objects, so a bike never targets one with its own tag.
        for (var i = 0; i < targetBikes.Length; i++)
            targetBikes[i] = bikesObjects[i].transform;

        Transform prevTargetBike = null;

        while (true)
        {
            GetPathPoints(pathList, bike.position, ref followPoint, ref prevPoint, ref curPathId);
            targetBike = GetTargetBike(bike, targetBikes);
            place = GetPlace(controllers);

            if (!isBot)
                SendEvents(targetBikes, targetBike, prevTargetBike);

            //поворот в сторону
            if (targetBike != null)
            {
                left = CheckSideToAttack(targetBike, bike);
                steerToTarget = SteerToTargetBike(targetBike, bike, controllers);
            }
            else
            {
                steerToTarget = 0f;
            }

            //управление поворотом байка
            if (followPoint != null && prevPoint != null)
            {
                // When no waypoints were found, steering keeps its last value.
                steering = Steering(bike, prevPoint, followPoint);
            }

            SetDrag(steering);

            // Saved after SendEvents so a place change is reported only on the frame it happens.
            prevPlace = place;
            prevTargetBike = targetBike;
            // A bot's steering also becomes its horizontal input, so SetInputs aims at the clamped
            // copy plus the raw value: steering 0.3 gives 0.6.
            if (isBot)
                ButData(steering, vertical, false);

            SetAttack(targetBike, bike, left);

            yield return null;
        }
    }

    /// <summary>
    /// Clamps horizontal to ±0.5 and picks the animation: steering past ±0.4 beats throttle (0.45
    /// gives 3, -0.45 gives 4), else positive throttle gives 1 and none gives 0.
    /// </summary>
    protected virtual void ButData(float hor, float ver, bool nitro)
    {
        horizontal = Mathf.Clamp(hor, -0.5f, 0.5f);
        vertical = ver;
        var state = 0;
        if (horizontal > 0.4f)
            state = 3;
        else if (horizontal < -0.4f)
            state = 4;
        else if (vertical > 0)
            state = 1;
        bikerAnimation.SetState(state);
    }


    /// <summary>
    /// Chains waypoints greedily from basePoint, which is not itself added: each pass takes the
    /// unused point nearest the last chosen one, so points at 5, 2 and 9 along a line from a base
    /// at 0 come out as 2, 5, 9.
    /// </summary>
    protected virtual List<Transform> GetPathPointsArray(Transform basePoint, GameObject[] objectsArray)
    {
        List<Transform> pointsToSearch = new List<Transform>();
        foreach (GameObject obj in objectsArray)
            pointsToSearch.Add(obj.transform);

        List<Transform> pathPoints = new List<Transform>();
        int count = pointsToSearch.Count;
        for (int i = 0; i < count; i++)
        {
            float minDist = float.MaxValue;
            Transform point = basePoint;
            foreach (Transform t in pointsToSearch)
            {
                float dist = (basePoint.position - t.position).sqrMagnitude;
                if (dist < minDist)
                {
                    minDist = dist;
                    point = t;
                }
            }

            basePoint = point;
            pointsToSearch.Remove(point);
            pathPoints.Add(point);
        }

        return pathPoints;
    }

    /// <summary>
    /// prev becomes the nearest waypoint and follow the next one, or the same one at the end; an
    /// empty list leaves pathId at -1 and the indexing throws.
    /// </summary>
    protected virtual void GetPathPoints(List<Transform> pointsList, Vector3 bikePos, ref Transform follow,
        ref Transform prev, ref int curPathId)
    {
        int pathId = -1;
        float minDist = float.MaxValue;
        //находим точку у которой наименьшая дистанция
        for (int i = 0; i < pointsList.Count; i++)
        {
            float dist = (bikePos - pointsList[i].position).sqrMagnitude;
            if (dist < minDist)
            {
                minDist = dist;
                pathId = i;
            }
        }

        //следующая точка
        if (pathId < pointsList.Count - 1)
            follow = pointsList[pathId + 1];
        else
            follow = pointsList[pathId];

        prev = pointsList[pathId];
        curPathId = pathId;

        //дистанция до прошлого чекпоинта
        float distanceFollow = (bikePos - follow.position).sqrMagnitude;
        float distBetweenPoints = (pointsList[pathId].position - follow.position).sqrMagnitude;

        // Negative while the bike is no nearer to follow than prev is, positive once past prev:
        // with waypoints at z 0 and 10, a bike at z -2 gives 144 >= 100 and -4, at z 3 it gives 49
        // < 100 and +9; at the last waypoint it is never positive.
        if (distanceFollow >= distBetweenPoints)
            distanceFromLastCheckpoint = -(bikePos - pointsList[curPathId].position).sqrMagnitude;
        else
            distanceFromLastCheckpoint = (bikePos - pointsList[curPathId].position).sqrMagnitude;
    }

    protected virtual void OnDrawGizmos()
    {
        //рисуем пунктиром путь
        if (pathList != null)
        {
            for (int i = 0; i < pathList.Count; i++)
            {
                Gizmos.DrawCube(pathList[i].position, Vector3.one);
            }
        }
    }

    /// <summary>
    /// Nearest by squared distance; the int.MaxValue start means bikes beyond about 46,000 units
    /// are never chosen, and an empty array gives null.
    /// </summary>
    protected virtual Transform GetTargetBike(Transform thisBike, Transform[] botsArray)
    {
        float nearestDist = int.MaxValue;
        Transform target = null;

        foreach (Transform bot in botsArray)
        {
            float dist = (thisBike.position - bot.position).sqrMagnitude;
            if (dist < nearestDist)
            {
                nearestDist = dist;
                target = bot;
            }
        }

        return target;
    }


    /// <summary>
    /// Scores curPathId * 1000 plus the signed checkpoint distance; place starts at bikesCount and
    /// drops once per controller scoring strictly lower. With bikesCount 3 and scores 2005 here,
    /// 1010 and 3000 elsewhere, place is 2; the bike's own equal entry never counts. The index
    /// dominates only while squared distances stay under 1000.
    /// </summary>
    protected virtual int GetPlace(List<MotoController> controllers)
    {
        var place = bikesCount;
        var playerPriority = curPathId * 1000 + distanceFromLastCheckpoint;
        foreach (var ctrl in controllers)
        {
            var priority = ctrl.curPathId * 1000 + ctrl.distanceFromLastCheckpoint;
            if (playerPriority > priority)
                place--;
        }

        return place;
    }

    /// <summary>
    /// True when the target lies counterclockwise of the heading: facing +z with the target at (-1,
    /// 0, 1) relative to the bike, the target angle and the delta are both -45.
    /// </summary>
    protected virtual bool CheckSideToAttack(Transform targetBike, Transform bike)
    {
        // 90 - atan2(dz, dx) in degrees converts to a Unity yaw: 0 along +z, growing clockwise.
        // This lets it be compared with eulerAngles.y. Both angles, then their delta, are wrapped
        // to (-180, 180].
        float angleToTargetBot = 90 - Mathf.Atan2(targetBike.position.z - bike.position.z,
                                     targetBike.position.x - bike.position.x) * Mathf.Rad2Deg;
        float thisBikeAngle = bike.eulerAngles.y;

        if (angleToTargetBot < 0)
            angleToTargetBot += 360;
        if (angleToTargetBot > 180)
            angleToTargetBot -= 360;
        if (thisBikeAngle > 180)
            thisBikeAngle -= 360;

        var angleDelta = Mathf.DeltaAngle(thisBikeAngle, angleToTargetBot);

        return angleDelta < 0;
    }

    protected virtual void SendPlaceEvent(int currentPlace, int placeCount)
    {
        GameEventManager.SendPlayerPlace(currentPlace, placeCount);
    }

    protected virtual void SendNearestBotIdEvent(int id)
    {
        GameEventManager.SendNearestBotId(id);
    }


    protected virtual void SetInputs()
    {
        // Moves lerpH a Time.deltaTime * 10 share of the gap toward horizontal plus steering,
        // about a sixth per frame at 60 fps; throttle passes straight through.
        lerpH = Mathf.Lerp(lerpH, horizontal + steering, Time.deltaTime * 10);
        rmc.SetInputs(vertical, lerpH);
    }

    protected virtual void SetAttack(Transform targetBike, Transform thisBike, bool _left)
    {
        // Attacks only within about 1.73 units (squared distance under 3); each frame in range
        // picks, at even odds, -1 or 5 on the left side and -2 or 6 on the right.
        if (targetBike != null && (targetBike.position - bike.position).sqrMagnitude < 3) //рассояние между bike и targetBike -> attack
        {
            int attackState = 0;
            if (left)
                attackState = Random.Range(0, 2) == 0 ? -1 : 5;
            else
                attackState = Random.Range(0, 2) == 0 ? -2 : 6;
            bikerAnimation.SetState(attackState);
        }
    }
}
