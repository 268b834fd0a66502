/*
 * Restarts a particle burst whenever a trigger with either target tag enters. On a physical
 * collision it plays once, and only for a motorbike moving faster than a fifth of its max speed.
 */
using UnityEngine;

public class HitParticles : MonoBehaviour {

	public ParticleSystem _particleSystem;
	
	public RMCRealisticMotorcycleController rmc;
	
	public bool isMotorBike;
	
	bool killed;
	
	public string targetColTag1 = "chest_player";

	public string targetColTag2 = "chest_player";
	
	void Start () 
	{
	
	}
	
	void OnTriggerEnter (Collider col) {
		if(col.tag == targetColTag1 || col.tag == targetColTag2)
		{
			_particleSystem.Clear();

			_particleSystem.Play();

			Debug.Log("PARTICLES!");
		}
	}

	void OnCollisionEnter (Collision col) {
		if(!killed)
		{
			if(col.collider.tag == targetColTag1 || col.collider.tag == targetColTag2)
			{
				// For example, an rmc.maxSpeed of 200 needs an rmc.Speed above 40.
				if(isMotorBike && rmc.Speed > rmc.maxSpeed / 5f )
				{
					_particleSystem.Clear();

					_particleSystem.Play();

					killed = true;

					Debug.Log("PARTICLES!");
				}
			}
		}
	}
}
