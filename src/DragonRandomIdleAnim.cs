using UnityEngine;

public class DragonRandomIdleAnim : StateMachineBehaviour 
{
	// Use this for initialization
	void Start () 
	{	
	}

	// Update is called once per frame
	void Update () 
	{	
	}

	 // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
     public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
     {
		// Integer Random.Range excludes the upper bound, so IdleIndex is 0, 1 or 2 on each state
		// entry.
		animator.SetInteger("IdleIndex",Random.Range(0,3));
     }
}
