/*
 * Drives whole runs through a Session with text commands and checks the printed screen tree,
 * Time.timeScale, the singletons and the saved PlayerPrefs strings. Run reaches the menu, marks
 * the tutorial done, applies the caller's setup to the live player dictionaries and clicks into a
 * run. Die then waits out the runner's death. Each test chains clicks and waits in the order the
 * screens need, for example opening the pause screen before using its buttons. Expected text is
 * built from live PlayerManager values, so the assertions follow whatever the seeded run produced.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

// The screens of a run: pause, checkpoints, lose screen, sharing, settings, quit, rate-us.
public class ScreenTests
{
	/// <summary>
	/// Read anew on each access, so a test sees the dictionary the singleton holds at that moment,
	/// even after a scene reload replaces objects.
	/// </summary>
	static IDictionary Player { get { return Singleton.Instance.playerDetailsDict; } }
	static IDictionary Saved { get { return Singleton.Instance.savedGameDetail; } }
	static PlayerManager Manager { get { return PlayerManager.Instance; } }
	/// <summary>
	/// The score as the screens show it, rounded up to a whole number: 41.2 gives "42".
	/// </summary>
	static string Score { get { return ((int)Math.Ceiling(Manager.score)).ToString(); } }

	/// <summary>The menu with the tutorial done and the saved values set, the run started with the
	/// clicks `play` and `wait` seconds of it run.</summary>
	internal static Session Run(float wait, Action saved = null, params string[] play)
	{
		Session s = new Session();
		// Two seconds of game time pass before the dictionaries are touched, so the setup below is
		// applied to the state the menu has reached.
		s.Run("wait 2");
		Player["TutorialStatus"] = "0";
		// The setup runs after the tutorial flag is set and before any click, so the run starts
		// with those saved values.
		if (saved != null) saved();
		// With no buttons given, PlayLA alone starts the run; otherwise the given buttons are
		// clicked in order, such as PlayButton then LevelPlayButton.
		foreach (string button in play.Length > 0 ? play : new[] { "PlayLA" }) s.Run("click " + button);
		s.Run("wait " + wait);
		return s;
	}

	/// <summary>Runs on until the runner dies and the revive or caps-low pop-up comes.</summary>
	internal static void Die(Session s)
	{
		// Polls in 0.1-second steps for at most 300 steps, about 30 seconds of game time, and
		// stops as soon as the runner is dead.
		for (int i = 0; i < 300 && !PlayerManager.Instance.isDead; i++) s.Run("wait 0.1");
		// Gives the pop-up that follows the death time to appear before the caller clicks on it.
		s.Run("wait 2.1");
	}

	/// <summary>
	/// Resume runs a countdown while time is still stopped, so at 1.2 seconds it reads 2 and z has
	/// not moved; about 3.4 seconds after Resume, time runs again and the runner has gone more than
	/// 5 units.
	/// </summary>
	[Fact]
	public void PauseStopsTheRunAndResumeCountsDownThenTheRunGoesOn()
	{
		using (Session s = Run(3.5f))
		{
			string paused = s.Run("click PauseButton", "wait 1", "show");
			Assert.Equal(0, Time.timeScale);
			Assert.Contains("PauseScreen/PauseScore: \"" + Score + "\"", paused);
			Assert.Contains("PauseScreen/PauseDistance: \"" + Manager.after + "\"", paused);
			// Taken while paused, so both later checks measure from the point where the run
			// stopped.
			float z = PlayerControllerMove.Instance.transform.position.z;
			string counting = s.Run("click Resume", "wait 1.2", "show");
			Assert.Contains("GameplayUI/Countdown: \"2\"", counting);
			Assert.DoesNotContain("PauseScreen", counting);
			Assert.Equal(z, PlayerControllerMove.Instance.transform.position.z);
			s.Run("wait 2.2");
			Assert.Equal(1, Time.timeScale);
			Assert.False(Manager.pause);
			Assert.DoesNotContain("Countdown", s.Run("show"));
			Assert.True(PlayerControllerMove.Instance.transform.position.z > z + 5);
		}
	}

	/// <summary>
	/// Restart reloads the run, so a new PlayerManager replaces the old one and the distance is
	/// back to 0. MainMenu asks first: No returns to the pause screen, Yes loads the menu with time
	/// running.
	/// </summary>
	[Fact]
	public void PauseRestartsTheLevelAndGoesToTheMenuAfterItsConfirm()
	{
		using (Session s = Run(3.5f, null, "PlayButton", "LevelPlayButton"))
		{
			PlayerManager run = Manager;
			s.Run("click PauseButton", "click Restart", "wait 0.1");
			Assert.NotSame(run, Manager);
			Assert.Equal(1, Time.timeScale);
			Assert.Contains("GameplayUI/Distance: \"0\"", s.Run("show"));
			// The restarted run gets 3.5 seconds of its own before it is paused again.
			Assert.Contains("MainMenuConfirm/MainMenuYes", s.Run("wait 3.5", "click PauseButton", "click MainMenu", "show"));
			string no = s.Run("click MainMenuNo", "show");
			Assert.DoesNotContain("MainMenuConfirm", no);
			Assert.Contains("PauseScreen/Resume", no);
			s.Run("click MainMenu", "click MainMenuYes", "wait 0.1");
			Assert.Equal("MainMenu", Application.loadedLevelName);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void TheSavePopUpsOfThePauseAndTheLoseScreenSaveTheRun()
	{
		// With 900 caps the 500-cap checkpoint leaves 400. HighScore 99999 is set so the test can
		// check that saving writes the player details with it intact.
		using (Session s = Run(3.5f, () => { Player["Coins"] = "900"; Player["HighScore"] = "99999"; }))
		{
			string popUp = s.Run("click PauseButton", "click SaveCheckpoint", "show");
			Assert.Contains("SaveCheckpointPopUp/SaveCheckpointYes", popUp);
			Assert.Contains("SaveCheckpointPopUp/Cost: \"500 Coins", popUp);
			Assert.DoesNotContain("SaveCheckpointPopUp", s.Run("click SaveCheckpointNo", "wait 0.6", "show"));
			// After No, the saved level is still the string "null", so nothing was saved.
			Assert.Equal("null", Saved["CurrentLevel"]);
			s.Run("click SaveCheckpoint", "click SaveCheckpointYes", "wait 0.6");
			Assert.Contains("\"CurrentLevel\":\"Boozeguru_Game\"", PlayerPrefs.GetString("SavedGameDetails"));
			Assert.Equal(Score, Saved["Score"]);
			Assert.Equal("400", Player["Coins"]);
			Assert.Contains("\"HighScore\":\"99999\"", PlayerPrefs.GetString("PlayerGameDetails"));
			// A second SaveCheckpoint click in the same pause shows no confirm.
			Assert.DoesNotContain("SaveCheckpointPopUp", s.Run("click SaveCheckpoint", "show"));
			// Caps are raised before dying so the lose screen's checkpoint can be paid. It again
			// takes 500 and the run's caps are added, so with 12 collected the total is "512".
			Player["Coins"] = "1000";
			s.Run("click Resume", "wait 3.5");
			Die(s);
			// The pop-up that follows the death is closed first; the lose screen's checkpoint
			// button then opens its own confirm.
			Assert.Contains("SavePointPopUp/SavePointYes", s.Run("click CapsLowClose", "click LoseSaveCheckpoint", "show"));
			Assert.DoesNotContain("SavePointPopUp", s.Run("click SavePointYes", "show"));
			Assert.Equal((500 + Manager.coinCount).ToString(), Player["Coins"]);
			Assert.Equal(Score, Saved["Score"]);
			Assert.Contains("\"Score\":\"" + Score + "\"", PlayerPrefs.GetString("SavedGameDetails"));
		}
	}

	/// <summary>
	/// 499 caps is one short of the 500 cost, so the pause screen shows the not-enough message
	/// instead of the confirm. The Quit dialog's checkpoint button leads to the same message. At 0
	/// caps the lose screen shows its own version, nothing is saved, and Retry gives a new
	/// PlayerManager.
	/// </summary>
	[Fact]
	public void TooFewCapsForTheCheckpointShowTheLowCapsPopUpsWhichClose()
	{
		using (Session s = Run(3.5f, () => Player["Coins"] = "499"))
		{
			string low = s.Run("click PauseButton", "click SaveCheckpoint", "show");
			Assert.Contains("PauseScreen/CheckpointCapsLow/Message: \"NOT ENOUGH CAPS", low);
			Assert.DoesNotContain("SaveCheckpointPopUp", low);
			Assert.DoesNotContain("CheckpointCapsLow", s.Run("click CheckpointCapsLowClose", "wait 0.6", "show"));
			Assert.Contains("PauseScreen/CheckpointCapsLow/CheckpointCapsLowClose", s.Run("click Quit", "click QuitSaveCheckpoint", "show"));
			Player["Coins"] = "0";
			s.Run("click CheckpointCapsLowClose", "wait 0.6", "click Resume", "wait 3.5");
			Die(s);
			low = s.Run("click CapsLowClose", "click LoseSaveCheckpoint", "show");
			Assert.Contains("LoseScreen/LoseCheckpointCapsLow/Message: \"NOT ENOUGH CAPS", low);
			Assert.DoesNotContain("SavePointPopUp", low);
			Assert.DoesNotContain("CheckpointCapsLow", s.Run("click LoseCheckpointCapsLowClose", "show"));
			Assert.Equal("null", Saved["CurrentLevel"]);
			PlayerManager run = Manager;
			s.Run("click Retry", "wait 1.1");
			Assert.NotSame(run, Manager);
		}
	}

	[Fact]
	public void ALoadedCheckpointGoesOnFromTheSavedRunOnce()
	{
		// The first part only checks that loading from the menu printed no error.
		using (Session s = Run(3.5f, () => Player["Coins"] = "500", "LoadCheckpointButton"))
		{
			Assert.DoesNotContain("Error", s.Output);
			s.Run("click PauseButton", "click MainMenu", "click MainMenuYes", "wait 1", "click PlayGC", "wait 3.5");
			Die(s);
			// LoseLoadCheckpoint comes straight after saving, so it loads the checkpoint just
			// written from this run.
			s.Run("click CapsLowClose", "click LoseSaveCheckpoint", "click SavePointYes", "click LoseLoadCheckpoint", "wait 0.1");
			Assert.Equal("GCGamePlay", Application.loadedLevelName);
			Assert.Equal(Saved["Score"], Score);
			Assert.NotEqual("0", Saved["Score"]);
			Assert.Equal(Saved["Coins"], Manager.coinCount.ToString());
			// A loaded checkpoint is expected to come back with a speed of 60 and both obstacle
			// percentages at 52.
			Assert.Equal(60, Manager.speedMove);
			Assert.Equal(52, ObstacleManager.Instance.staticObstaclePercentage);
			Assert.Equal(52, ObstacleManager.Instance.dynamicObstaclePercentage);
			s.Run("key L", "wait 4");
			Assert.True(PlayerControllerMove.Instance.transform.position.z > 20);
			// A plain PlayGC start after this begins at score 0, so the checkpoint is not applied
			// a second time. RestoreGame after key R brings the saved score back.
			s.Run("click PauseButton", "click MainMenu", "click MainMenuYes", "wait 1", "click PlayGC", "wait 0.1");
			Assert.Equal(0, Manager.score);
			s.Run("key R", "wait 1", "click RestoreGame", "wait 0.1");
			Assert.Equal("GCGamePlay", Application.loadedLevelName);
			Assert.Equal(Saved["Score"], Score);
		}
	}

	[Fact]
	public void TheLoseScreenAddsTheRunsCapsOnceShowsTheRunAndKeepsTheBest()
	{
		using (Session s = Run(3.5f, () => Player["Coins"] = "100", "PlayButton", "LevelPlayButton"))
		{
			Die(s);
			// Worked out before the lose screen adds the run's caps. With 100 saved and 7
			// collected it is "107".
			string caps = (100 + Manager.coinCount).ToString();
			string lost = s.Run("click CapsLowClose", "wait 0.1", "show");
			Assert.Contains("Interstitial ad shown", lost);
			Assert.Contains("LoseScreen/playerTotalCapsCollectedText: \"" + caps + "\"", lost);
			Assert.Contains("LoseScreen/playerCapsCollectedText: \"" + Manager.coinCount + "\"", lost);
			Assert.Contains("LoseScreen/playerDistanceText: \"" + Manager.after + "\"", lost);
			Assert.Contains("LoseScreen/playerTimeText: \"" + Manager.time + "\"", lost);
			// The run lasted at least the 3.5 seconds waited before death, so the time shown is at
			// least 3.
			Assert.True(int.Parse(Manager.time) >= 3);
			Assert.Contains("LoseScreen/playerGemsCollectedText: \"0\"", lost);
			Assert.Contains("LoseScreen/playerTotalScoreText: \"" + Score + "\"", lost);
			Assert.Contains("LoseScreen/yourBestText: \"" + Score + "\"", lost);
			Assert.Contains("Social: score " + Score + " reported to HighScore", lost);
			Assert.Matches("GameOverTitle/gameOverText: \".+\"", lost);
			Assert.Equal(Score, Player["HighScore"]);
			// A round trip through the store leaves the total at caps, so the run's caps are added
			// only once.
			s.Run("click LoseStore", "click StoreBack");
			Assert.Equal(caps, Player["Coins"]);
			Assert.Contains("\"Coins\":\"" + caps + "\"", PlayerPrefs.GetString("PlayerGameDetails"));
			PlayerManager run = Manager;
			s.Run("click Retry", "wait 1.1");
			Assert.NotSame(run, Manager);
			Assert.Equal("Boozeguru_Game", Application.loadedLevelName);
		}
	}

	[Fact]
	public void AReviveSpendsGemsAndDoublesItsPriceNoShowsTheLoseScreen()
	{
		// With 3 gems the first revive costs 1 and leaves 2 saved. The second offer costs 2, so
		// the price doubles. No then opens the lose screen with an interstitial.
		using (Session s = Run(3.5f, () => Player["GemsCollected"] = "3"))
		{
			Die(s);
			Assert.Contains("ReviveText: \"DO YOU WANT TO CONTINUE FOR 1 GEMS?\"", s.Run("show"));
			s.Run("click ReviveYes", "wait 1");
			Assert.False(Manager.isDead);
			Assert.Contains("\"GemsCollected\":\"2\"", PlayerPrefs.GetString("PlayerGameDetails"));
			Die(s);
			Assert.Contains("ReviveText: \"DO YOU WANT TO CONTINUE FOR 2 GEMS?\"", s.Run("show"));
			string lost = s.Run("click ReviveNo", "show");
			Assert.Contains("Interstitial ad shown", lost);
			Assert.Contains("Canvas/LoseScreen/Retry", lost);
			Assert.DoesNotContain("RevivePopUp", lost);
			s.Run("click Home", "wait 0.1");
			Assert.Equal("MainMenu", Application.loadedLevelName);
		}
	}

	[Fact]
	public void SharesGoThroughTheServicesAndTheirRewardIconsStayHidden()
	{
		using (Session s = Run(3.5f))
		{
			Die(s);
			// Facebook's panel prints the share only after its Ok; Google Plus goes through
			// OpenURL.
			Assert.Contains("FacebookSharePanel/FacebookShareOk", s.Run("click CapsLowClose", "click FacebookShare", "wait 0.1", "show"));
			string shared = s.Run("click FacebookShareOk", "click GooglePlusShare");
			Assert.Contains("Facebook: shared", shared);
			Assert.Contains("OpenURL: https://plus.google.com/share", shared);
			string twitter = s.Run("click TwitterShare", "show");
			Assert.Contains("TwitterSharePanel/TwitterOk", twitter);
			// The Twitter panel hides the game-over text until TwitterOk closes it.
			Assert.DoesNotContain("gameOverText", twitter);
			Assert.Contains("gameOverText", s.Run("click TwitterOk", "show"));
			// No cap icon shows after returning from the store.
			Assert.DoesNotContain("CapIcon", s.Run("click LoseStore", "click StoreBack", "show"));
		}
	}

	[Fact]
	public void GameplaySettingsToggleSoundChooseMusicGoBackAndResetData()
	{
		using (Session s = Run(3.5f, () => Player["Coins"] = "500"))
		{
			// Settings replaces the pause screen; turning music and sound off mutes the sound
			// manager's audio and sets AudioListener.volume to 0.
			string shown = s.Run("click PauseButton", "click Settings", "click MusicButton", "click SoundButton", "show");
			Assert.Contains("SettingsScreen/MusicOff", shown);
			Assert.Contains("SettingsScreen/SoundOff", shown);
			Assert.DoesNotContain("PauseScreen/", shown);
			Assert.True(SoundManeger.Instance.audio.mute);
			Assert.Equal(0, AudioListener.volume);
			Assert.Contains("MusicSelection/Music3", s.Run("click MusicSelectionButton", "show"));
			shown = s.Run("click MusicSelectionClose", "click SettingsBack", "show");
			Assert.Contains("PauseScreen/Resume", shown);
			Assert.DoesNotContain("SettingsScreen", shown);
			// Reset data is reached from the run's settings and leads to the menu with 0 caps
			// saved, though the run began with 500.
			s.Run("click Settings", "click ResetDataButton", "wait 1.1");
			Assert.Equal("MainMenu", Application.loadedLevelName);
			Assert.Equal(1, Time.timeScale);
			Assert.Contains("Canvas/MainMenu/Caps: \"0\"", s.Run("show"));
			Assert.Contains("\"Coins\":\"0\"", PlayerPrefs.GetString("PlayerGameDetails"));
		}
	}

	[Fact]
	public void TheQuitDialogClosesSavesThroughThePauseScreenAndQuits()
	{
		using (Session s = Run(3.5f, () => Player["Coins"] = "500"))
		{
			string shown = s.Run("click PauseButton", "click Quit", "show");
			Assert.Contains("QuitScreen/QuitYes", shown);
			Assert.DoesNotContain("PauseScreen", shown);
			shown = s.Run("click QuitClose", "show");
			Assert.Contains("PauseScreen/Resume", shown);
			Assert.DoesNotContain("QuitScreen", shown);
			// The Quit dialog's checkpoint button opens the same confirm as the pause screen, and
			// Yes saves the current level.
			Assert.Contains("SaveCheckpointPopUp/SaveCheckpointYes", s.Run("click Quit", "click QuitSaveCheckpoint", "show"));
			s.Run("click SaveCheckpointYes", "wait 0.6");
			Assert.Equal("Boozeguru_Game", Saved["CurrentLevel"]);
			s.Run("click Quit", "click QuitYes");
			// The test checks the engine's quit flag after QuitYes.
			Assert.True(Engine.quitRequested);
		}
	}

	/// <summary>
	/// Sets the rate-us counter in the nested RateUsCheck dictionary to 9; both sessions below
	/// expect the pop-up within a second of the next run starting.
	/// </summary>
	static void RateUsNext() { ((IDictionary)Player["RateUsCheck"])["RateUsCount"] = "9"; }

	[Fact]
	public void RateUsClosesIntoTheRunOrRatesOnline()
	{
		using (Session s = Run(1, RateUsNext))
		{
			// The pop-up stops time; closing it lets the run cover distance and saves RateUsStatus
			// as "1".
			Assert.Contains("RateUsPopUp/RateUsClose", s.Run("show"));
			Assert.Equal(0, Time.timeScale);
			s.Run("click RateUsClose", "wait 4");
			Assert.True(Manager.after > 0);
			Assert.Contains("\"RateUsStatus\":\"1\"", PlayerPrefs.GetString("PlayerGameDetails"));
		}
		// As in a fresh start, no PlayerManager of an earlier run is left for the pop-up to pause.
		using (Session s = Run(1, () => { RateUsNext(); PlayerManager.Instance = null; }))
		{
			// With no server running, RateUs shows the no-internet message over the pause screen.
			string offline = s.Run("click RateUs", "wait 0.5", "show");
			Assert.Contains("NoInternet/Message: \"NO INTERNET", offline);
			Assert.Contains("PauseScreen/Resume", offline);
			// The counter is set again so the pop-up is there after RestarMyGame, and this time
			// the server answers.
			RateUsNext();
			using (Session.LocalServer())
				Assert.Contains("OpenURL: https://play.google.com/store/apps/details", s.Run("click RestarMyGame", "wait 0.1", "click RateUs", "wait 0.5"));
			Assert.Contains("\"RateUsStatus\":\"1\"", PlayerPrefs.GetString("PlayerGameDetails"));
		}
	}
}
