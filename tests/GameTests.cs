/*
 * Each test builds the scene through Game.Open, finds the single GameManager in play and runs one
 * frame so every script gets Start and a first Update. The tests then drive Engine.Frame with
 * chosen keys and seconds and read back only what the scene shows: Texts, Timer fields and active
 * flags. Current treats the one player whose sequence Text is non-empty as the player on turn.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays the scene that the example builds, from its first frame.
public class GameTests {
	static readonly string[] keys = { "123", "FGH", "IOP", "789" };
	GameManager game;

	public GameTests() {
		Game.Open();
		game = Find<GameManager>();
		Play();
	}

	static T Find<T>() where T : Component => GameObject.inPlay.Select(o => o.GetComponent<T>()).Single(c => c != null);

	/// <summary>
	/// The default 0.001 seconds keeps the clocks almost still, so a turn cannot run out while keys
	/// are typed.
	/// </summary>
	static void Play(string key = null, float seconds = 0.001f) => Engine.Frame(seconds, key);

	static string Shown(GameObject o) => o.GetComponent<Text>().text;

	string Seq(int p) => Shown(game.seqs[p]);

	Timer Clock(int p) => game.timers[p].GetComponent<Timer>();

	/// <summary>
	/// Gives -1 between turns; Single throws if two players show a sequence at once.
	/// </summary>
	int Current() => Enumerable.Range(0, 4).Where(p => Seq(p) != "").DefaultIfEmpty(-1).Single();

	void AssertFreshSequence(int p) {
		Assert.Equal(p, Current());
		Assert.Equal(3, Seq(p).Length);
		Assert.All(Seq(p), k => Assert.Contains(k, keys[p]));
	}

	// Plays until the next player's sequence shows: at most three frames pass a turn and skip
	// the dead.
	void Next() {
		for (int i = 0; i < 3 && Current() < 0; i++)
			Play();
	}

	/// <summary>
	/// Input holds one key per frame, so each shown key gets its own frame, lowercased to match
	/// GetKeyDown's names.
	/// </summary>
	void TypeShown() {
		foreach (char k in Seq(Current()))
			Play(char.ToLower(k).ToString());
		Play();
		Next();
	}

	/// <summary>
	/// Eight frames of 10 seconds add up to 80 seconds, past the 60 that Build gives the round
	/// clock.
	/// </summary>
	void RunOutTheRoundClock() {
		for (int i = 0; i < 8; i++)
			Play(null, 10);
	}

	[Fact]
	public void ARoundStartsWithOnePlayersSequence() {
		int p = Current();
		AssertFreshSequence(p);
		Assert.True(Clock(p).start);
		Assert.Equal(new[] { 0, 325, 650, 980 }[p], game.hand.transform.localPosition.x);
		Assert.False(game.result.activeSelf);
		Assert.False(game.btnRetry.activeSelf);
		Assert.All(game.players_die, d => Assert.False(d.activeSelf));
	}

	[Fact]
	public void AWrongKeyCostsASecondAndTheTypedSequencePassesTheTurn() {
		int p = Current();
		float seconds = Clock(p).seconds;
		// Picks a key from the player's own set that differs from the first shown key, so the
		// press is wrong.
		Play(keys[p].First(k => k != Seq(p)[0]).ToString().ToLower());
		Assert.Equal(seconds - 1, Clock(p).seconds);
		TypeShown();
		Assert.Equal(seconds + 1, Clock(p).seconds);
		Assert.False(Clock(p).start);
		AssertFreshSequence((p + 1) % 4);
	}

	[Fact]
	public void APlayerWhoseClockRunsOutDiesAndIsSkipped() {
		int p = Current();
		for (int i = 0; i < 30 && !game.players_die[p].activeSelf; i++)
			Play(null, 0.5f);
		Assert.True(game.players_die[p].activeSelf);
		Assert.Equal("00:00", Shown(game.timers[p]));
		Next();
		for (int i = 0; i < 3; i++)
			TypeShown();
		Assert.Equal((p + 1) % 4, Current());
	}

	[Fact]
	public void TheLastPlayerLeftWinsEvenWhenTheRoundClockRunsOut() {
		// The player three turns on from the current one is the one expected to survive.
		int last = (Current() + 3) % 4;
		// 140 frames of 0.5 seconds add up to 70 seconds, past the 60-second round clock.
		for (int i = 0; i < 140; i++)
			Play(null, 0.5f);
		Assert.Equal("Player " + (last + 1) + " survived!", Shown(game.result));
		Assert.True(game.btnRetry.activeSelf);
		Assert.False(game.players_die[last].activeSelf);
	}

	[Fact]
	public void TheRoundClockRunningOutFirstLeavesNoSurvivor() {
		RunOutTheRoundClock();
		Assert.Equal("NO ONE SURVIVED!", Shown(game.result));
		Assert.All(game.players_die, d => Assert.True(d.activeSelf));
		Assert.False(game.hand.activeSelf);
	}

	[Fact]
	public void AKeySpawnsALabelThatRisesShrinksAndGoes() {
		float y = game.publicTime.transform.position.y;
		Play("f");
		// A copy made by Instantiate joins the scene only at the end of its frame, so it can be
		// found only after Play returns.
		GameObject label = Find<TextScale>().gameObject;
		Assert.Equal("F", Shown(label));
		Play(null, 0.125f);
		Assert.Equal(y + 15, label.transform.position.y);
		Assert.True(label.transform.localScale.x < 1);
		for (int i = 0; i < 3; i++)
			Play(null, 0.125f);
		Assert.Contains(label, GameObject.inPlay);
		Play(null, 0.125f);
		Assert.DoesNotContain(label, GameObject.inPlay);
	}

	[Fact]
	public void ClickingRetryBuildsAFreshRound() {
		RunOutTheRoundClock();
		game.btnRetry.GetComponent<Button>().onClick.Invoke();
		// LoadScene takes effect at the end of a frame; the new GameManager then needs another
		// frame to start.
		Play();
		Assert.DoesNotContain(game.gameObject, GameObject.inPlay);
		game = Find<GameManager>();
		Play();
		AssertFreshSequence(Current());
		Assert.False(game.result.activeSelf);
	}
}
