using UnityEngine;

public class MenuInstantiate : MonoBehaviour {

    public GameObject Menu;
	// Use this for initialization
	void Start () {
        // Creates a new copy of the menu prefab each time this component starts.
        Instantiate(Menu);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
