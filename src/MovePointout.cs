/*
 * Bobs the object up and down without end: iTween moves y down 5 units over 0.25 seconds and then
 * back up, and each tween's oncomplete names the other method. For example, y goes 10, 5, 10.
 */
using UnityEngine;

public class MovePointout : MonoBehaviour {

	float from_value ;
	float to_value ;

	void Start ()
    {
		uptodown();

	}

	void updatefunction(float t)
    {

		Vector3 pt = transform.position;

		pt.y = t;
		transform.position = pt;
	}

	void uptodown()
    {

		from_value = gameObject.transform.position.y;
		to_value = gameObject.transform.position.y -5;
		iTween.ValueTo(gameObject, iTween.Hash("from", from_value, "to", to_value, "time", .25f, "onupdate", "updatefunction", "oncomplete", "downtoup"));

	}

	void downtoup()
    {

		from_value = gameObject.transform.position.y;
		to_value = gameObject.transform.position.y +5;
		iTween.ValueTo(gameObject,iTween.Hash("from", from_value, "to", to_value, "time", .25f, "onupdate", "updatefunction", "oncomplete", "uptodown"));
	}

}
