/*
 * Plays interface sound effects as one-shots on the attached AudioSource, so clips can overlap.
 * Other scripts reach it through the static instance, which Awake sets, so the most recently woken
 * component wins. The money and respect methods pick a random clip from their arrays on each call.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class InterfaceSound : MonoBehaviour
{
    AudioSource au;

	public static InterfaceSound instance;

	public AudioClip timer, confirmPurchase, notEnoughMoney, tap1, tap2, tap3, tapMap, finishWindowClose, loseWindowClose;

	public AudioClip[] moneys, respects;

	void Awake()
	{
		instance = this;

		au = GetComponent<AudioSource>();
	}

	public void PlayTimerTick()
	{
		au.PlayOneShot(timer);
	}

	public void PlayConfirmPurchase()
	{
		au.PlayOneShot(confirmPurchase);
	}

	public void PlayNotEnoughMoney()
	{
		au.PlayOneShot(notEnoughMoney);
	}

	public void PlayTap1()
	{
		au.PlayOneShot(tap1);
	}

	public void PlayTap2()
	{
		au.PlayOneShot(tap2);
	}

	public void PlayTap3()
	{
		au.PlayOneShot(tap3);
	}

	public void PlayTapMap()
	{
		au.PlayOneShot(tapMap);
	}

	public void PlayFinishWindowClose()
	{
		au.PlayOneShot(finishWindowClose);
	}

	public void PlayLoseWindowClose()
	{
		au.PlayOneShot(loseWindowClose);
	}

	public void PlayMoneyTick()
	{
		// Random.Range with int bounds excludes moneys.Length, so every index is reachable.
		au.PlayOneShot(moneys[UnityEngine.Random.Range(0, moneys.Length)]);
	}

	public void PlayRespectTick()
	{
		au.PlayOneShot(respects[UnityEngine.Random.Range(0, respects.Length)]);
	}
}
