using UnityEngine;

/// <summary>
/// No behaviour, the component does nothing at runtime.
/// </summary>
public class StartGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
