/*
 * Destroys its own GameObject delayTime seconds after Awake runs.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour 
{
	
	public float delayTime ;	
		void Awake() 
		{
			
			Invoke("DestroySelf",delayTime);
		}
					
	void DestroySelf()
	{
					
		Destroy(this.gameObject);
		
		}
}
