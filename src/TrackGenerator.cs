/*
 * Generate builds a race track by chaining road segments. Each segment is placed at basePoint,
 * slightly below it, and parented here. Its child named prefabEndPointName then becomes the next
 * basePoint. The player's respect value sets how many turns may appear and how often cars spawn. A
 * finish piece goes six segments before the end, then the start piece is placed and the start-cars
 * event is sent.
 */
using UnityEngine;

public class TrackGenerator : MonoBehaviour {

	public CompetitionType competitionType;
	public Transform[] straightRoadPrefabs;
	public Transform[] leftRoadPrefabs;
	public Transform[] rightRoadPrefabs;
	public Transform startPointPrefab;
	public Transform startPointTransform;
	public Transform finishPointPrefab;
	public Transform basePoint;
	public CarGenerator carGenerator;
	public int length = 1;
	public string prefabEndPointName="END"; 
	Transform parent;

	public void Generate()
	{
		parent = this.transform;

		// This is the turn budget: respect 15 gives 2 turns, and any respect below 10 gives none.
		int possibleRandomTurns = AppInfo.GetRespectValue () / 5 - 1;

		for(int i=0; i<length; i++)
		{
			float angle = basePoint.eulerAngles.y;
			// Maps yaw to the range -180 to 180 so that the ±50 checks can tell left headings from
			// right ones.
			if(angle>180) angle-=360;

			// Outside duels, cars spawn from segment 4 on, every Clamp(6-respect,1,5) segments.
			// Respect 4 gives every second segment, and respect 5 or more gives every segment.
			if(competitionType!=CompetitionType.Duel)
				if(i>3&&i%Mathf.Clamp(6-AppInfo.GetRespectValue(),1,5)==0)
				{
					carGenerator.GenerateCar(basePoint.position, basePoint.eulerAngles);
				}
			Transform segment=null;
			

			// The first four segments are always the first straight prefab.
			if(i>3)
			{
				// Random.Range(5,10) returns 5 to 9, so the chances for a turn fall at irregular
				// segments.
				if( i % Random.Range(5,10)==0 && possibleRandomTurns>0 )
				{
					// Past ±50 degrees the turn direction is fixed by the heading's sign;
					// otherwise Random.Range(1,3) picks 1 or 2 as a coin flip.
					if(angle> 50) segment = Instantiate( leftRoadPrefabs[Random.Range(0,leftRoadPrefabs.Length)], new Vector3(basePoint.position.x,basePoint.position.y-0.01f,basePoint.position.z), Quaternion.Euler(new Vector3(0,angle,0))) as Transform;
					else if(angle<-50) segment = Instantiate( rightRoadPrefabs[Random.Range(0,rightRoadPrefabs.Length)], new Vector3(basePoint.position.x,basePoint.position.y-0.01f,basePoint.position.z), Quaternion.Euler(new Vector3(0,angle,0))) as Transform;
					else
					{
						Transform prefabSegment=null;
						int dir = Random.Range(1,3);
						switch(dir)
						{
						case 1:
							prefabSegment = leftRoadPrefabs[Random.Range(0,leftRoadPrefabs.Length)] ;
							break;
						case 2:
							prefabSegment = rightRoadPrefabs[Random.Range(0,rightRoadPrefabs.Length)] ;
							break;
						}
						segment = Instantiate(prefabSegment, new Vector3(basePoint.position.x,basePoint.position.y-0.01f,basePoint.position.z), Quaternion.Euler(new Vector3(0,angle,0))) as Transform;
					}
					possibleRandomTurns--;
				}
				else
				{
					segment = Instantiate( straightRoadPrefabs[Random.Range(0,straightRoadPrefabs.Length)], new Vector3(basePoint.position.x,basePoint.position.y-0.01f,basePoint.position.z), Quaternion.Euler(new Vector3(0,angle,0))) as Transform;
				}
			}
			else
			{
				segment = Instantiate( straightRoadPrefabs[0], new Vector3(basePoint.position.x,basePoint.position.y-0.01f,basePoint.position.z), Quaternion.Euler(new Vector3(0,angle,0))) as Transform;
			}

			segment.transform.parent=parent;
			segment.localScale = Vector3.one;
			segment.transform.position = new Vector3(basePoint.position.x,basePoint.position.y-0.01f,basePoint.position.z);
			// The next segment starts where this one's end marker sits.
			basePoint = segment.FindChild(prefabEndPointName);

			// With length below 7 no finish is ever placed.
			if(i==length - 7)
			{
				Transform finishSegment = Instantiate(finishPointPrefab, basePoint.position, basePoint.rotation) as Transform;
				finishSegment.transform.parent=parent;
				finishSegment.localScale = Vector3.one;
				finishSegment.transform.position = basePoint.position;
				finishSegment.name="Finish";
				finishSegment.tag="finish";
			}
		}
		Transform startTran = Instantiate(startPointPrefab, startPointTransform.position, startPointTransform.rotation) as Transform;
		startTran.transform.parent=parent;
		startTran.localScale = Vector3.one;
		startTran.transform.position = startPointTransform.position;
		GameEventManager.SendStartCars();
	}
}
