/*
 * Tracks a rider's health, which starts at 1. The first time damage brings it to 0 or below, it
 * clamps health to 0, activates the ragdoll, disables the motorcycle controller and plays a
 * scream. For the player it reports finish result 0 and shows the lose window 3 s later; for a bot
 * it sends enemy-defeated.
 */
using UnityEngine;
using System.Collections;

public class HealthStatus : MonoBehaviour {

	public RMCRealisticMotorcycleController rmc;

	public RagdollActivator ragdollActivator;

	public VoiceSound voiceSound;

	public float health = 1;

	public bool isBot = true;

	bool killed;

	void Start () {
		StartCoroutine(IEUpdate());
	}

	public void SetDamage(float damage)
	{
		health -= damage;

		if(!killed && health <= 0)
		{
			killed = true;

			health = 0;

			ragdollActivator.Activate();

			if(!isBot)
				StartCoroutine(IELose());
			else
				GameEventManager.SendEnemyDefeated();

			StartCoroutine(DisableMoto());

			voiceSound.PlayFallScream();
		}
	}

	IEnumerator IELose () 
	{
		GameEventManager.SendFinishResult(0);

		yield return new WaitForSeconds(3f);

		GameEventManager.SendShowLose();
	}

	IEnumerator IEUpdate()
	{
		while(true)
		{
			// Health above 1 is capped only at this 0.5 s poll, so it can briefly exceed 1.
			if(health > 1)
				health = 1;

			yield return new WaitForSeconds(0.5f);
		}
	}

	IEnumerator DisableMoto()
	{
		rmc.COM.localPosition = Vector3.right * 10f;
		rmc.rigid.constraints = RigidbodyConstraints.None;
		rmc.rigid.angularDrag = 0.01f;
		rmc.enabled = false;
		
		yield return null;
	}
}
