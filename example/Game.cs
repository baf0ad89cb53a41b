// The host's part, in place of Unity's player and a scene file: it builds the scene "game" in
// code, runs its frames in real time with the keys typed in the terminal, and draws its Texts.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game {
	const int Columns = 90;
	const int Rows = 20;
	static readonly float[] columns = { 0.0f, 325.0f, 650.0f, 980.0f };
	static readonly string[] keys = { "123", "FGH", "IOP", "789" };

	public static void Main() {
		Open();
		Stopwatch clock = Stopwatch.StartNew();
		while (true) {
			Thread.Sleep(33);
			float seconds = (float)clock.Elapsed.TotalSeconds;
			clock.Restart();
			// At most one key a frame: keys typed faster wait for the next frames.
			string key = null;
			if (Console.KeyAvailable) {
				ConsoleKeyInfo typed = Console.ReadKey(true);
				if (typed.Key == ConsoleKey.Escape)
					return;
				if (typed.Key == ConsoleKey.Enter) {
					foreach (GameObject o in GameObject.inPlay)
						o.GetComponent<Button>()?.onClick.Invoke();
				} else {
					key = char.ToLower(typed.KeyChar).ToString();
				}
			}
			Engine.Frame(seconds, key);
			Draw();
		}
	}

	/// <summary>
	/// Registers the scene "game", which Retry loads again, and opens it.
	/// </summary>
	public static void Open() {
		SceneManager.Register("game", Build);
		Engine.Open("game");
	}

	static GameObject Make(string name, float x, float y, string text) {
		GameObject o = new GameObject(name);
		o.transform.localPosition = new Vector2(x, y);
		if (text != null)
			o.AddComponent<Text>().text = text;
		return o;
	}

	static void Build() {
		GameManager game = Make("GameManager", 0, 0, null).AddComponent<GameManager>();
		game.gameObject.AddComponent<AudioSource>();
		game.clickSound = new AudioClip { name = "click" };
		game.correctSound = new AudioClip { name = "correct" };
		game.wrongSound = new AudioClip { name = "wrong" };
		game.seqs = new GameObject[4];
		game.timers = new GameObject[4];
		game.players = new GameObject[4];
		game.players_die = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			float x = columns[i];
			game.players[i] = Make("Player" + (i + 1), x, -100, "Player " + (i + 1) + ": " + keys[i]);
			game.players[i].AddComponent<Player>();
			game.seqs[i] = Make("Seq" + (i + 1), x, -150, "");
			game.timers[i] = Make("Timer" + (i + 1), x, -200, "");
			game.timers[i].AddComponent<Timer>().countTimer = game.timers[i].GetComponent<Text>();
			game.players_die[i] = Make("Dead" + (i + 1), x, -250, "X");
		}
		game.result = Make("Result", 420, 0, "");
		game.btnRetry = Make("Retry", 450, -50, "Retry");
		game.btnRetry.AddComponent<Button>();
		game.btnRetry.AddComponent<Retry>().btnRetry = game.btnRetry;
		game.hand = game.curHand = Make("Hand", 0, -300, "^");
		game.publicTime = Make("PublicTime", 420, -475, null);
		UI ui = game.publicTime.AddComponent<UI>();
		ui.timeSlider = game.publicTime.AddComponent<Slider>();
		ui.timertxt = game.publicTime.AddComponent<Text>();
		ui.timer = 60;
		// The key labels are prefabs: only their copies play.
		ui.text = string.Concat(keys).Select(k => {
			GameObject label = new GameObject("Label" + k, true);
			label.AddComponent<Text>().text = k.ToString();
			label.AddComponent<TextScale>();
			label.AddComponent<die>();
			return label;
		}).ToArray();
	}

	/// <summary>
	/// Each Text in play at its position: 14 units a column, 25 a row, y upward from the top row.
	/// </summary>
	static void Draw() {
		char[][] screen = Enumerable.Range(0, Rows).Select(r => new string(' ', Columns).ToCharArray()).ToArray();
		foreach (GameObject o in GameObject.inPlay) {
			Text t = o.GetComponent<Text>();
			int row = (int)Math.Round(-o.transform.position.y / 25);
			int column = (int)Math.Round(o.transform.position.x / 14);
			if (t == null || row < 0 || row >= Rows)
				continue;
			for (int i = 0; i < t.text.Length && column + i < Columns; i++)
				if (column + i >= 0)
					screen[row][column + i] = t.text[i];
		}
		Console.Out.Write("\x1b[H" + string.Join("\n", screen.Select(line => new string(line))) + "\x1b[J");
	}
}
