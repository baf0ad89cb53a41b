/*
 * Runs a four-player turn game in which each player must type a random string drawn from their own
 * three keys before their clock runs out. Each frame, Update moves a hand marker to the current
 * player, checks for an end state, then runs only the current player's turn. A turn builds the
 * string into that player's seqs text, starts their Timer, and advances one character per correct
 * press. Finishing adds time and passes the turn on, while a Timer below zero marks that Player
 * dead and raises deadCount. Turn progress is shared by all players, so every hand-off must reset
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Key pools, one per player in turn order; each character must match the uppercase char the
	/// key handlers assign to input, e.g. pressing f compares as 'F'.
	/// </summary>
	private const string list1 = "123";
	private const string list2 = "FGH";
	private const string list3 = "IOP";
	private const string list4 = "789";
	
	/// <summary>
	/// The four arrays are indexed 0 to 3 for players 1 to 4, so player n uses seqs[n-1],
	/// timers[n-1], players[n-1] and players_die[n-1].
	/// </summary>
	public GameObject[] seqs;
	public GameObject[] timers;
	public GameObject[] players;
	public GameObject[] players_die;
	public GameObject result;
	public GameObject btnRetry;
	public GameObject hand;
	public GameObject publicTime;
	
	/// <summary>
	/// Hidden only in the no-survivor branch, unlike hand, which is moved every frame.
	/// </summary>
	public GameObject curHand;

	private char input;
	
	/// <summary>
	/// curKeyIndex points at the next expected character and inputCount counts correct presses;
	/// both rise together and reset together, so they stay equal within a turn.
	/// </summary>
	private int curKeyIndex;
	private char nextKey;
	private int currentPlayer = 0;
	/// <summary>
	/// True once the current turn's string exists; cleared when a turn ends by completion or death
	/// so the next live player gets a fresh string.
	/// </summary>
	private bool rndFinished = false;
	private bool findAlive = false;
	private int inputCount = 0;
	
	/// <summary>
	/// Per-player string lengths, raised by one before each of that player's turns, so the first
	/// turn asks for 3 keys, the next 4, and so on.
	/// </summary>
	private int wordNum1 = 2;
	private int wordNum2 = 2;
	private int wordNum3 = 2;
	private int wordNum4 = 2;

	/// <summary>
	/// Counts players whose timer ran out; 3 leaves one survivor, and the shared clock forces it to
	/// 4.
	/// </summary>
	private int deadCount = 0;
	private int winner = 0;
	public AudioSource audio;
	public AudioClip clickSound;
	public AudioClip correctSound;
	public AudioClip wrongSound;
	void Start() {
		audio = GetComponent<AudioSource>(); 
		// Random.Range with ints excludes the upper bound, so the first turn goes to a player from
		// 1 to 4.
		currentPlayer = Random.Range (1, 5);
		curKeyIndex = 0;
		btnRetry.SetActive(false);
		result.SetActive(false);
		for(int i = 0; i < 4; i++)
			players_die[i].SetActive(false);
	}

	// Update is called once per frame
	void Update() {

		// When the shared clock runs out before a winner is found, everyone counts as dead and the
		// no-survivor branch below runs.
		if (publicTime.GetComponent<UI>().cdtime <= 0 && deadCount < 3) {
			deadCount = 4;
		}

		// Slides the hand marker to the current player's column while keeping its y.
		if(currentPlayer == 1)
			hand.transform.localPosition = new Vector2(0.0f, hand.transform.localPosition.y);

		if(currentPlayer == 2)
			hand.transform.localPosition = new Vector2(325.0f, hand.transform.localPosition.y);

		if(currentPlayer == 3)
			hand.transform.localPosition = new Vector2(650.0f, hand.transform.localPosition.y);

		if(currentPlayer == 4)
			hand.transform.localPosition = new Vector2(980.0f, hand.transform.localPosition.y);

		// Exactly one player is still alive here; after recording them as winner every player is
		// marked dead, so no turn block runs again and later frames leave winner unchanged.
		if (deadCount == 3) {
			for (int i = 0; i < 4; i++) {
				timers[i].GetComponent<Timer>().start = false;
				if (!players[i].GetComponent<Player>().dead)
					winner = i + 1;
				players[i].GetComponent<Player>().dead = true;
			}
			btnRetry.SetActive(true);
			result.SetActive(true);
			result.GetComponent<Text>().text = "Player " + winner + " survived!";
		}

		// Shows every player as dead and hides the turn hand; the retry button reloads the scene.
		if (deadCount == 4) {
			for (int i = 0; i < 4; i++) {
				timers[i].GetComponent<Timer>().start = false;
				players[i].GetComponent<Player>().dead = true;
				players_die[i].SetActive(true);
			}
			curHand.SetActive(false);
			btnRetry.SetActive(true);
			result.SetActive(true);
			result.GetComponent<Text>().text = "NO ONE SURVIVED!";
		}

		// Keeps the turn within 1 to 4 before the per-player blocks read it.
		if (currentPlayer > 4) {
			currentPlayer = 1;
		}

		// Each block runs only on that player's turn while they live; all four follow the same
		// pattern, differing in array index, key set and next player.
		if (currentPlayer == 1 && !players[0].GetComponent<Player>().dead) {
			timers[0].GetComponent<Timer>().start = true;

			// Builds this turn's string once; wordNum1 is raised first, so from its start value of
			// 2 the first string has 3 characters, each drawn from the player's three keys.
			if(!rndFinished){
				wordNum1 += 1;
				for(int i=0; i<wordNum1; i++){
					seqs[0].GetComponent<Text>().text += list1[Random.Range(0, list1.Length)];
					// nextKey is refreshed from curKeyIndex further down before any key is
					// compared, so this value is provisional.
					nextKey = seqs[0].GetComponent<Text>().text[0];
				}
				rndFinished = true;
			}

			// Completion is seen on the frame after the last correct press, because the key
			// handlers run after this check; the turn then stops this clock, banks 2 extra seconds
			// and passes on.
			if(inputCount >= seqs[0].GetComponent<Text>().text.Length){
				audio.PlayOneShot(correctSound);
				timers[0].GetComponent<Timer>().start = false;
				timers[0].GetComponent<Timer>().seconds += 2;
				seqs[0].GetComponent<Text>().text = "";
				inputCount = 0;
				curKeyIndex = 0;
				rndFinished = false;
				currentPlayer = 2;
				// Returning ends this frame, so the next player's block starts on the following
				// frame with reset progress.
				return;
			}

			// Timer only decrements seconds while they are 0 or more, so a negative value comes
			// from its countdown reaching -1 or a wrong-key penalty. currentPlayer is left
			// unchanged; next frame the else branch sees the dead player and passes the turn on.
			if(timers[0].GetComponent<Timer>().seconds < 0){
				players[0].GetComponent<Player>().dead = true;
				players_die[0].SetActive(true);
				deadCount += 1;
				inputCount = 0;
				curKeyIndex = 0;
				rndFinished = false;
				timers[0].GetComponent<Timer>().start = false;
				seqs[0].GetComponent<Text>().text = "";
				timers[0].GetComponent<Text>().text = "00:00";
				return;
			}
			// Safe to index because the completion check above returns once curKeyIndex, equal to
			// inputCount, reaches the string length.
			nextKey = seqs[0].GetComponent<Text>().text[curKeyIndex];
			
			// Only this player's three keys are read; other players' keys do nothing during this
			// turn.
			if (Input.GetKeyDown("1")) {
				audio.PlayOneShot(clickSound);
				input = '1';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				// A mismatch costs one second of this player's clock and can take it below zero,
				// e.g. 0 minus 1 gives -1, killing the player on the next frame.
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[0].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
			
			if (Input.GetKeyDown("2")) {
				audio.PlayOneShot(clickSound);
				input = '2';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[0].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
			
			if (Input.GetKeyDown("3")) {
				audio.PlayOneShot(clickSound);
				input = '3';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[0].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
		} else {
			// Passing the turn on here lets the following blocks run in the same Update, so
			// several dead players in a row are skipped in one frame.
			if (currentPlayer == 1 && players[0].GetComponent<Player>().dead) {
				inputCount = 0;
				curKeyIndex = 0;
				currentPlayer = 2;
			}
		}
		
		// Same turn logic as player 1, with index 1, the F, G and H keys, and a hand-over to
		// player 3.
		if (currentPlayer == 2 && !players[1].GetComponent<Player>().dead) {
			timers[1].GetComponent<Timer>().start = true;
			
			if(!rndFinished){
				wordNum2 += 1;
				for(int i=0; i<wordNum2; i++){
					seqs[1].GetComponent<Text>().text += list2[Random.Range(0, list1.Length)];
					nextKey = seqs[1].GetComponent<Text>().text[0];
				}
				rndFinished = true;
			}
			
			if(inputCount >= seqs[1].GetComponent<Text>().text.Length){
				audio.PlayOneShot(correctSound);
				timers[1].GetComponent<Timer>().start = false;
				timers[1].GetComponent<Timer>().seconds += 2;
				seqs[1].GetComponent<Text>().text = "";
				inputCount = 0;
				curKeyIndex = 0;
				rndFinished = false;
				currentPlayer = 3;
				return;
			}
			
			if(timers[1].GetComponent<Timer>().seconds < 0){
				players[1].GetComponent<Player>().dead = true;
				players_die[1].SetActive(true);
				deadCount += 1;
				inputCount = 0;
				curKeyIndex = 0;
				rndFinished = false;
				timers[1].GetComponent<Timer>().start = false;
				seqs[1].GetComponent<Text>().text = "";
				timers[1].GetComponent<Text>().text = "00:00";
				return;
			}
			nextKey = seqs[1].GetComponent<Text>().text[curKeyIndex];
			
			if (Input.GetKeyDown("f")) {
				audio.PlayOneShot(clickSound);
				input = 'F';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[1].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
			
			if (Input.GetKeyDown("g")) {
				audio.PlayOneShot(clickSound);
				input = 'G';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[1].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
			
			if (Input.GetKeyDown("h")) {
				audio.PlayOneShot(clickSound);
				input = 'H';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[1].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
		} else {
			if (currentPlayer == 2 && players[1].GetComponent<Player>().dead) {
				inputCount = 0;
				curKeyIndex = 0;
				currentPlayer = 3;
			}
		}
		
		// Same turn logic with index 2 and the I, O and P keys, handing over to player 4.
		if (currentPlayer == 3 && !players[2].GetComponent<Player>().dead) {
			timers[2].GetComponent<Timer>().start = true;
			
			if(!rndFinished){
				wordNum3 += 1;
				for(int i=0; i<wordNum3; i++){
					seqs[2].GetComponent<Text>().text += list3[Random.Range(0, list1.Length)];
					nextKey = seqs[2].GetComponent<Text>().text[0];
				}
				rndFinished = true;
			}
			
			if(inputCount >= seqs[2].GetComponent<Text>().text.Length){
				audio.PlayOneShot(correctSound);
				timers[2].GetComponent<Timer>().start = false;
				timers[2].GetComponent<Timer>().seconds += 2;
				seqs[2].GetComponent<Text>().text = "";
				inputCount = 0;
				curKeyIndex = 0;
				rndFinished = false;
				currentPlayer = 4;
				return;
			}
			
			if(timers[2].GetComponent<Timer>().seconds < 0){
				players[2].GetComponent<Player>().dead = true;
				players_die[2].SetActive(true);
				deadCount += 1;
				inputCount = 0;
				curKeyIndex = 0;
				rndFinished = false;
				timers[2].GetComponent<Timer>().start = false;
				seqs[2].GetComponent<Text>().text = "";
				timers[2].GetComponent<Text>().text = "00:00";
				return;
			}
			nextKey = seqs[2].GetComponent<Text>().text[curKeyIndex];
			
			if (Input.GetKeyDown("i")) {
				audio.PlayOneShot(clickSound);
				input = 'I';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[2].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
			
			if (Input.GetKeyDown("o")) {
				audio.PlayOneShot(clickSound);
				input = 'O';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[2].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
			
			if (Input.GetKeyDown("p")) {
				audio.PlayOneShot(clickSound);
				input = 'P';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[2].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
		} else {
			if (currentPlayer == 3 && players[2].GetComponent<Player>().dead) {
				inputCount = 0;
				curKeyIndex = 0;
				currentPlayer = 4;
			}
		}
		
		// Same turn logic with index 3 and the 7, 8 and 9 keys; completing hands the turn back to
		// player 1.
		if (currentPlayer == 4 && !players[3].GetComponent<Player>().dead) {
			timers[3].GetComponent<Timer>().start = true;
			
			if(!rndFinished){
				wordNum4 += 1;
				for(int i=0; i<wordNum4; i++){
					seqs[3].GetComponent<Text>().text += list4[Random.Range(0, list1.Length)];
					nextKey = seqs[3].GetComponent<Text>().text[0];
				}
				rndFinished = true;
			}
			
			if(inputCount >= seqs[3].GetComponent<Text>().text.Length){
				audio.PlayOneShot(correctSound);
				timers[3].GetComponent<Timer>().start = false;
				timers[3].GetComponent<Timer>().seconds += 2;
				seqs[3].GetComponent<Text>().text = "";
				inputCount = 0;
				curKeyIndex = 0;
				rndFinished = false;
				currentPlayer = 1;
				return;
			}
			
			if(timers[3].GetComponent<Timer>().seconds < 0){
				players[3].GetComponent<Player>().dead = true;
				players_die[3].SetActive(true);
				deadCount += 1;
				inputCount = 0;
				curKeyIndex = 0;
				rndFinished = false;
				timers[3].GetComponent<Timer>().start = false;
				seqs[3].GetComponent<Text>().text = "";
				timers[3].GetComponent<Text>().text = "00:00";
				return;
			}
			nextKey = seqs[3].GetComponent<Text>().text[curKeyIndex];
			
			if (Input.GetKeyDown("7")) {
				audio.PlayOneShot(clickSound);
				input = '7';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[3].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
			
			if (Input.GetKeyDown("8")) {
				audio.PlayOneShot(clickSound);
				input = '8';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[3].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
			
			if (Input.GetKeyDown("9")) {
				audio.PlayOneShot(clickSound);
				input = '9';
				if(input == nextKey){
					inputCount +=1;
					curKeyIndex +=1;
					Debug.Log("correct!");
				}
				if(input != nextKey){
					audio.PlayOneShot(wrongSound);
					timers[3].GetComponent<Timer>().seconds -= 1;
					Debug.Log("wrong!");
				}
			}
		} else {
			// Wrapping from 4 to 1 takes effect next frame, because player 1's block has already
			// run in this Update.
			if (currentPlayer == 4 && players[3].GetComponent<Player>().dead) {
				inputCount = 0;
				curKeyIndex = 0;
				currentPlayer = 1;
			}
		}
	}

	/// <summary>
	/// Unity calls Reset in the editor when the component is added or reset; it sets the shared
	/// turn progress to the values a turn hand-off uses.
	/// </summary>
	void Reset () {
		inputCount = 0;
		curKeyIndex = 0;
		rndFinished = false;
	}
}
