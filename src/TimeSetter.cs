/*
 * Drives the on-screen race clock in tenths of a second. The startGame event runs a count-up
 * coroutine, or in time-attack mode a countdown from AppInfo's start time. finishResult stops the
 * coroutine and reports the current time as the time result. Only the running coroutine's handle
 * is kept, so each run is reported once.
 */
using UnityEngine;
using System.Collections;

public class TimeSetter : MonoBehaviour {

	UILabel label;
	Coroutine cor;
	int time = 0;

	void Start()
	{
		label = GetComponent<UILabel> ();
		time = AppInfo.GetStartTime ();
		label.text = FormatTime (time);
	}
	
	void OnEnable()
	{
		GameEventManager.startGame += Starting;
		GameEventManager.finishResult+=Finish;
	}
	void OnDisable()
	{
		GameEventManager.startGame -= Starting;
		GameEventManager.finishResult-=Finish;
	}

	void Starting()
	{
		if (AppInfo.GetCompetitionType () == CompetitionType.TimeAttack) 
		{
			cor = StartCoroutine (IEBackwardTimer ());
		} 
		else 
		{
			cor = StartCoroutine (IEForwardTimer ());
		}
	}
	void Finish(int place)
	{
		// A null handle means no run is active, so a second finish event does nothing.
		if (cor != null) 
		{
			StopCoroutine(cor);
			GameEventManager.SendTimeResult(time);
			cor = null;
		}
	}
	IEnumerator IEForwardTimer()
	{
		time = 0;
		while(true)
		{
			label.text = FormatTime (time);
			time++;
			yield return new WaitForSeconds(0.1f);
		}
	}
	IEnumerator IEBackwardTimer()
	{
		time = AppInfo.GetStartTime ();
		while(true)
		{
			label.text = FormatTime (time);
			time--;
			// Ticks on each whole second from ten down: 100, 90 and so on to 0 tick, 110 does not.
			if (time / 10 <= 10 && time % 10 == 0) 
			{
				InterfaceSound.instance.PlayTimerTick ();
			}
			if(time<0)
			{
				time=0;
				GameEventManager.SendFinishResult(-1);
				GameEventManager.SendShowLose();
				break;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	string FormatTime(int time)
	{
		int minutes = time / 600;
		int seconds = (time % 600) / 10;
		int tenths = time % 10;
		return string.Format( "{0:00}:{1:00}:{2:00}", minutes, seconds, tenths*10);
	}
}
