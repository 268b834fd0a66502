/*
 * Drives the mode-select map: Start sets a respect threshold for the race, duel, time and random
 * modes. It broadcasts them with the player's respect and cash through GameEventManager, then
 * auto-selects one mode after a second. Select events from GameEventManager call the Select
 * methods. Each compares current respect with the stored threshold to enable the start button or
 * show the locked animation. Shop and start events load their scenes.
 */
using UnityEngine;
using System.Collections;

public class MapManager : MonoBehaviour {

	public RaceIconAnimator	raceIconAnim;
	public RaceIconAnimator	duelIconAnim;
	public RaceIconAnimator	timeIconAnim;
	public RaceIconAnimator randomIconAnim;

	public RaceTypeAnimator raceAnim;
	public RaceTypeAnimator duelAnim;
	public RaceTypeAnimator timeAnim;
	public RaceTypeAnimator randomAnim;

	public RaceTypeActivator raceAct;
	public RaceTypeActivator duelAct;
	public RaceTypeActivator timeAct;

	public Collider			screenBlocker; 

	/// <summary>
	/// Start overwrites these thresholds, so these values hold only before it runs.
	/// </summary>
	private int raceValue 	= 1;
	private int duelValue 	= 2;
	private int timeValue 	= 3;
	private int randomValue = 1;

	void Start() {

		screenBlocker.enabled = false;

		int respect = AppInfo.GetRespectValue();
		// Unity's integer Random.Range excludes its maximum, so leg is 1 or 2, choosing whether
		// race or duel gets respect itself as its threshold. Example: respect 4 and leg 2 give
		// race 5, duel 4 and time 6.
		int leg 	= Random.Range(1, 3);

		switch (leg) {
		case 1: // race / duel / time
			raceValue 	= respect;
			duelValue 	= respect + 1;
			timeValue 	= respect + 2;
			break;
		case 2: // duel / race / time
			raceValue 	= respect + 1;
			duelValue 	= respect;
			timeValue 	= respect + 2;
			break;
		}
		// Gives 1 up to respect inclusive, so the random threshold never exceeds respect when
		// respect is at least 1.
		randomValue = Random.Range(1, (respect + 1));

		GameEventManager.SendRaceValue				(raceValue);
		GameEventManager.SendDuelValue				(duelValue);
		GameEventManager.SendTimeValue				(timeValue);
		GameEventManager.SendRandomValue			(randomValue);
		GameEventManager.SendRespectValue			(AppInfo.GetRespectValue());
		GameEventManager.SendCashValue				(AppInfo.GetCashValue());

		MusicPlayer.Instance.Play();

		// Leg is passed on so the auto-selected mode is the one whose threshold equals respect,
		// the one the player can start.
		StartCoroutine(IEAutoZoom(leg));
	}

	private IEnumerator IEAutoZoom(int type){
		yield return new WaitForSeconds(1f);
		
		switch (type) {
		case 1:
			SelectRace();
			raceAct.OnClick();
			break;
		case 2:
			SelectDuel();
			duelAct.OnClick();
			break;
		case 3:
			SelectTimeAttack();
			timeAct.OnClick();
			break;
		default:
			break;
		}
	}

	void OnEnable () {	
		GameEventManager.raceSelectBut				+= SelectRace;
		GameEventManager.duelSelectBut				+= SelectDuel;
		GameEventManager.timeAttackSelectBut		+= SelectTimeAttack;
		GameEventManager.randomSelectBut        	+= SelectRandom;
		GameEventManager.competitionType			+= SetCompetitionType;
		GameEventManager.menuShopButClick			+= ToShop;
		GameEventManager.menuStartButClick			+= ToStart;
	}
	
	/// <summary>
	/// Mirrors OnEnable so events stop reaching this object while it is disabled.
	/// </summary>
	void OnDisable () {
		GameEventManager.raceSelectBut				-= SelectRace;
		GameEventManager.duelSelectBut				-= SelectDuel;
		GameEventManager.timeAttackSelectBut		-= SelectTimeAttack;
		GameEventManager.randomSelectBut			-= SelectRandom;
		GameEventManager.competitionType			-= SetCompetitionType;
		GameEventManager.menuShopButClick			-= ToShop;
		GameEventManager.menuStartButClick			-= ToStart;
	}

	private void SelectRace(){
		// The inactivate event goes out first, so earlier selections reset before this one
		// applies.
		GameEventManager.SendInactivateRaceTypeSubs();

		// Respect is re-read here rather than cached, so a changed value counts at once.
		if (AppInfo.GetRespectValue() >= raceValue) {
			ActStartBut();
		} else {
			raceAnim.Activate();
			DeactStartBut();
		}

		raceIconAnim.Animate();
		InterfaceSound.instance.PlayTap3();
	}

	private void SelectDuel(){
		GameEventManager.SendInactivateRaceTypeSubs();

		if (AppInfo.GetRespectValue() >= duelValue) {
			ActStartBut();			
		}  else { 
			duelAnim.Activate();   		
			DeactStartBut();
		}

		duelIconAnim.Animate();
		InterfaceSound.instance.PlayTap3();
	}

	private void SelectTimeAttack(){
		GameEventManager.SendInactivateRaceTypeSubs();

		if (AppInfo.GetRespectValue() >= timeValue) {
			ActStartBut();
		} else {
			timeAnim.Activate();
			DeactStartBut();
		}

		timeIconAnim.Animate();
		InterfaceSound.instance.PlayTap3();
	}

	private void SelectRandom(){
		GameEventManager.SendInactivateRaceTypeSubs();

		if (AppInfo.GetRespectValue() >= randomValue) {
			ActStartBut();
		} else {
			randomAnim.Activate();
			DeactStartBut();
		}

		randomIconAnim.Animate();
		InterfaceSound.instance.PlayTap3();
	}

    private void SetCompetitionType(CompetitionType type){
    	AppInfo.SetCompetitionType(type);
    }

	private void ActStartBut() {
		GameEventManager.SendActivateStartBut();
		InterfaceSound.instance.PlayTapMap();
	}
	
	private void DeactStartBut() {
		GameEventManager.SendDeactivateStartBut();
	}

	private void ToShop(){
		InterfaceSound.instance.PlayTap1();
		AppInfo.LoadScene("Shop");
	}

	private void ToStart(){
		StartCoroutine(IEToStart());
	}

	private IEnumerator IEToStart () {
		// The blocker collider stays on for the half-second wait before the Game scene loads;
		// Start turns it off when the map begins.
		screenBlocker.enabled = true;
		InterfaceSound.instance.PlayTap2();

		yield return new WaitForSeconds(0.5f);
		AppInfo.LoadScene("Game");
	}
}
