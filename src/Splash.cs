/*
 * Loads the scene at build index 1 a tenth of a second after Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Splash : MonoBehaviour 
{

	void Awake()
	{

		Invoke("GoToMenuLoader",0.1f);
	}
	
	void GoToMenuLoader()
	{
		SceneManager.LoadScene(1);
		
	}

}
