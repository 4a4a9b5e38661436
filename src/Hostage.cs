/*
 * Moves a hostage that waits in place until Rescue_hostage has been called RescueAfterKillEnemies
 * times, then runs to Target through its NavMeshAgent and goes idle within 1 unit of it. behavior
 * acts as a one-shot command: each non-default case gives its order and falls back to "default".
 * Die stops the hostage, plays the death animation and destroys it after 10 s; 2 s after death it
 * calls GP_manager.GameOver if PlayerPref.is_apply_chang was set at Start.
 */
using UnityEngine;
using UnityEngine.AI;

public class Hostage : MonoBehaviour
{
	string behavior = "default";

	public int RescueAfterKillEnemies=2;
	NavMeshAgent agent;
	public Transform Target;

	public Transform Player;
	Animator anim;
	bool isDead;
	void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();
		if (PlayerPref.is_apply_chang) {
			Ob_GPmanager = GameObject.Find ("GP_Manager").GetComponent<GP_manager>();
		}
		anim.SetLayerWeight(1, 1f);
	}

	GP_manager Ob_GPmanager;
	float playerDistance;
	float TargetDistance;
	int KillEnemies;

	void Update()
	{	
		if (isDead) {
			return;
		}
		playerDistance = Vector3.Distance (Player.transform.position, transform.position);
		TargetDistance = Vector3.Distance (Target.transform.position, transform.position);

		if (TargetDistance <= 1.0f) {
			behavior = "ReachToTargetPosition";
		}

		switch (behavior)
		{

		case "default":
			break;

		case "Fredom":
			agent.destination = Target.transform.position;
			if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
			{
				anim.Play("Run");
			}
			behavior = "default";
			break;
		case "ReachToTargetPosition":	
			if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
			{
				anim.Play("Idle");
			}
			behavior = "default";
			agent.Stop();
			break;
		}	
			
	}

	public void Rescue_hostage() {
		Debug.Log ("Rescue Hostage");
		KillEnemies++;
		// With the default of 2, the second call frees the hostage.
		if (KillEnemies >= RescueAfterKillEnemies) {
			behavior = "Fredom";
		}
	}


	public void Die()
	{
		Debug.Log ("Die Hostage");
		if (isDead) return;
		isDead = true;
		agent.Stop();
		anim.Play("Death");
		Destroy(gameObject, 10f);
		Invoke ("ShowWindowGameover", 2f);
	}

	public void ShowWindowGameover(){
		if (Ob_GPmanager != null) {
			Ob_GPmanager.GameOver ();
		}
	}
}
