using UnityEngine;

/// <summary>
/// Lets the rider go limp: the animator stops driving the bones and their bodies move freely.
/// </summary>
[RequireComponent(typeof(Animator))]
public class RagdollActivator : MonoBehaviour {

	public Rigidbody[] bones;

	public void Activate()
	{
		GetComponent<Animator>().enabled = false;

		foreach (Rigidbody bone in bones)
			bone.isKinematic = false;
	}
}
