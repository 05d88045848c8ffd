/*
 * Starts level runs from the menu and checks movement, placement, pickups, the tutorial, deaths
 * and saving. Level is the entry point: it waits for the menu, applies saved values (stored values
 * or a Random seed), clicks a level button and runs the intro. With the tutorial done, it also
 * raises the shield at 2 s. RunUntil then plays in 0.1 s steps, steering into lanes by name and
 * refreshing the shield. Tutorial walks the prompts in order. The assertions read the game's
 * static instances through the Player, Runner and Manager properties, the show text and the Output
 * log.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The run in the level scenes, started from the menu as a user does.
public class RunTests
{
	/// <summary>
	/// Each property reads Instance on every access, so after a scene reload it returns the new
	/// objects, not the ones from before.
	/// </summary>
	static IDictionary Player { get { return Singleton.Instance.playerDetailsDict; } }
	static PlayerControllerMove Runner { get { return PlayerControllerMove.Instance; } }
	static PlayerManager Manager { get { return PlayerManager.Instance; } }

	/// <summary>The menu, the saved values set, a level chosen and `wait` seconds of it run.</summary>
	static Session Level(string button = "PlayLA", bool tutorialDone = true, float wait = 4, Action saved = null)
	{
		Session s = new Session();
		s.Run("wait 2");
		// "0" marks the tutorial as done; the tutorial test expects this value saved once the last
		// prompt closes. It is set after the menu loads and before the level button, so the level
		// reads it at start.
		if (tutorialDone) Player["TutorialStatus"] = "0";
		// Runs at the same point, so a seed or a stored value set here is in place when the level
		// starts.
		if (saved != null) saved();
		// After the tutorial obstacles come from the start: the shield (developer key L) is taken in the intro.
		s.Run("click " + button);
		// The total time after the click stays at wait. For wait 4 it is 2 s, the shield key, then
		// 2 s more. Without the tutorial done, all of it runs at once.
		if (tutorialDone) s.Run("wait 2", "key L");
		s.Run("wait " + (tutorialDone ? wait - 2 : wait));
		return s;
	}

	static void Upgrade(string power, string level) { ((IDictionary)Player["Upgrades"])[power] = level; }

	static GameObject[] Active(string name)
	{
		// Matches the name exactly and counts only objects active in the hierarchy.
		return Engine.AllObjects().Where(go => go.activeInHierarchy && go.name == name).ToArray();
	}

	/// <summary>Runs in steps of 0.1 s until `done`, keeping the shield up (developer key L) when asked
	/// and changing lane towards the nearest active object ahead whose name starts with one of the
	/// `target` names (separated by '|'), as a player would.</summary>
	static bool RunUntil(Session s, Func<bool> done, float seconds, string target = null, bool shield = false)
	{
		// seconds * 10 steps of 0.1 s each, so 60 gives 600 steps. done is checked before each
		// step and once more after the loop, so the result reflects the final state.
		for (int step = 0; step < seconds * 10; step++)
		{
			if (done()) return true;
			// Every 20 steps, that is every 2 s of game time.
			if (shield && step % 20 == 0) s.Run("key L");
			Transform r = Runner.transform;
			// Only objects more than 3 units ahead along the runner's forward count; the nearest
			// of these along forward is chosen.
			GameObject next = target == null ? null : Engine.AllObjects().Where(go => go.activeInHierarchy && target.Split('|').Any(go.name.StartsWith) && Vector3.Dot(go.transform.position - r.position, r.forward) > 3)
				.OrderBy(go => Vector3.Dot(go.transform.position - r.position, r.forward)).FirstOrDefault();
			// side is the target's offset along the runner's right. Lanes sit 3.8 apart, so the
			// 1.9 threshold is half a lane. A target one lane over (side of about ±3.8) gives one
			// arrow key per step; one in the same lane gives none.
			float side = next == null ? 0 : Vector3.Dot(next.transform.position - r.position, r.right);
			if (!TouchController.Instance.isInputsDisabled && Math.Abs(side) > 1.9f) s.Run(side > 0 ? "key RightArrow" : "key LeftArrow");
			s.Run("wait 0.1");
		}
		return done();
	}

	/// <summary>The tutorial from the menu: each prompt closed as it comes, the barricades jumped and slid
	/// under, up to the prompt numbered `upTo` (1 to 8), which is left showing.</summary>
	static Session Tutorial(int upTo, Action saved = null)
	{
		// 4.55 s after PlayLA without the tutorial done, the first prompt is showing.
		Session s = Level("PlayLA", false, 4.55f, saved);
		// waits[prompt] follows the closing of that prompt; index 0 is never read. Example: upTo 4
		// closes prompts 1 to 3, jumping after 2 and sliding after 3, and waits 2.5, 3 and 3.05 s.
		float[] waits = { 0, 2.5f, 3f, 3.05f, 6f, 7f, 11f, 10f };
		for (int prompt = 1; prompt < upTo; prompt++)
		{
			s.Run("click TutorialOK");
			if (prompt == 2) s.Run("key UpArrow");
			if (prompt == 3) s.Run("swipe down");
			s.Run("wait " + waits[prompt]);
		}
		return s;
	}

	[Fact]
	public void AfterTheIntroTheRunCountsAndSpeedSkyAndWeatherFollowTheDistance()
	{
		// During the 2.5 s intro, distance is 0 and input is off. 1.5 s later the run has started
		// and the score, distance and 1X multiplier are counting.
		using (Session s = Level("PlayLA", false, 2.5f))
		{
			Assert.Contains("Canvas/GameplayUI/Distance: \"0\"", s.Run("show"));
			Assert.True(TouchController.Instance.isInputsDisabled);
			s.Run("wait 1.5");
			string hud = s.Run("show");
			Assert.True(Manager.playerStartRun);
			Assert.True(Runner.transform.position.z > 20);
			Assert.Matches("GameplayUI/Score: \"[1-9][0-9]+\"", hud);
			Assert.Matches("GameplayUI/Distance: \"[1-9][0-9]*\"", hud);
			Assert.Contains("GameplayUI/Multiplier: \"1X\"", hud);
		}
		// At the last prompt the test expects 10 caps, a distance past 1000, speed 64, a sky blend
		// under 0.3 and rain with its sound.
		using (Session s = Tutorial(8))
		{
			string hud = s.Run("show");
			Assert.Contains("GameplayUI/Caps: \"10\"", hud);
			Assert.Contains("GameplayUI/Gems: \"0\"", hud);
			Assert.True(Manager.after > 1000);
			Assert.Equal(64, Manager.speedMove);
			Assert.True(Manager.skyboxmaterial.GetFloat("_Blend") < 0.3f);
			Assert.True(Manager.isRain);
			Assert.Contains("[plays rainSound]", hud);
		}
	}

	[Fact]
	public void TheCameraFollowsTheChosenRunnerAfterTheIntroAndSwitchesViews()
	{
		using (Session s = Level(saved: () => Player["SelectedCharacter"] = "Female"))
		{
			CameraFollow follow = UnityEngine.Object.FindObjectOfType<CameraFollow>();
			Assert.True(follow.enabled);
			Assert.Equal("LadyRun", follow.target.name);
			// The camera follows 4 units behind the runner's z. After one left lane change it sits
			// at x = -3.8 with the runner. The fall and idle calls set distance to -1 and -4.
			Assert.Equal(follow.target.position.z - 4, follow.transform.position.z, 0);
			s.Run("key LeftArrow", "wait 1");
			Assert.Equal(-3.8f, follow.transform.position.x, 1);
			CameraController.Instance.FallDownCameraAnim();
			Assert.Equal(-1, follow.distance);
			CameraController.Instance.Idle();
			Assert.Equal(-4, follow.distance);
			CameraController.Instance.StopSmoothFollow();
			Assert.False(follow.enabled);
			Assert.DoesNotContain("has no receiver", s.Output);
		}
	}

	[Fact]
	public void KeysAndSwipesChangeLaneJumpAndSlide()
	{
		using (Session s = Level())
		{
			// A lane change disables input until it ends, within 0.3 s, at x = -3.8. The swipe
			// right brings the runner back to 0.
			s.Run("key LeftArrow");
			Assert.True(TouchController.Instance.isInputsDisabled);
			s.Run("wait 0.3");
			Assert.Equal(-3.8f, Runner.transform.position.x, 2);
			Assert.False(TouchController.Instance.isInputsDisabled);
			s.Run("swipe right", "wait 0.3");
			Assert.Equal(0, Runner.transform.position.x, 2);
			// A jump rises above 1.5 within 0.3 s and lands at y = 0 a second later. A slide
			// halves the controller height from 2 to 1, then restores it.
			s.Run("key UpArrow", "wait 0.3");
			Assert.True(Runner.transform.position.y > 1.5f);
			s.Run("wait 1");
			Assert.Equal(0, Runner.transform.position.y, 2);
			Assert.Equal(CharacterMainClass.CharacterState.Running, Runner.currentState);
			s.Run("swipe down", "wait 0.2");
			Assert.Equal(1, Runner.characterController.height);
			s.Run("wait 1");
			Assert.Equal(2, Runner.characterController.height);
			s.Run("swipe up", "wait 0.3");
			Assert.True(Runner.transform.position.y > 1.5f);
		}
	}

	[Fact]
	public void BlocksObstaclesCapsAndPowerUpsArePlacedAheadAndCurvesTurnTheRunner()
	{
		// Under seed 4 the draws put an obstacle, caps and a pickup ahead at 12 s.
		using (Session s = Level(saved: () => UnityEngine.Random.seed = 4))
		{
			Transform r = Runner.transform;
			// The shield key is pressed twice 8 s apart, covering the 12 s of running.
			s.Run("key L", "wait 8", "key L", "wait 4");
			// Each LA block model must have a copy less than 240 units behind the runner.
			Assert.All(new[] { "Los_Angeles_A_Mdl", "Los_Angeles_B_Mdl" }, n => Assert.True(Active(n)[0].transform.position.z > r.position.z - 240));
			Assert.Contains(Engine.AllObjects(), go => go.activeInHierarchy && go.tag == "FrontDieObstacles" && go.transform.position.z > r.position.z);
			Assert.Contains(Engine.AllObjects(), go => go.activeInHierarchy && go.GetComponent<CoinContoller>() != null && go.transform.position.z > r.position.z);
			Assert.Contains(Engine.AllObjects(), go => go.activeInHierarchy && go.transform.parent != null && go.transform.parent.name == "PowerUps");
			Assert.Equal(54, ObstacleManager.Instance.staticObstaclePercentage);
			Assert.Equal(56, ObstacleManager.Instance.staticCapsPercentage);
			// Up to 30 s for a curve: the runner ends up facing along x (|forward.x| > 0.99) with
			// no lane move under way, and input is enabled again.
			Assert.True(RunUntil(s, () => Math.Abs(r.forward.x) > 0.99f && !Manager.isMoveLeftRight, 30, null, true));
			Assert.False(TouchController.Instance.isInputsDisabled);
		}
		// GC's pieces place from their own placers (MainPiece 0-2, CanalBridgePiece 3-5), none on the bridge.
		using (Session s = Level("PlayGC"))
		{
			var placed = new System.Collections.Generic.HashSet<string>();
			RunUntil(s, () =>
			{
				// Each string joins the block's name, its spawn slot and the index of the placer
				// at that slot's position. "MainPiece1:2" means MainPiece's slot 1 sits on placer
				// 2, and -1 means no placer is there.
				foreach (LABlocks block in UnityEngine.Object.FindObjectsOfType<LABlocks>())
					for (int slot = 0; slot < 2; slot++)
						placed.Add(block.name + slot + ":" + ObstacleManager.Instance.obstaclePlacerArray.FindIndex(p => p.transform.position == block.ObstacleSpawnPoints[slot].position));
				// Returning false makes RunUntil collect for the full 40 s.
				return false;
			}, 40, null, true);
			placed.RemoveWhere(p => p.EndsWith(":-1"));
			Assert.Equal(new[] { "CanalBridgePiece0", "MainPiece0", "MainPiece1" }, placed.Select(p => p.Split(':')[0]).Distinct().OrderBy(p => p));
			// Only slots 0 and 1 of MainPiece (placers 0-2) and slot 0 of CanalBridgePiece
			// (placers 3-5) may carry a placer.
			Assert.All(placed, p => Assert.Matches("^(MainPiece[01]:[012]|CanalBridgePiece0:[345])$", p));
		}
	}

	[Fact]
	public void CapsAreCollectedPulledByTheMagnetDoubledAndFillTheBikeBar()
	{
		using (Session s = Tutorial(7))
		{
			// Closing prompt 7 (caps), the magnet key K and a left lane change give 5 caps in 3 s.
			// With the doubler key O and the right lane the count reaches 15, and the bike bar
			// reads 75.
			s.Run("click TutorialOK", "key K", "key LeftArrow", "wait 3");
			Assert.Equal(-3.8f, Runner.transform.position.x, 2);
			Assert.Equal(5, Manager.coinCount);
			s.Run("key O", "key RightArrow", "wait 3");
			Assert.Equal(15, Manager.coinCount);
			Assert.Contains("GameplayUI/Caps: \"15\"", s.Run("show"));
			Assert.Equal(75, GameplayUIManager.Instance.powerBar.value);
		}
	}

	[Fact]
	public void AGemCountsIsSavedAndGivesItsAchievementAtFifty()
	{
		// Under seed 3 a gem is placed within the minute.
		using (Session s = Level("PlayLA", true, 4, () => { Player["GemsCollected"] = "49"; UnityEngine.Random.seed = 3; }))
		{
			Assert.True(RunUntil(s, () => Manager.Gems == 50, 60, "Gems(Clone)", true));
			s.Run("wait 0.1");
			Assert.Contains("\"GemsCollected\":\"50\"", PlayerPrefs.GetString("PlayerGameDetails"));
			Assert.Contains("\"GemsCollector\":\"1\"", PlayerPrefs.GetString("PlayerGameDetails"));
			Assert.Contains("Gems Collector!! You've collected 50 Gems", s.Run("show"));
			Assert.Contains("Social: achievement Gems collector at 100%", s.Output);
		}
	}

	[Fact]
	public void TutorialPickupsTakeEffectForTheStoreDurationAndEnd()
	{
		using (Session s = Tutorial(4, () => Upgrade("BonusScore", "1")))
		{
			// With BonusScore at upgrade level "1", closing prompt 4 gives 4X and speed 85. Six
			// seconds later the pickup bar's fill has fallen to 0.4-0.5, and the multiplier is
			// back to 1X once the next prompt is closed and 7 s pass.
			s.Run("click TutorialOK", "wait 0.5");
			Assert.Contains("GameplayUI/Multiplier: \"4X\"", s.Run("show"));
			Assert.Equal(85, Manager.speedMove);
			Assert.Matches("PowerUpBar/PowerUpTimer \\[fill 0\\.[45]", s.Run("wait 6", "show"));
			Assert.Contains("GameplayUI/Multiplier: \"1X\"", s.Run("click TutorialOK", "wait 7", "show"));
			// The sprite effect and the side camera start within 1.5 s and end within 5.5 more.
			// The tequila effect then starts and ends after its prompt is closed.
			s.Run("click TutorialOK", "wait 1.5");
			Assert.True(Manager.isSprites && CamController.Instance.sideViewAnim.enabled);
			s.Run("wait 5.5");
			Assert.False(Manager.isSprites || CamController.Instance.sideViewAnim.enabled);
			s.Run("wait 1");
			Assert.True(Singleton.Instance.tequilaAnimPlaying && CamController.Instance.sideViewAnim.enabled);
			s.Run("wait 3.1", "click TutorialOK", "wait 5");
			Assert.False(Singleton.Instance.tequilaAnimPlaying || CamController.Instance.sideViewAnim.enabled);
		}
	}

	[Fact]
	public void PlacedPickupsAreTouchedTheirBarDrainsAndBadOnesArePlacedToo()
	{
		// Under seed 3 a good pickup is placed within the minute.
		using (Session s = Level(saved: () => UnityEngine.Random.seed = 3))
		{
			// The search aims only at the four good pickup kinds. A fresh pickup fills the bar to
			// 0.98 within 0.2 s, and the bar empties again within 11 s.
			Assert.True(RunUntil(s, () => GameplayUIManager.Instance.powerUPBar.activeSelf, 60, "Magnet(|Shield(|CapsDoubler(|BonusScore(", true));
			Assert.Contains("PowerUpBar/PowerUpTimer [fill 0.98]", s.Run("wait 0.2", "show"));
			Assert.True(Runner.magentCollecter.activeSelf || Runner.isInvisibleMode || Manager.isCapsDoubler || Manager.isBonusScore);
			// The bad pickups are placed too (PowerPlacer's cases 3 and 4), lower than the good ones.
			Assert.Contains(Engine.AllObjects(), go => (go.name == "Tequila(Clone)" || go.name == "Sprite(Clone)") && go.transform.position.y < 0);
			Assert.True(RunUntil(s, () => !GameplayUIManager.Instance.powerUPBar.activeSelf, 11));
			Assert.False(Runner.magentCollecter.activeSelf || Manager.isCapsDoubler || Manager.isBonusScore);
		}
	}

	[Fact]
	public void AFullBarMakesARiderWhoWheeliesUntilTheBarDrainsOrAnObstacleEndsTheRide()
	{
		using (Session s = Tutorial(4))
		{
			// Key F brings the bike at normal time scale with bikeDuration 0.332. A jump starts
			// the front wheelie, and a swipe down 1 s later leaves it in place.
			s.Run("click TutorialOK", "key F", "wait 2.5");
			Assert.True(Manager.isBikemode && Runner.isBike.activeSelf && Time.timeScale == 1);
			Assert.Equal(0.332f, GameplayUIManager.Instance.bikeDuration);
			s.Run("key UpArrow", "wait 0.1");
			Assert.Equal("BikeFrountWheeling", Runner.animator.currentState);
			s.Run("wait 1", "swipe down", "wait 0.1");
			Assert.Equal("BikeFrountWheeling", Runner.animator.currentState);
			s.Run("wait 2");
			Assert.True(Manager.isBikemode && GameplayUIManager.Instance.powerBar.value > 10);
			Assert.True(RunUntil(s, () => !Manager.isBikemode, 3));
			Assert.False(Runner.isBike.activeSelf);
		}
		using (Session s = Level())
		{
			// The run aims at caps with the shield up until bike mode starts with a full bar. It
			// then steers without the shield into barricades until the ride ends.
			Assert.True(RunUntil(s, () => Manager.isBikemode, 60, "Cap", true));
			Assert.Equal(100, GameplayUIManager.Instance.powerBar.value);
			Assert.True(RunUntil(s, () => !Manager.isBikemode, 20, "Barricade"));
			Assert.True(Manager.isBikeVerticalBarZero);
		}
	}

	[Fact]
	public void AnObstacleKillsUnlessShieldedThenTheRevivePopUpOrTheCapsLowPopUp()
	{
		using (Session s = Level("PlayLA", true, 4, () => Player["GemsCollected"] = "3"))
		{
			Transform r = Runner.transform;
			// Waits for an enabled barricade in the runner's lane (within 1 on x) less than 8
			// ahead. The shield taken in the intro must carry the runner more than 20 past it
			// unharmed.
			Assert.True(RunUntil(s, () => Engine.AllObjects().Any(b => b.activeInHierarchy && b.tag == "FrontDieObstacles" && b.GetComponent<Collider>().enabled && Math.Abs(b.transform.position.x - r.position.x) < 1 && b.transform.position.z - r.position.z < 8 && b.transform.position.z > r.position.z), 9, "Barricade"));
			float z = r.position.z;
			s.Run("wait 0.5");
			Assert.False(Manager.isDead);
			Assert.True(r.position.z > z + 20);
			Assert.True(RunUntil(s, () => Manager.isDead, 30, "Barricade"));
			// The revive offer appears between 1.7 and 2.1 s after death, priced at 1 gem, since 3
			// gems are stored.
			Assert.DoesNotContain("RevivePopUp", s.Run("wait 1.7", "show"));
			Assert.Contains("RevivePopUp/ReviveText: \"DO YOU WANT TO CONTINUE FOR 1 GEMS?\"", s.Run("wait 0.4", "show"));
		}
		using (Session s = Level())
		{
			// With no gems stored (0 on a fresh menu), death brings CapsLowPopUp instead of the
			// revive offer.
			Assert.True(RunUntil(s, () => Manager.isDead, 60, "Barricade|BeerChart|Man_hole"));
			string shown = s.Run("wait 2.1", "show");
			Assert.Contains("CapsLowPopUp/CapsLowClose", shown);
			Assert.DoesNotContain("RevivePopUp", shown);
		}
	}

	[Fact]
	public void TutorialPromptsComeInOrderAndADeathContinuesFromTheStep()
	{
		using (Session s = Level("PlayLA", false, 4.55f))
		{
			Assert.Contains("TutorialText: \"Swipe to change lane\"", s.Run("show"));
			// The first prompt pauses time. Closing the jump prompt without jumping kills the
			// runner, and 2.1 s later the same prompt returns with the runner set back at z = 230.
			Assert.Equal(0, Time.timeScale);
			s.Run("click TutorialOK", "wait 2.5");
			Assert.Contains("TutorialText: \"Swipe Up to jump\"", s.Run("show"));
			s.Run("click TutorialOK", "wait 1");
			Assert.True(Manager.isDead);
			s.Run("wait 2.1");
			Assert.Contains("TutorialText: \"Swipe Up to jump\"", s.Run("show"));
			Assert.Equal(230, Runner.transform.position.z, 1);
			// A jump after the restored prompt clears the barricade (z > 270). The loop then
			// checks each later prompt, sliding after the first.
			s.Run("click TutorialOK", "wait 0.1", "key UpArrow", "wait 1");
			Assert.False(Manager.isDead);
			Assert.True(Runner.transform.position.z > 270);
			string[] prompts = { "Swipe Down to slide", "A LITTLE HELP IS ALWAYS", "SPIRIT SHOT", "TEQUILA SHOT", "COLLECT <color=yellow>CAPS", "BEWARE! THIS GAME" };
			float[] waits = { 2.3f, 3.05f, 6, 7, 11, 10 };
			for (int i = 0; i < prompts.Length; i++)
			{
				Assert.Contains(prompts[i], s.Run("wait " + waits[i], "show"));
				s.Run("click TutorialOK");
				if (i == 0) s.Run("swipe down");
			}
			Assert.Contains("\"TutorialStatus\":\"0\"", PlayerPrefs.GetString("PlayerGameDetails"));
		}
	}

	[Fact]
	public void DailyPlayAndCapsAchievementsShowRaiseTheMultiplierAndAreSavedAndReported()
	{
		using (Session s = Tutorial(7, () =>
		{
			// Coins 9990 sit 10 short of the caps achievement. A last play dated yesterday with
			// DayCount 4 makes this day the fifth, which gives Dedicated and FiveDays and moves
			// OldDate to today.
			Player["Coins"] = "9990";
			Player["OldDate"] = DateTime.Now.AddDays(-1).ToString();
			Player["OpenedAppForFirstTime"] = "2";
			((IDictionary)Player["DailyAchievementCheck"])["DayCount"] = "4";
		}))
		{
			Assert.Contains("Social: achievement Dedicated at 100%", s.Output);
			Assert.Contains("\"DayCount\":\"5\"", PlayerPrefs.GetString("PlayerGameDetails"));
			Assert.Contains("\"FiveDays\":\"1\"", PlayerPrefs.GetString("PlayerGameDetails"));
			Assert.Equal(DateTime.Today, DateTime.Parse((string)Player["OldDate"]).Date);
			Assert.Contains("GameplayUI/Multiplier: \"2X\"", s.Run("show"));
			// The caps collected in the next 6.5 s pass 10000. The Collector achievement is then
			// shown, saved and reported, and the multiplier goes from 2X to 3X.
			string shown = s.Run("click TutorialOK", "wait 6.5", "show");
			Assert.Contains("Collector!! Collected 10000 caps", shown);
			Assert.Contains("GameplayUI/Multiplier: \"3X\"", shown);
			Assert.Contains("\"Collector\":\"1\"", PlayerPrefs.GetString("PlayerGameDetails"));
			Assert.Contains("Social: achievement Collector at 100%", s.Output);
		}
	}

	[Fact]
	public void ACrossingVehicleDrivesFromItsSpawnPointAndStopsAtTheStoppingPoint()
	{
		using (Session s = Level())
		{
			RoadCrossingObstacle crossing = null;
			Assert.True(RunUntil(s, () => (crossing = UnityEngine.Object.FindObjectOfType<RoadCrossingObstacle>()) != null, 60, null, true));
			// The newest root Auto(Clone) is the crossing's vehicle. It starts within 14 of the
			// road's middle and, 5.1 s later, stands within 0.01 of a stopping point, with both it
			// and the crossing inactive.
			GameObject vehicle = Engine.AllObjects().Last(go => go.name == "Auto(Clone)" && go.transform.parent == null);
			VehicleMovement v = vehicle.GetComponent<VehicleMovement>();
			Assert.True(vehicle.activeSelf && Math.Abs(vehicle.transform.position.x) < 14);
			s.Run("wait 5.1");
			Assert.True(v.shouldStopVehicle);
			Assert.Contains(crossing.stoppingPoints, p => (p.position - vehicle.transform.position).magnitude < 0.01f);
			Assert.False(vehicle.activeSelf || crossing.gameObject.activeSelf);
		}
	}

	[Fact]
	public void GrandCanyonDropsItsBridgeAndTheAmazonPlacesItsMonkeysAndAnimals()
	{
		using (Session s = Level("PlayGC"))
		{
			Assert.Equal("GCGamePlay", Application.loadedLevelName);
			// GC must show an active FallDown object within 20 s, by which time the runner is past
			// z = 100.
			Assert.True(RunUntil(s, () => Engine.AllObjects().Any(go => go.activeInHierarchy && go.tag == "FallDown"), 20, null, true));
			Assert.True(Runner.transform.position.z > 100);
		}
		using (Session s = Level("PlayAmazon"))
		{
			Assert.Equal("AZGamePlay", Application.loadedLevelName);
			Assert.NotEmpty(Active("Monkey"));
			// Skip(monkeys.Length) keeps only the points beyond the count of monkeys; one of those
			// must become active.
			Assert.True(RunUntil(s, () => UnityEngine.Object.FindObjectsOfType<AzEnvironments>().Any(e => e.monkeyPoints.Skip(e.monkeys.Length).Any(p => p.gameObject.activeSelf)), 30, null, true));
			Assert.True(RunUntil(s, () => Active("Jaguaar(Clone)").Length > 0, 30, null, true));
		}
	}

	[Fact]
	public void DeveloperKeysAndToolsWorkInARun()
	{
		using (Session s = Level())
		{
			string shown = s.Run("show");
			// Both frame counters read 60 fps. Key K turns the magnet on and must leave exactly
			// one 3072x4096 screenshot file.
			Assert.Contains("easyText: \"60.00 FPS\"", shown);
			Assert.Contains("gui: \"16.7 ms (60 fps)\"", shown);
			s.Run("key K", "wait 0.1");
			Assert.True(Runner.magentCollecter.activeSelf);
			Assert.Single(Directory.GetFiles(Application.persistentDataPath, "screen_3072x4096_*.png"));
			s.Run("key L", "wait 0.1");
			Assert.True(Runner.isInvisibleMode && !Runner.magentCollecter.activeSelf);
			s.Run("key I", "wait 0.1");
			Assert.True(Manager.isBonusScore && Manager.multiplier == 3);
			s.Run("key O", "wait 0.1");
			Assert.True(Manager.isCapsDoubler && Manager.multiplier == 1);
			s.Run("key Alpha3", "wait 0.1");
			Assert.True(Runner.isInvisibleMode && !Runner.magentCollecter.activeSelf);
			s.Run("key Alpha4", "key X", "wait 0.1");
			Assert.True(Runner.magentCollecter.activeSelf && !Runner.isInvisibleMode);
			Assert.Equal(95, GameplayUIManager.Instance.powerBar.value);
			// T, Y and N set time scale to 0.5, 0.2 and 1.
			s.Run("key T");
			Assert.Equal(0.5f, Time.timeScale);
			s.Run("key Y");
			Assert.Equal(0.2f, Time.timeScale);
			s.Run("key N");
			Assert.Equal(1, Time.timeScale);
			Assert.Equal("Anim_Cam_Controller", Runner.GetComponentInChildren<FollowPlayer>().anim.currentState);
			// H starts sprites. After 6 s, J starts tequila. F gives the bike within 3 s and M
			// ends it. R returns to the menu, and Escape in a new run asks the engine to quit.
			s.Run("key H", "wait 0.1");
			Assert.True(Manager.isSprites);
			s.Run("wait 6", "key J", "wait 0.1");
			Assert.True(Singleton.Instance.tequilaAnimPlaying);
			s.Run("key F", "wait 3");
			Assert.True(Manager.isBikemode);
			s.Run("key M", "wait 0.1");
			Assert.False(Manager.isBikemode);
			s.Run("key R", "wait 0.1");
			Assert.Equal("MainMenu", Application.loadedLevelName);
			s.Run("wait 1", "click PlayLA", "wait 4", "key Escape");
			Assert.True(Engine.quitRequested);
		}
	}
}
