/*
 * Shows an enemy's health bar only while the main camera is within 15 units, and hides it beyond
 * that. It calls SetActive only when the state has to change.
 */
using UnityEngine;

public class EnemyVisible : MonoBehaviour {

	
	public GameObject HealthBar;
	Camera mainCamera;
	float playerDistance;
	
	// Use this for initialization
	void Start () {

		mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		playerDistance = Vector3.Distance(mainCamera.transform.position, transform.position);
		
		if(HealthBar!=null)
		{
			if(playerDistance<15 && HealthBar.activeSelf==false)
			{
				HealthBar.SetActive(true);
			}
			if(playerDistance>=15 && HealthBar.activeSelf==true)
			{
				HealthBar.SetActive(false);
			}
		}
		
	}
	bool I_Can_See( Transform targetPoint)
	{
		
		Vector3 viewportPoint = mainCamera.WorldToViewportPoint(targetPoint.position);          
		
		// z above zero puts the point in front of the camera. x and y strictly between 0 and 1 put
		// it inside the view.
		if ((viewportPoint.z > 0)&&(viewportPoint.x > 0)&&(viewportPoint.x < 1)&&(viewportPoint.y > 0)&&(viewportPoint.y < 1))
		{
			return true;
			
		}
		else
		{
			return false; 
		}
		
	}
	
}
