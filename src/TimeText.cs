/*
 * Labels the clock as time left in time-attack mode and as time otherwise, in uppercase.
 */
using UnityEngine;

public class TimeText : MonoBehaviour {

	void Start()
	{
		string str;
		if (AppInfo.GetCompetitionType () == CompetitionType.TimeAttack) 
		{
			str = Words.time_left.ToUpper();
		} 
		else 
		{
			str = Words.time.ToUpper();
		}
		GetComponent<UILabel> ().text = str;
	}
}
