/*
 * Runs the shared countdown shown on a slider and label, and spawns a floating text prefab for
 * each game key pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour {
	public GameObject[] text;
	public Slider timeSlider;
	public float timer;
	public Text timertxt;
	public float cdtime;
	

	// Use this for initialization
	void Start () {
		// The slider starts full, with its value and maximum both set to the starting time held in
		// timer.
		timeSlider.value = cdtime = timer;
		timeSlider.maxValue = cdtime;
	}
	
	// Update is called once per frame
	void Update () {
		textInst();
		timeUpdate();
	}

	/// <summary>
	/// Maps the twelve game keys, in player order, to text[0] through text[11], spawning at this
	/// object's position whoever's turn it is.
	/// </summary>
	void textInst(){
		if(Input.GetKeyDown(KeyCode.Alpha1))
			Instantiate(text[0], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.Alpha2))
			Instantiate(text[1], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.Alpha3))
			Instantiate(text[2], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.F))
			Instantiate(text[3], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.G))
			Instantiate(text[4], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.H))
			Instantiate(text[5], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.I))
			Instantiate(text[6], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.O))
			Instantiate(text[7], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.P))
			Instantiate(text[8], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.Alpha7))
			Instantiate(text[9], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.Alpha8))
			Instantiate(text[10], transform.position, Quaternion.identity);
		if(Input.GetKeyDown(KeyCode.Alpha9))
			Instantiate(text[11], transform.position, Quaternion.identity);
	}

	void timeUpdate(){
		// cdtime keeps falling past zero; GameManager ends the game once it is zero or less.
		cdtime -= Time.deltaTime;
		timeSlider.value = cdtime;
		timertxt.text = timeSlider.value + " s";
	}
}
