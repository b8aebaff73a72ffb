/*
 * Drives the example in-process: each test joins its commands, runs them through Play and checks
 * the printed text for ad and sound lines, loads, saved values, object positions and the GUI
 * controls drawn. Each show block begins with "scene ", so splitting the output on that marker
 * gives, at index i, the i-th show plus whatever printed after it until the next one. Index 0
 * holds what came before the first show, and LastShow takes the final block in the same way.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// One test a job, each typing the example's own commands to it in-process.
/// The tests share the engine's static state, so they stay in this one class and run one at a time.
/// </summary>
public class GameTests {
	// Clicks on the 1920 x 1080 screen: the HUD's pause button and the overlays' buttons.
	const string PauseButton = "click 1800 60", RightButton = "click 1400 650", MiddleButton = "click 1000 650", LeftButton = "click 500 650";
	// The start delay in GameGUI.OnGUI runs out within 130 frames.
	const string PastStartDelay = "frames 130";

	/// <summary>
	/// The commands become one newline-separated input; everything Run prints is captured in the
	/// returned string.
	/// </summary>
	static string Play(params string[] commands)
	{
		StringWriter output = new StringWriter();
		Program.Run(new StringReader(string.Join("\n", commands)), output);
		return output.ToString();
	}

	/// <summary>What the last "show" printed.</summary>
	static string LastShow(string output)
	{
		// Each show begins with "scene ", and no other line printed here contains it.
		return output.Substring(output.LastIndexOf("scene "));
	}

	/// <summary>
	/// "enabled" and "muted" are saved as text, while "0" is saved as an int by the pref command;
	/// only "enabled" expects the listener unpaused.
	/// </summary>
	[Theory]
	[InlineData("enabled", "False")]
	[InlineData("muted", "True")]
	[InlineData("0", "True")]
	public void LevelStartSavesWaveOneAppliesSoundAndPlacesPlayer(string sound, string paused)
	{
		// No frame runs, so the assertions see only what Awake and Start did; Show lists only
		// active objects with components, so Wave2 is absent while Wave1 is present.
		string shown = Play("pref Sound " + sound, "load Duck", "show");
		Assert.Contains("ad: ShowBanner", shown);
		Assert.Contains("AudioListener.pause " + paused, shown);
		Assert.Contains("CurrentScore=0", shown);
		Assert.Contains("WavePoints=1", shown);
		Assert.Contains("object Player at (161.8, 26.43, 274.97)", shown);
		Assert.Contains("object Wave1 ", shown);
		Assert.DoesNotContain("object Wave2", shown);
	}

	[Fact]
	public void HudShowsAfterStartDelay()
	{
		string output = Play("load Pigeon", "frames 1", "show", PastStartDelay, "show");
		// The text from the first show up to the last one: the first show plus the output of the
		// 130 frames.
		string before = output.Substring(output.IndexOf("scene "), output.LastIndexOf("scene ") - output.IndexOf("scene "));
		Assert.DoesNotContain("Button", before);
		string hud = LastShow(output);
		// The PauseButton click (1800, 60) falls in this rect: 1766.4 ≤ 1800 < 1874.4 and 21.6 ≤
		// 60 < 129.6.
		Assert.Contains("Button (1766.4, 21.6, 108, 108) HUD/Bt_Pause", hud);
		foreach (string icon in new[] { "HUD/Bird", "HUD/Scorebg", "HUD/Target", "HUD/Time" })
			Assert.Contains(icon, hud);
		Assert.Contains(") 0/2", hud);
		// The newline anchors the text "1" to the end of its line, so a label such as "10" would
		// not match.
		Assert.Contains(") 1\n", hud);
		Assert.Contains(") 00:50", hud);
	}

	[Fact]
	public void ClockRunsOutToGameOverWhoseButtonsLoadLevels()
	{
		// 2500 frames are 50 s at timeScale 1, as long as the 00:50 the clock shows at start.
		string[] toGameOver = { "load Pigeon", PastStartDelay, "frames 60", "show", "frames 2500", "show" };
		string output = Play(toGameOver.Concat(new[] { RightButton, "frames 1", PastStartDelay, "frames 60", "show" }).ToArray());
		string[] shows = output.Split("scene ");
		Assert.Contains(") 00:49", shows[1]);
		Assert.Contains("ad: ShowInterstitial", shows[1]);
		Assert.StartsWith("Pigeon, timeScale 0", shows[2]);
		Assert.Contains("DrawTexture (0, 0, 1920, 1080) HUD/game-Over", shows[2]);
		Assert.DoesNotContain("HUD/Time", shows[2]);
		// shows[2] runs on past the second show into the reload, so the retry is read from "loaded
		// Pigeon" through the third show.
		string retried = shows[2].Substring(shows[2].IndexOf("loaded Pigeon")) + shows[3];
		Assert.Contains("timeScale 1", retried);
		Assert.Contains(") 00:49", retried);

		// A load happens at the end of the frame, so its "loaded" line is the last output.
		Assert.EndsWith("loaded MainMenu\n", Play(toGameOver.Concat(new[] { LeftButton, "frames 1" }).ToArray()));
	}

	[Fact]
	public void PauseStopsClockAndItsButtonsResumeRestartOrLeave()
	{
		string[] paused = { "load Seagull", PastStartDelay, PauseButton, "frames 1" };
		// The 100 frames pass while paused; the clock still reads 00:50 after RightButton, and
		// Escape then brings back the paused overlay.
		string output = Play(paused.Concat(new[] { "show", "frames 100", RightButton, "frames 1", "show", "key Escape", "frames 1", "show" }).ToArray());
		Assert.Contains("ad: ShowUnityInterstitial", output);
		string[] shows = output.Split("scene ");
		Assert.Contains("HUD/Game-Paused", shows[1]);
		Assert.DoesNotContain("HUD/Time", shows[1]);
		Assert.Contains(") 00:50", shows[2]);
		Assert.Contains("HUD/Game-Paused", shows[3]);
		Assert.Contains(") 00:50", Play(paused.Concat(new[] { "key Escape", "frames 1", "show" }).ToArray()));

		Assert.EndsWith("loaded Seagull\n", Play(paused.Concat(new[] { MiddleButton, "frames 1" }).ToArray()));
		Assert.EndsWith("loaded MainMenu\n", Play(paused.Concat(new[] { LeftButton, "frames 1" }).ToArray()));
	}

	[Fact]
	public void ScoreOverThresholdCompletesWaveAndNextStartsTheNext()
	{
		// A score of 5 leaves the overlay off; 10 brings up Mission Compelete, and after
		// RightButton and two frames wave 2 is active, with target 0/3 and clock 01:00.
		string[] scored = { "load Pigeon", PastStartDelay, "pref CurrentScore 5", "frames 1", "show", "pref CurrentScore 10", "frames 1", "show" };
		string output = Play(scored.Concat(new[] { RightButton, "frames 2", "show" }).ToArray());
		string[] shows = output.Split("scene ");
		Assert.DoesNotContain("Mission Compelete", shows[1]);
		Assert.Contains("DrawTexture (0, 0, 1920, 1080) HUD/Mission Compelete", shows[2]);
		Assert.Contains("ad: ShowAdmobInterstitial", output);
		Assert.Contains("TotalCash=10", shows[3]);
		Assert.Contains("WavePoints=2", shows[3]);
		Assert.Contains("object Player at (165, 27, 268)", shows[3]);
		Assert.Contains("object Wave2 ", shows[3]);
		Assert.DoesNotContain("object Wave1 ", shows[3]);
		Assert.Contains(") 0/3", shows[3]);
		Assert.Contains(") 01:00", shows[3]);

		Assert.EndsWith("loaded MainMenu\n", Play(scored.Concat(new[] { LeftButton, "frames 1" }).ToArray()));
	}

	[Fact]
	public void LevelCompleteNextLoadsNextLevelButOnCrowOnlyClearsFlag()
	{
		// The levelcomplete command sets GameGUI.isLevelComplete directly. RightButton on Pigeon
		// loads Seagull, the next scene in the list; on Crow, the last, it loads nothing and the
		// HUD returns.
		string output = Play("load Pigeon", "levelcomplete", PastStartDelay, "show", RightButton, "frames 1");
		Assert.Contains("DrawTexture (0, 0, 1920, 1080) HUD/Level Compelete", output);
		Assert.EndsWith("loaded Seagull\n", output);
		Assert.EndsWith("loaded Duck\n", Play("load Duck", "levelcomplete", PastStartDelay, MiddleButton, "frames 1"));
		Assert.EndsWith("loaded MainMenu\n", Play("load Duck", "levelcomplete", PastStartDelay, LeftButton, "frames 1"));

		string crow = LastShow(Play("load Crow", "levelcomplete", PastStartDelay, RightButton, "frames 1", "show"));
		Assert.StartsWith("scene Crow", crow);
		Assert.DoesNotContain("Level Compelete", crow);
		Assert.Contains("HUD/Time", crow);
	}

	[Fact]
	public void PickerLocksBirdsAboveSavedLevel()
	{
		// With Level 2 saved, one show draws two lock images, and the click at (760, 660) plays
		// the click sound and loads Seagull.
		string output = Play("pref Level 2", "load BirdSelection", "frames 1", "show", "click 760 660", "frames 1");
		Assert.Contains("ad: ShowBanner\nad: ShowUnityInterstitial", output);
		foreach (string bird in new[] { "Pigeon", "Seagull", "Duck", "Crow" })
			Assert.Contains("Bird Selection/" + bird, output);
		Assert.Equal(2, output.Split("Bird Selection/lock").Length - 1);
		Assert.Contains("sound: Click at (0, 0, 0)", output);
		Assert.EndsWith("loaded Seagull\n", output);

		// Prefs are cleared by Run, so each show draws three locks (six in all); the click at
		// (1120, 660) plays the sound but loads nothing, and the click at (390, 660) loads Pigeon.
		string locked = Play("load BirdSelection", "frames 1", "show", "click 1120 660", "frames 1", "show", "click 390 660", "frames 1");
		Assert.Equal(6, locked.Split("Bird Selection/lock").Length - 1);
		Assert.Contains("sound: Click at (0, 0, 0)\nscene BirdSelection", locked);
		Assert.EndsWith("loaded Pigeon\n", locked);
		Assert.EndsWith("loaded MainMenu\n", Play("load BirdSelection", "frames 1", "click 290 400", "frames 1"));
	}

	[Fact]
	public void BirdFliesThroughWaypointsAndBack()
	{
		string[] birds = Play("load Pigeon", "frames 1", "show", "frames 97", "show", "frames 50", "show", "frames 50", "show")
			.Split('\n').Where(line => line.StartsWith("object Wave1 ")).ToArray();
		// One frame moves the bird one unit toward point1, in +x. LookRotation of +x gives r = (0,
		// 0, -1), u = (0, 1, 0) and trace 1, so s = 2√2 ≈ 2.83, y = 2/s and w = s/4, both 0.707.
		Assert.Equal("object Wave1 at (201, 40, 300) facing (0, 0.707, 0, 0.707)", birds[0]);
		// After 98 frames the bird is near point2 (250, 45, 250); after 148 it is near point3
		// (200, 40, 250); after 198 it is heading back toward point1.
		Assert.StartsWith("object Wave1 at (246.88, 44.48, 252.18)", birds[1]);
		Assert.StartsWith("object Wave1 at (205.59, 40.19, 253.71)", birds[2]);
		Assert.StartsWith("object Wave1 at (240.2, 40.04, 289.79)", birds[3]);
	}
}
