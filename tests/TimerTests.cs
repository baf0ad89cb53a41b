using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one engine for the whole process, as Unity's is, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TimerTests {
	[Fact]
	public void TheClockCountsDownAndStopsAtZero() {
		Timer timer = null;
		SceneManager.Register("clock", () => {
			GameObject clock = new GameObject("clock");
			timer = clock.AddComponent<Timer>();
			timer.countTimer = clock.AddComponent<Text>();
			timer.start = true;
		});
		Engine.Open("clock");
		Engine.Frame(0.25f, null);
		Assert.Equal("9:99", timer.countTimer.text);
		Engine.Frame(0.25f, null);
		Assert.Equal("9:74", timer.countTimer.text);
		for (int i = 0; i < 50; i++)
			Engine.Frame(0.25f, null);
		Assert.Equal(-1, timer.seconds);
		Assert.Equal("00:00", timer.countTimer.text);
	}
}
