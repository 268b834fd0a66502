/*
 * Moves a car back and forth along lanes derived from tagged path objects once GameEventManager
 * raises startCars. The objects are ordered into a nearest-neighbour chain that starts from a
 * basepoint object. That chain is then offset sideways into a forward lane and a reversed lane. On
 * each physics step the car heads for the point after its nearest lane point. When a lane's last
 * point becomes the target, the car reverses and jumps to the start of the other lane.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class CarNavigator : MonoBehaviour {
    public string pathTag1 = "path";
    public string pathTag2 = "path_moto";
    public string pathTag3 = "path_moto_player";

    public string basePointTag = "basepoint";

    public float speed = 100f;

    List<Transform> pathList;

    Transform _transform;
    
    Vector3 followPoint = Vector3.zero;
    Vector3 prevPoint = Vector3.zero;
    
    List<Vector3> leftSidePoints = new List<Vector3>();
    List<Vector3> rightSidePoints = new List<Vector3>();

    Vector3 targetGizmoPosition;
    
    public bool forward = true;

    void Awake()
    {
        _transform = transform;

        // Random.Range(0, 2) returns 0 or 1, so either starting lane is equally likely.
        forward = Random.Range(0, 2) == 1;
    }

    void OnEnable()
    {
        GameEventManager.startCars += StartCar;
    }

    void OnDisable()
    {
        GameEventManager.startCars -= StartCar;
    }

    void StartCar()
    {
        StartCoroutine(IEUpdate());
    }

    IEnumerator IEUpdate()
    {
        Vector3 prevPos = _transform.position;

        GameObject[] pathObjs1 = GameObject.FindGameObjectsWithTag(pathTag1);

        GameObject[] pathObjs2 = GameObject.FindGameObjectsWithTag(pathTag2);

        GameObject[] pathObjs3 = GameObject.FindGameObjectsWithTag(pathTag3);

        GameObject[] pathObjs = new GameObject[pathObjs1.Length + pathObjs2.Length + pathObjs3.Length];

        pathObjs1.CopyTo(pathObjs, 0);

        pathObjs2.CopyTo(pathObjs, pathObjs1.Length);

        pathObjs3.CopyTo(pathObjs, pathObjs1.Length + pathObjs2.Length);

        // A basepoint-tagged object and at least one path object are required; without them the
        // lookups below throw.
        Transform basePoint = GameObject.FindGameObjectWithTag(basePointTag).transform;

        pathList = GetPathPointsArray(basePoint, pathObjs);

        float sideOffset = 3f;

        for (int i = 0; i < pathList.Count; i++)
        {
            // (cos(-yaw), 0, sin(-yaw)) equals the point's local right axis, so each right-lane
            // point lies 3 units to its right; a yaw of 90 gives an offset of (0, 0, -3).
            rightSidePoints.Add(pathList[i].position + new Vector3(sideOffset * Mathf.Cos(-pathList[i].eulerAngles.y * Mathf.Deg2Rad), 0, sideOffset * Mathf.Sin(-pathList[i].eulerAngles.y * Mathf.Deg2Rad)));
        }

        for (int i = pathList.Count - 1; i > -1; i--)
        {
            // This lane is built in reverse with the offset negated, so it runs back toward the
            // basepoint on the opposite side.
            leftSidePoints.Add(pathList[i].position - new Vector3(sideOffset * Mathf.Cos(-pathList[i].eulerAngles.y * Mathf.Deg2Rad), 0, sideOffset * Mathf.Sin(-pathList[i].eulerAngles.y * Mathf.Deg2Rad)));
        }

        while (true)
        {
            if (forward)
            {
                GetPathPoints(rightSidePoints, _transform.position, ref followPoint, ref prevPoint);
            }
            else
            {
                GetPathPoints(leftSidePoints, _transform.position, ref followPoint, ref prevPoint);
            }

            // The last point of either lane counts as the end, whatever the current direction.
            if (followPoint != rightSidePoints[rightSidePoints.Count - 1] && followPoint != leftSidePoints[leftSidePoints.Count - 1])
            {
                targetGizmoPosition = followPoint;

                _transform.position = Vector3.MoveTowards(_transform.position, targetGizmoPosition, speed / 100f);

                // Heading follows the actual displacement; 90 minus the atan2 angle gives Unity
                // yaw, so moving along +z yields 0 and along +x yields 90.
                float lineAngle = 90 - Mathf.Atan2(_transform.position.z - prevPos.z, _transform.position.x - prevPos.x) * Mathf.Rad2Deg;

                _transform.rotation = Quaternion.Euler(0, Mathf.LerpAngle(_transform.eulerAngles.y, lineAngle, 5f * Time.fixedDeltaTime), 0);
            }
            else
            {
                Debug.Log("return");

                forward = !forward;

                _transform.rotation = Quaternion.Euler(0, _transform.eulerAngles.y + 180, 0);

                _transform.position = forward ? rightSidePoints[0] : leftSidePoints[0];
            }

            prevPos = _transform.position;

            yield return new WaitForFixedUpdate();
        }
    }

	/// <summary>
	/// Picks the point nearest bikePos (ties keep the lower index) and targets the next one; if the
	/// nearest is the last point, it targets itself, which IEUpdate reads as the lane end.
	/// </summary>
	protected virtual void GetPathPoints (List<Vector3> pointsList, Vector3 bikePos, ref Vector3 follow, ref Vector3 prev) {
		int closestPointId = -1;
		
		float minDist = float.MaxValue;
		
		for(int i = 0; i < pointsList.Count; i++)
		{
			float sqrDist = (bikePos - pointsList[i]).sqrMagnitude;
			
			if(sqrDist < minDist)
			{
				minDist = sqrDist;
				
				closestPointId = i;
			}
		}

		if(closestPointId < pointsList.Count - 1)
		{
			follow = pointsList[closestPointId + 1];
		} else
		{
			follow = pointsList[closestPointId];
		}

		prev = pointsList[closestPointId];
	}

    float GetSide(bool left)
    {
        return left ? 1 : -1;
    }

    /// <summary>
    /// Builds a greedy chain from basePoint, which is not itself added: each pick is the remaining
    /// object nearest the previous pick. With basePoint at x=0 and points at 5, 1 and 3, the order
    /// is 1, 3, 5.
    /// </summary>
    protected virtual List<Transform> GetPathPointsArray(Transform basePoint, GameObject[] objectsArray)
    {
        List<Transform> normalObjects = new List<Transform>();

        foreach (GameObject go in objectsArray)
        {
            normalObjects.Add(go.transform);
        }

        List<Transform> finObjects = new List<Transform>();

        int count = normalObjects.Count;

        for (int i = 0; i < count; i++)
        {
            float minDist = float.MaxValue;

            Transform closest = basePoint;

            foreach (Transform point in normalObjects)
            {
                float sqrDist = (basePoint.position - point.position).sqrMagnitude;

                if (sqrDist < minDist)
                {
                    minDist = sqrDist;

                    closest = point;
                }
            }
            basePoint = closest;

            normalObjects.Remove(closest);

            finObjects.Add(closest);
        }

        return finObjects;
    }
}
