/*
 * Plays the Animator state named in AnimationNamme when this object starts.
 */
using UnityEngine;

public class StartAnimaton : MonoBehaviour 
{

	private Animator anim;
	public string AnimationNamme;
	// Use this for initialization
	void Start () 
	{

		anim = this.gameObject.GetComponent<Animator>();

		anim.Play (AnimationNamme);
	}
}
