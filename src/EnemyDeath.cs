/*
 * Plays a random death animation on Start: odd values in 0–999 play forward, even values play
 * backwards.
 */
using UnityEngine;

public class EnemyDeath : MonoBehaviour {
	Animator anim;
		// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator>();
		if(Random.Range(0,1000) % 2==1)
		{
			anim.Play("Die forward");
		}
		else
		{
			anim.Play("Die backwards");
		}
	}
	
	void stopanimation()
	{
			anim.enabled = false;
	}
	void Awake()
	{
	}
}
