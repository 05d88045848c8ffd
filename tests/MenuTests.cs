/*
 * Drives the main menu through Session scripts of wait, click, show, key and quit steps. Each test
 * asserts on the text that Run returns and on the game's static instances. Most tests open with
 * Menu, which waits two seconds so that the first click finds the menu. The persistence tests open
 * a second Session on the first one's DataFolder, so the new start reads what the first run
 * stored. Values written to Player between Run calls are expected to appear on the next screen
 * that opens.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Returns the Session undisposed, so each caller owns it and closes it with using.
	/// </summary>
	static Session Menu()
	{
		Session s = new Session();
		s.Run("wait 2");
		return s;
	}

	/// <summary>
	/// Read on every access. The tests write into this dictionary and expect the game to use the
	/// new values, as with HighScore and Coins below.
	/// </summary>
	static IDictionary Player { get { return Singleton.Instance.playerDetailsDict; } }

	[Fact]
	public void StartShowsTheMainMenuWithTheDataValues()
	{
		using (Session s = new Session())
		{
			// Run takes several steps and returns their text. In it, show lists UI paths with
			// quoted text, such as Canvas/MainMenu/Caps: "0" on a fresh start.
			string shown = s.Run("wait 2", "show");
			Assert.Contains("scene: MainMenu", shown);
			Assert.Contains("Canvas/MainMenu/Caps: \"0\"", shown);
			Assert.Contains("Canvas/MainMenu/Gems: \"0\"", shown);
			Assert.Contains("Canvas/MainMenu/BestScore: \"0\"", shown);
		}
	}

	[Fact]
	public void SavedProgressIsReadBackOnTheNextStart()
	{
		using (Session first = Menu())
		{
			// Quit ends the first run before the second Session opens the same folder. Starting
			// from 0 caps, FreeCaps4 must leave 10000 on the next start's menu.
			first.Run("click StoreButton", "click CapsTab", "click FreeCaps4", "quit");
			using (Session second = new Session(dataFolder: first.DataFolder))
				Assert.Contains("Canvas/MainMenu/Caps: \"10000\"", second.Run("wait 2", "show"));
		}
	}

	[Fact]
	public void LevelScreenShowsEachLevelsDescriptionAndBest()
	{
		using (Session s = Menu())
		{
			// Set after the menu is up but before PlayButton, so the level screen shows 321 for LA
			// and 55 for the Amazon entry.
			Player["HighScore"] = "321";
			Player["AZHighScore"] = "55";
			string la = s.Run("click PlayButton", "show");
			Assert.Contains("LADescription/Best: \"321\"", la);
			Assert.DoesNotContain("Canvas/MainMenu/", la);
			string az = s.Run("click Level3", "show");
			Assert.Contains("AZDescription/Name: \"AMAZON\"", az);
			Assert.Contains("AZDescription/Best: \"55\"", az);
			Assert.DoesNotContain("LADescription", az);
			Assert.Contains("Canvas/MainMenu/PlayButton", s.Run("click LevelBackButton", "show"));
			// LevelBackButton returned to the main menu, so PlayButton and Level3 have to be
			// chosen again before LevelPlayButton loads AZGamePlay.
			s.Run("click PlayButton", "click Level3", "click LevelPlayButton", "wait 0.1");
			Assert.Equal("AZGamePlay", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TournamentRestartAsksThenResetsTheSavedGame()
	{
		using (Session s = Menu())
		{
			Assert.Contains("TournamentPopUp/StartTournament", s.Run("click TournamentButton", "show"));
			s.Run("click TournamentClose");
			// With TournamentStarted set and the stored thief number at 5, the pop-up offers
			// Continue and shows one less than the number, here "4/30".
			Player["TournamentStarted"] = true;
			Singleton.Instance.savedGameDetail["ThiefNumberfromPlist"] = "5";
			string shown = s.Run("click TournamentButton", "wait 0.1", "show");
			Assert.Contains("TournamentPopUp/ThievesRemaining: \"4/30\"", shown);
			Assert.Contains("TournamentPopUp/ContinueTournament", shown);
			Assert.DoesNotContain("StartTournament", shown);
			Assert.Contains("RESTART THE TOURNAMENT?", s.Run("click RestartTournament", "show"));
			// RestartNo only closes the question; the stored thief number is reset to "1" only by
			// RestartYes, which also loads Boozeguru_Game.
			Assert.DoesNotContain("RESTART THE TOURNAMENT?", s.Run("click RestartNo", "show"));
			s.Run("click RestartTournament", "click RestartYes", "wait 0.1");
			Assert.Equal("1", Singleton.Instance.savedGameDetail["ThiefNumberfromPlist"]);
			Assert.Equal("Boozeguru_Game", Application.loadedLevelName);
		}
	}

	[Fact]
	public void CharacterArrowsSwitchAndSaveTheCharacter()
	{
		using (Session first = Menu())
		{
			// NextCharacter moves from the default Boy to Lady and stores "Female" at once, with
			// no quit step. So the second Session, on the same folder, starts on Lady.
			Assert.Contains("Characters/Lady/Name", first.Run("click NextCharacter", "show"));
			Assert.Equal("Female", Player["SelectedCharacter"]);
			using (Session second = new Session(dataFolder: first.DataFolder))
			{
				Assert.Contains("Characters/Lady/Name", second.Run("wait 2", "show"));
				string shown = second.Run("click PreviousCharacter", "show");
				Assert.Contains("Characters/Boy/Name", shown);
				Assert.DoesNotContain("Characters/Lady/Name", shown);
			}
		}
	}

	[Fact]
	public void CharacterShopSellsALockedCharacterForCaps()
	{
		using (Session s = Menu())
		{
			// Character2 costs 5000 caps. With the starting 0 caps, BuyCharacter shows
			// NotEnoughCaps, whose GetCaps leads to the store.
			string low = s.Run("click CharactersButton", "click Character2", "click BuyCharacter", "show");
			Assert.Contains("CharacterShop/Cost: \"5000\"", low);
			Assert.Contains("NotEnoughCaps/Message", low);
			Assert.Contains("Canvas/Store/CapsAndGems/BuyMugOfCaps", s.Run("click GetCaps", "show"));
			// With 6000 caps the purchase leaves 6000 - 5000 = 1000. It stores IsLocked "False"
			// and selects mesh "1", both as strings.
			Player["Coins"] = "6000";
			string bought = s.Run("click StoreBack", "click CharactersButton", "click Character2", "click BuyCharacter", "show");
			Assert.Contains("CharacterShop/Caps: \"1000\"", bought);
			Assert.Contains("Canvas/MainMenu/Caps: \"1000\"", s.Run("click CharacterShopClose", "show"));
			IDictionary characters = (IDictionary)Player["Characters"];
			Assert.Equal("False", ((IDictionary)characters["Character2"])["IsLocked"]);
			Assert.Equal("1", Player["CharacterSelectedMesh"]);
		}
	}

	[Fact]
	public void AchievementsAndLeaderboardsOpen()
	{
		using (Session s = Menu())
		{
			Assert.Contains("AchievementsMenu/GoogleAchievementsButton", s.Run("click AchieveButton", "show"));
			Assert.Contains("Canvas/Achievements/Title", s.Run("click AchievementsButton", "show"));
			// The score is reported before the leaderboards button, so the listing it prints holds
			// "HighScore: 42". Service calls show up as Social lines in the Run output.
			Social.ReportScore(42, "HighScore", null);
			string service = s.Run("click AchievementsClose", "click AchieveButton", "click GoogleAchievementsButton", "click LeaderboardsButton");
			Assert.Contains("Social: achievements", service);
			Assert.Contains("HighScore: 42", service);
		}
	}

	[Fact]
	public void SettingsTogglesMusicSoundAndTutorial()
	{
		using (Session s = Menu())
		{
			// One pass turns both music and sound off. The test expects both the effects source
			// and the music source muted, and the listener volume at 0.
			s.Run("click SettingsButton", "click MusicButton", "click SoundButton", "click SettingsBack");
			Assert.True(SoundManeger.Instance.audio.mute);
			Assert.True(SoundManeger.Instance.selectMusicAudioSource.mute);
			Assert.Equal(0, AudioListener.volume);
			// Starting from "0", TutorialButton shows TutorialOn. The stored value reads "1" only
			// after SettingsBack.
			Player["TutorialStatus"] = "0";
			string shown = s.Run("click SettingsButton", "click TutorialButton", "show");
			Assert.Contains("SettingsPanel/TutorialOn", shown);
			Assert.Contains("SettingsPanel/MusicOff", shown);
			s.Run("click SettingsBack");
			Assert.Equal("1", Player["TutorialStatus"]);
			Assert.Equal("true", PlayerPrefs.GetString("isMusicSetToMute"));
			Assert.Contains("TERMS AND CONDITIONS", s.Run("click SettingsButton", "click TermsButton", "show"));
			Assert.Contains("Settings/MusicSelection/Music3", s.Run("click TermsClose", "click MusicSelectionButton", "show"));
		}
	}

	[Fact]
	public void FacebookLoginNeedsTheInternet()
	{
		using (Session s = Menu())
		{
			// With no server, NO INTERNET appears and is gone 2.1 seconds later. Inside
			// LocalServer's scope the same button logs in, shows LOG OUT and hides the waiting
			// background.
			Assert.Contains("NO INTERNET", s.Run("click SettingsButton", "click FacebookButton", "wait 0.1", "show"));
			Assert.DoesNotContain("NO INTERNET", s.Run("wait 2.1", "show"));
			using (Session.LocalServer())
			{
				string shown = s.Run("click FacebookButton", "wait 2.1", "show");
				Assert.Contains("FacebookButton/Label: \"LOG OUT\"", shown);
				Assert.False(GameObject.Find("Settings").GetComponent<SettingsUIManager>().waiting_BG.activeSelf);
			}
		}
	}

	[Fact]
	public void ResetDataWritesTheDefaultsAndReloadsTheMenu()
	{
		using (Session s = Menu())
		{
			// FreeCaps1 first gives the menu a nonzero caps count, so the reset has something to
			// clear. After 1.1 seconds the reloaded menu and the saved PlayerGameDetails JSON both
			// read 0.
			s.Run("click StoreButton", "click CapsTab", "click FreeCaps1", "click StoreBack");
			s.Run("click SettingsButton", "click ResetDataButton", "wait 1.1");
			Assert.Contains("Canvas/MainMenu/Caps: \"0\"", s.Run("show"));
			Assert.Contains("\"Coins\":\"0\"", PlayerPrefs.GetString("PlayerGameDetails"));
		}
	}

	[Fact]
	public void MenuMusicFollowsTheMuteSettingAndClicksFollowTheSoundSetting()
	{
		using (Session first = Menu())
		{
			// The waits put time between the clicks and the check. So a false isPlaying comes from
			// the sound setting, not from an earlier click sound still playing.
			Assert.Contains("SoundManager [plays", first.Run("show"));
			AudioSource click = GameObject.Find("ButtonSound").GetComponent<ButtonSoundPlayer>().mainMenuAudioSource;
			first.Run("click SettingsButton");
			Assert.True(click.isPlaying);
			first.Run("wait 0.5", "click SoundButton", "wait 0.5", "click MusicButton");
			Assert.False(click.isPlaying);
			// Music turned off in the first run must come back muted on the next start, whichever
			// track the manager picks.
			using (Session second = new Session(dataFolder: first.DataFolder))
				Assert.Matches("SoundManager \\[plays Track., muted\\]", second.Run("wait 2", "show"));
		}
	}

	[Fact]
	public void RestartGameButtonsInALevelLoadTheLevel()
	{
		using (Session s = Menu())
		{
			// From the GC level, RestarMyGame loads Boozeguru_Game.
			s.Run("click PlayGC", "wait 0.5", "click RestarMyGame", "wait 0.1");
			Assert.Equal("Boozeguru_Game", Application.loadedLevelName);
			// Each of the two select buttons reloads the level. A new PlayerManager instance
			// replaces the old one, and both buttons log the Boy selection line.
			foreach (string button in new[] { "SelectBoy", "SelectGirl" })
			{
				PlayerManager run = PlayerManager.Instance;
				Assert.Contains("Player selection ----->Boy", s.Run("click " + button, "wait 0.1"));
				Assert.NotSame(run, PlayerManager.Instance);
				Assert.Equal("Boozeguru_Game", Application.loadedLevelName);
			}
		}
	}

	[Fact]
	public void TheCharacterChosenInTheMenuRunsTheNextRun()
	{
		using (Session s = Menu())
		{
			// Four seconds after PlayLA the intro has handed over to the runner. The runner chosen
			// on the menu (LadyRun) is the one moving, past z = 5, and RonnieRun is absent.
			s.Run("click NextCharacter", "click PlayLA", "wait 4");
			Assert.Equal("LadyRun", PlayerManager.Instance.playerControllerObjRef.name);
			Assert.Same(PlayerManager.Instance.playerControllerObjRef, PlayerControllerMove.Instance);
			Assert.Null(GameObject.Find("RonnieRun"));
			Assert.True(PlayerControllerMove.Instance.transform.position.z > 5);
		}
	}
}
