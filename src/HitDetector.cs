/*
 * Applies incoming hits to a HealthStatus. A trigger tagged punchTag or kickTag deals the matching
 * damage, plays a sound and opens a 2 s window in which no further hit counts; a kick also shoves
 * the rider sideways. For the player only, a finish-tagged trigger shows the finish window and
 * reports userController.place.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HitDetector : MonoBehaviour {

	public string punchTag = string.Empty;

	public string kickTag = string.Empty;

	public float punchDamage = 0.2f;

	public float kickDamage = 0.3f;

	public bool isBot = true;

	public UserController userController;

	public HealthStatus health;

	public HitSound hitSound;
	
	Rigidbody rb;

	Transform _transform;
	
	bool canDamage;

	void Start()
	{
		// rb is the Rigidbody on the HealthStatus object, and it is the body that kicks push.
		rb = health.GetComponent<Rigidbody>();

		_transform = transform;

		canDamage = true;
	}

	void OnTriggerEnter (Collider col) {
		if(col.tag == punchTag)
		{
			if(canDamage)
			{
				Debug.Log("PUNCHED!");

				health.SetDamage(punchDamage);

				hitSound.PlayPunch();
				
				// Punch and kick share canDamage, so a punch at t=0 also blocks kicks until t=2.
				DamageDelay(2f);
			}
		}
		else if(col.tag == kickTag)
		{
			if(canDamage)
			{
				Debug.Log("KICKED!");

				health.SetDamage(kickDamage);

				AddForce(col.transform);

				hitSound.PlayKick();

				DamageDelay(2f);
			}
		}
		else if(col.tag == "finish" && !isBot)
		{
			GameEventManager.SendShowFinish();
			GameEventManager.SendFinishResult(userController.place);
			Debug.Log("FINISHED!");
		}
	}

	void DamageDelay(float time)
	{
		canDamage = false;

		StartCoroutine(IEDamageDelay(time));
	}

	IEnumerator IEDamageDelay(float time)
	{
		yield return new WaitForSeconds(time);

		canDamage = true;
	}

	void AddForce(Transform kicker)
	{
		StartCoroutine(IEAddForce(kicker));
	}

	IEnumerator IEAddForce(Transform kicker) {
		// Chooses whichever of this object's local left or right points more directly away from
		// the kicker, then applies an impulse of 1000 along it on each of 10 consecutive frames.
		Vector3[] compass = new[] { -_transform.right, _transform.right };

		float maxDot = float.NegativeInfinity;
		Vector3 pushDirection = Vector3.zero;
		Vector3 awayFromKicker = rb.position - kicker.position;
		foreach (Vector3 dir in compass)
		{
			float dot = Vector3.Dot(awayFromKicker, dir);
			if (dot > maxDot)
			{
				pushDirection = dir;
				maxDot = dot;
			}
		}

		Debug.Log(pushDirection);

		for(int i = 0; i < 10; i++) {
			rb.AddForce(pushDirection * 1000, ForceMode.Impulse);
			yield return null;
		}
	}
}
