using UnityEngine;

/// <summary>
/// Holds per-player flags; GameManager reads and writes dead.
/// </summary>
public class Player : MonoBehaviour {

	public bool current = false;
	public bool dead = false;
	public bool rndFinished = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
