using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Reloads the scene named "game", which brings back every script's starting values.
/// </summary>
public class Retry : MonoBehaviour {

	public GameObject btnRetry;

	// Use this for initialization
	void Start () {
		// btnRetry has to carry a Button component, or this start-up step fails.
		Button btn = btnRetry.GetComponent<Button> ();
		btn.onClick.AddListener (TaskOnClick);
	}

	void TaskOnClick()
	{
		Debug.Log ("Restart Clicked");
		SceneManager.LoadScene ("game");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
