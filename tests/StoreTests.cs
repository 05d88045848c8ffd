/*
 * Tests the store opened from the menu and from a run's lose screen and revive pop-up. Caps and
 * gems are written into the live player dictionary before the store opens. Results are read from
 * the printed screen, the dictionary and the saved PlayerPrefs string. Gem and ad purchases go
 * through OpenIAB and need Session.LocalServer to answer web requests, with OpenIAB.TestPays
 * called before each paid purchase.
 */
using System.Collections;
using OnePF;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static IDictionary Player { get { return Singleton.Instance.playerDetailsDict; } }
	/// <summary>
	/// A nested dictionary of upgrade levels, stored as strings and keyed by power-up name.
	/// </summary>
	static IDictionary Upgrades { get { return (IDictionary)Player["Upgrades"]; } }

	/// <summary>The menu's store, opened with the given caps and gems saved.</summary>
	static Session Store(int caps, int gems)
	{
		Session s = new Session();
		s.Run("wait 2");
		// Money is set after the menu has had 2 seconds, then the store is opened so it shows
		// these values.
		Player["Coins"] = caps.ToString();
		Player["GemsCollected"] = gems.ToString();
		s.Run("click StoreButton");
		return s;
	}

	[Fact]
	public void StoreOpensOverTheMenuAndBackShowsTheMenu()
	{
		using (Session s = Store(700, 3))
		{
			string shown = s.Run("show");
			Assert.Contains("Canvas/Store/Caps: \"700\"", shown);
			Assert.Contains("Canvas/Store/Gems: \"3\"", shown);
			Assert.DoesNotContain("Canvas/MainMenu/", shown);
			Assert.DoesNotContain("StoreContinue", shown);
			shown = s.Run("click StoreBack", "show");
			Assert.Contains("Canvas/MainMenu/Caps", shown);
			Assert.DoesNotContain("Canvas/Store/", shown);
		}
	}

	[Fact]
	public void AnUpgradeCostsCapsAndRaisesTheLevel()
	{
		// The first shield level costs 500 of 1200, leaving 700, and shows as a 20/100 bar. The
		// next level costs 1000, so a second click shows the caps-low message and the level stays
		// "1".
		using (Session s = Store(1200, 0))
		{
			string shown = s.Run("click BuyShield", "show");
			Assert.Contains("Canvas/Store/Caps: \"700\"", shown);
			Assert.Contains("Shield/Level [bar 20/100]", shown);
			Assert.Contains("Shield/Value: \"12\"", shown);
			Assert.Contains("BuyShield/Cost: \"1000\"", shown);
			Assert.Contains("\"Shield\":\"1\"", PlayerPrefs.GetString("PlayerGameDetails"));
			Assert.Contains("Canvas/Store/CapsLow/Message", s.Run("click BuyShield", "show"));
			Assert.Equal("1", Upgrades["Shield"]);
		}
	}

	[Fact]
	public void TheLastUpgradeShowsMaxAndTheAllUpgradedPanel()
	{
		using (Session s = Store(0, 0))
		{
			// Six power-ups at 5 and Ultra at 4 leave one purchase. The store is closed and
			// reopened so it reads the edited levels.
			foreach (string p in new[] { "Shield", "Magnet", "CapsDoubler", "BonusScore", "Sprite", "Tequila" }) Upgrades[p] = "5";
			Upgrades["Ultra"] = "4";
			Player["Coins"] = "8000";
			string shown = s.Run("click StoreBack", "click StoreButton", "click BuyUltra", "show");
			Assert.Contains("BuyUltra [button, disabled]", shown);
			Assert.Contains("BuyUltra/Cost: \"MAX\"", shown);
			Assert.Contains("AllUpgradesMaxed/Message", shown);
			Assert.Equal("1", Player["UpgradedAllPowerUps"]);
		}
	}

	[Fact]
	public void CapsBundlesCostGems()
	{
		// The case of caps takes 20 of 30 gems for 10000 caps. The 10 gems left are too few for a
		// second case.
		using (Session s = Store(0, 30))
		{
			string shown = s.Run("click CapsTab", "click BuyCaseOfCaps", "show");
			Assert.Contains("Canvas/Store/Caps: \"10000\"", shown);
			Assert.Contains("Canvas/Store/Gems: \"10\"", shown);
			Assert.Contains("PurchaseSuccess/Message", shown);
			Assert.Contains("YOU DON'T HAVE ENOUGH GEMS", s.Run("click PurchaseSuccessOk", "click BuyCaseOfCaps", "show"));
			Assert.Contains("\"GemsCollected\":\"10\"", PlayerPrefs.GetString("PlayerGameDetails"));
		}
	}

	[Fact]
	public void FreeCapsAndTestGemsAreAddedAndSaved()
	{
		using (Session s = Store(0, 0))
		{
			// From zero, FreeCaps3 and TestPurchase together leave 6000 caps and 1000 gems.
			Assert.Contains("CapsAdded/Message", s.Run("click CapsTab", "click FreeCaps3", "show"));
			Assert.DoesNotContain("CapsAdded/Message", s.Run("click CapsAddedOk", "click TestPurchase", "show"));
			Assert.Equal("6000", Player["Coins"]);
			Assert.Equal("1000", Player["GemsCollected"]);
		}
	}

	[Fact]
	public void GemPacksNeedTheInternetAndTheStoreAnswersUnpaid()
	{
		using (Session s = Store(0, 0))
		{
			// Without a server the gem pack shows no internet. With one but no TestPays the
			// purchase fails, and the message and waiting background are gone 2.1 seconds later.
			Assert.Contains("NO INTERNET", s.Run("click CapsTab", "click BuyGems30", "wait 0.1", "show"));
			using (Session.LocalServer())
			{
				Assert.Contains("OOPS! PURCHASE UNSUCCESSFUL!", s.Run("wait 2.1", "click BuyGems30", "wait 0.1", "show"));
				Assert.DoesNotContain("PurchaseMessage", s.Run("wait 2.1", "show"));
				Assert.False(GameObject.Find("OpenIAB").GetComponent<OpenIABTest>().waiting_BG.activeSelf);
				Assert.Contains("YOU HAVE N'T PURCHASED", s.Run("click Restore", "wait 0.1", "show"));
			}
			Assert.Equal("0", Player["GemsCollected"]);
			// Nothing was paid, so no gems were added and no RemoveAds key was saved.
			Assert.False(PlayerPrefs.HasKey("RemoveAds"));
		}
	}

	[Fact]
	public void PaidPurchasesCreditGemsAndRemoveAds()
	{
		using (Session s = Store(0, 5))
		using (Session.LocalServer())
		{
			// The 100-gem pack adds to the 5 gems already saved, giving "105".
			OpenIAB.TestPays("com.beltavex.boozeguru.100gems");
			Assert.Contains("AWESOME! PURCHASE SUCCESSFUL!", s.Run("click CapsTab", "click BuyGems100", "wait 0.1", "show"));
			Assert.Contains("\"GemsCollected\":\"105\"", PlayerPrefs.GetString("PlayerGameDetails"));
			OpenIAB.TestPays("com.beltavex.boozeguru.removeads");
			string shown = s.Run("wait 2.1", "click RemoveAds", "wait 0.1", "show");
			Assert.True(PlayerPrefs.HasKey("RemoveAds"));
			Assert.DoesNotContain("RemoveAds [button", shown);
			Assert.DoesNotContain("Restore [button", shown);
			// Only output printed after this point is checked, so earlier interstitial lines are
			// ignored.
			int printed = s.Output.Length;
			SocialAll.Instance.ShowInterstitial();
			Assert.DoesNotContain("Interstitial", s.Output.Substring(printed));
		}
	}

	[Fact]
	public void ARunsStoreFromTheLoseScreenAddsTheRunsCapsOnceAndBackReturnsThere()
	{
		using (Session s = ScreenTests.Run(3.5f, () => Player["Coins"] = "100"))
		{
			ScreenTests.Die(s);
			// Counted before the lose screen adds the run's caps, so the store must show the total
			// with them added once.
			string caps = (100 + PlayerManager.Instance.coinCount).ToString();
			s.Run("click CapsLowClose");
			string store = s.Run("click LoseStore", "show");
			Assert.Contains("Canvas/Store/Caps: \"" + caps + "\"", store);
			Assert.Contains("Canvas/Store/CapsAndGems/BuyMugOfCaps", store);
			string back = s.Run("click StoreBack", "show");
			Assert.Contains("Interstitial ad shown", back);
			Assert.Contains("Canvas/LoseScreen/Retry", back);
			Assert.DoesNotContain("Canvas/Store/", back);
			Assert.Equal(caps, Player["Coins"]);
		}
	}

	[Fact]
	public void ARunsStoreLinksOpenOnCapsAndClosingAPurchaseOffersTheReviveWhileGemsSuffice()
	{
		// 10 gems cover the first revive at 1. Buying caps and closing the success message brings
		// the revive back. A second purchase leads to the caps-low pop-up instead, whose store
		// link reopens the store.
		using (Session s = ScreenTests.Run(3.5f, () => Player["GemsCollected"] = "10"))
		{
			ScreenTests.Die(s);
			string store = s.Run("click ReviveStore", "show");
			Assert.Contains("Canvas/Store/CapsAndGems/BuyMugOfCaps", store);
			Assert.DoesNotContain("Canvas/Store/Upgrades/", store);
			Assert.DoesNotContain("RevivePopUp", store);
			string offered = s.Run("click BuyMugOfCaps", "click PurchaseSuccessOk", "show");
			Assert.Contains("RevivePopUp/ReviveText: \"DO YOU WANT TO CONTINUE FOR 1 GEMS?\"", offered);
			Assert.DoesNotContain("Canvas/Store/", offered);
			string low = s.Run("click ReviveStore", "click BuyMugOfCaps", "click PurchaseSuccessOk", "show");
			Assert.Contains("CapsLowPopUp/CapsLowStore", low);
			Assert.DoesNotContain("RevivePopUp", low);
			Assert.Contains("Canvas/Store/CapsAndGems/BuyMugOfCaps", s.Run("click CapsLowStore", "show"));
			Assert.Equal(1, GameplayUIManager.Instance.linkToStore);
		}
	}
}
