/*
 * Controls four limb colliders. Each start method enables one limb's collider and the matching end
 * method disables it, so a limb can only register contacts between the paired calls.
 */
using UnityEngine;
using System.Collections;

public class HitEvents : MonoBehaviour
{
	public Collider leftArmCol;

	public Collider rightArmCol;

	public Collider leftFootCol;

	public Collider rightFootCol;
	
	public bool isBot = true;

	void Start()
	{
		// All limbs start disabled, so no limb contact counts until the first start call.
		leftArmCol.enabled = false;

		rightArmCol.enabled = false;

		leftFootCol.enabled = false;

		rightFootCol.enabled = false;
	}

	public void LeftPunchStart()
	{
		leftArmCol.enabled = true;

		SetTimeShift();
	}

	public void LeftPunchEnd()
	{
		leftArmCol.enabled = false;
	}

	public void RightPunchStart()
	{
		rightArmCol.enabled = true;

		SetTimeShift();
	}

	public void RightPunchEnd()
	{
		rightArmCol.enabled = false;
	}

	public void LeftKickStart()
	{
		leftFootCol.enabled = true;

		SetTimeShift();
	}

	public void LeftKickEnd()
	{
		leftFootCol.enabled = false;
	}

	public void RightKickStart()
	{
		rightFootCol.enabled = true;

		SetTimeShift();
	}

	public void RightKickEnd()
	{
		rightFootCol.enabled = false;
	}

	void SetTimeShift() {
	}

	IEnumerator IETimeScale()
	{
		for (float i = 1; i > 0.4f; i -= 0.1f)
		{
			Time.timeScale = i;

			yield return null;
		}

		for (float i = 0.5f; i < 1.1f; i += 0.1f)
		{
			Time.timeScale = i;

			yield return null;
		}
	}
}
