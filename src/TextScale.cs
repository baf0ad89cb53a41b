/*
 * Each frame moves the object up 15 local units and eases its scale toward zero, so spawned text
 * rises and shrinks away.
 */
using UnityEngine;

public class TextScale : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		transform.localPosition = new Vector3(transform.localPosition.x,
		                                      transform.localPosition.y + 15.0f,
		                                       transform.localPosition.z);
		transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0.0f, 0.0f, 0.0f), 1.5f * Time.deltaTime);
	}
}
