// Stand-in for the motorcycle physics package: a simple kinematic bike. Each fixed step its speed
// (km/h) eases toward maxSpeed times the throttle, its heading turns with the steering, and it
// moves forward; nothing while disabled.
using UnityEngine;

public class RMCRealisticMotorcycleController : MonoBehaviour
{
	public float maxSpeed = 100f;
	public float EngineTorque = 1500f;
	public float MaxEngineRPM = 6000f;
	public float MinEngineRPM = 1000f;
	public float Speed;
	public Transform COM;
	public Rigidbody rigid;
	/// <summary>Degrees a second at full steering.</summary>
	public float turnRate = 90f;

	float throttle, steer;

	void Awake()
	{
		if (rigid == null)
			rigid = GetComponent<Rigidbody>();
	}

	public void SetInputs(float vertical, float horizontal)
	{
		throttle = vertical;
		steer = horizontal;
	}

	void FixedUpdate()
	{
		float dt = Time.fixedDeltaTime;
		// Torque sets how fast the speed follows the throttle: 1500 gives 30 km/h a second.
		Speed = Mathf.Lerp(Speed, maxSpeed * Mathf.Clamp(throttle, -1f, 1f), EngineTorque / 50f * dt / System.Math.Max(1f, maxSpeed));
		transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y + Mathf.Clamp(steer, -1f, 1f) * turnRate * dt, 0);
		transform.position += transform.forward * (Speed / 3.6f * dt);
	}
}
