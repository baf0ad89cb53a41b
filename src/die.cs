/*
 * Schedules this object's destruction half a second out, calling Destroy from every Update.
 */
using UnityEngine;

public class die : MonoBehaviour {

	private void Update () {
		Destroy(gameObject, 0.5f);
	}
}
