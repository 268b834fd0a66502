using UnityEngine;

/// <summary>
/// The rider's animation state, passed to the animator's "State" parameter: 0 idle, 1 riding, 3 and
/// 4 leaning, -1 or 5 an attack to the left, -2 or 6 to the right.
/// </summary>
[RequireComponent(typeof(Animator))]
public class BikerAnimation : MonoBehaviour {

	Animator animator;

	void Awake()
	{
		animator = GetComponent<Animator>();
	}

	public void SetState(int state)
	{
		animator.SetInteger("State", state);
	}
}
