/*
 * Counts down seconds while start is true, showing seconds and hundredths in countTimer.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public Text countTimer;
	public float seconds = 10;
	public float milliseconds = 0;
	public bool start = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (start) {
			// Hundredths fall by 100 per second; each wrap costs one second and restarts at 99,
			// and seconds stop at -1.
			milliseconds -= Time.deltaTime * 100;
			if (milliseconds <= 0) {
				if (seconds >= 0) {
					seconds--;
				}
				milliseconds = 99;
			}
		}
		if (seconds >= 0) {
			countTimer.text = string.Format ("{0}:{1}", seconds, (int)milliseconds);
		} else {
			countTimer.text = "00:00";
		}
	}
}
