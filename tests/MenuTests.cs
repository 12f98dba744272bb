/*
 * Builds small menu scenes inside Host.Load callbacks and checks the hero shop, hero selection,
 * store purchases, Facebook login, the like reward and boss achievements through PlayerPrefs and
 * widget state. Widgets come from LotteryScene.Widget and get components attached in the callback,
 * and a step follows before tapping. Shop and LikeMenu keep what they build in instance fields for
 * the tests to read. Host.Clear between loads lets a test build a scene again and check what
 * persists in PlayerPrefs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	static GameObject Widget(string name) => LotteryScene.Widget(name);
	static string Saved(string key) => PlayerPrefs.GetString(key);

	/// <summary>
	/// Set by Shop and read by the shop tests.
	/// </summary>
	ButtonBuyWithCoins buy;
	GameObject payWindow, obtain, select;

	/// <summary>The shop's page of one hero: its pay window with the buy button, and the obtain
	/// button that gives way to the select button once the hero is bought.</summary>
	void Shop(int coins, string language = "English")
	{
		PlayerPrefs.SetInt("TCoins", coins);
		PlayerPrefs.SetString("Language", language);
		Host.Load(() =>
		{
			payWindow = new GameObject("payWindow");
			payWindow.AddComponent<ClosePayWindowAfterIfBought>().heroName = "Che";
			buy = Widget("buy").AddComponent<ButtonBuyWithCoins>();
			buy.transform.parent = payWindow.transform;
			(buy.heroName, buy.price) = ("Che", 300);
			buy.buySound = buy.gameObject.AddComponent<AudioSource>();
			buy.cantBuySound = buy.gameObject.AddComponent<AudioSource>();
			select = Widget("select");
			// The select button starts inactive, and M1 checks that buying Che activates it in
			// place of the obtain button.
			select.SetActive(false);
			var state = select.AddComponent<SelectButtonChangeState>();
			(state.heroName, state.selectedSpriteName, state.unselectedSpriteName) = ("Che", "selected", "select");
			buy.selectButton = state;
			obtain = Widget("obtain");
			var translate = obtain.AddComponent<CheckBoughtTranslateButton>();
			(translate.selectButton, translate.nameOfHero) = (select, "Che");
		});
		Host.Step();
	}

	[Fact]
	public void M1_BuyHeroWithCoins()
	{
		Shop(coins: 500);
		// "obta-56" is the English obtain sprite, and Spanish gives "obten-56" in the next test.
		Assert.Equal("obta-56", obtain.GetComponent<UISprite>().spriteName);
		UITap.Tap(buy.gameObject);
		Host.Step();
		// 500 less the 300 price.
		Assert.Equal(200, PlayerPrefs.GetInt("TCoins"));
		Assert.Equal("Bought", Saved("Che"));
		Assert.Equal("Che", Saved("Selected"));
		Assert.True(buy.buySound.isPlaying);
		Assert.False(payWindow.activeSelf);
		Assert.False(obtain.activeSelf);
		Assert.True(select.activeSelf);
		// After a further step the select sprite reads "selected".
		Host.Step();
		Assert.Equal("selected", select.GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void TooFewCoinsGreyAndRefused()
	{
		Shop(coins: 299, language: "Spanish");
		Assert.Equal("obten-56", obtain.GetComponent<UISprite>().spriteName);
		// Student is recorded as bought although this test never buys it.
		Assert.Equal("Bought", Saved("Student"));
		Assert.Equal(Color.gray, buy.GetComponent<UISprite>().color);
		UITap.Tap(buy.gameObject);
		Host.Step();
		// 299 is one short of the price, so the cant-buy sound plays and the coins, Che's entry
		// and the widgets stay as they were.
		Assert.True(buy.cantBuySound.isPlaying);
		Assert.False(buy.buySound.isPlaying);
		Assert.Equal(299, PlayerPrefs.GetInt("TCoins"));
		Assert.Equal("", Saved("Che"));
		Assert.True(payWindow.activeSelf && obtain.activeSelf);
		Assert.False(select.activeSelf);
	}

	[Fact]
	public void M2_SelectOwnedHero()
	{
		PlayerPrefs.SetString("Selected", "Student");
		SelectButtonChangeState[] buttons = null;
		// Student is preselected, so its button shows "selected" and Che's shows "select". Tapping
		// Che moves both the saved choice and the sprites.
		Host.Load(() => buttons = new[] { "Student", "Che" }.Select(hero =>
		{
			var button = Widget(hero).AddComponent<SelectButtonChangeState>();
			(button.heroName, button.selectedSpriteName, button.unselectedSpriteName) = (hero, "selected", "select");
			return button;
		}).ToArray());
		Host.Step();
		Assert.Equal(new[] { "selected", "select" }, buttons.Select(b => b.GetComponent<UISprite>().spriteName));
		UITap.Tap(buttons[1].gameObject);
		Host.Step();
		Assert.Equal("Che", Saved("Selected"));
		Assert.Equal(new[] { "select", "selected" }, buttons.Select(b => b.GetComponent<UISprite>().spriteName));
	}

	/// <summary>
	/// Finds every type in PurchaseAnon's assembly whose name starts with "Purchase", and M3
	/// expects ten of them.
	/// </summary>
	static readonly Type[] StoreButtons = typeof(PurchaseAnon).Assembly.GetTypes().Where(t => t.Name.StartsWith("Purchase")).ToArray();

	static MonoBehaviour StoreButton(Type type)
	{
		MonoBehaviour button = null;
		Host.Load(() =>
		{
			// Calls the generic AddComponent through reflection because the type is only known at
			// run time. heroName is set to the type name, so the PlayerPrefs key matches it.
			button = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(Widget(type.Name), null);
			type.GetField("heroName").SetValue(button, type.Name);
		});
		return button;
	}

	[Fact]
	public void M3_BuyHeroInStore()
	{
		Assert.Equal(10, StoreButtons.Length);
		foreach (Type type in StoreButtons)
		{
			MonoBehaviour button = StoreButton(type);
			Assert.Equal(UM_ConnectionState.CONNECTED, UM_GameServiceManager.instance.ConnectionSate);
			// A first tap before paying saves nothing and leaves the sprite on.
			UITap.Tap(button.gameObject);
			Host.Step();
			Assert.Equal("", Saved(type.Name));
			Assert.True(button.GetComponent<UISprite>().enabled);

			string product = (string)type.GetField("NON_CONSUMABLE_PRODUCT_ID").GetValue(null);
			// After payment, a tap selects the hero at once. Every type except PurchaseIguana also
			// saves "Bought" at once, and PurchaseIguana does so after one step. After that step
			// the sprite and collider are off.
			UM_InAppPurchaseManager.instance.PayFor(product);
			UITap.Tap(button.gameObject);
			Assert.Equal(type.Name, Saved("Selected"));
			Assert.Equal(type == typeof(PurchaseIguana) ? "" : "Bought", Saved(type.Name));
			Host.Step();
			Assert.Equal("Bought", Saved(type.Name));
			Assert.False(button.GetComponent<UISprite>().enabled);
			Assert.False(button.GetComponent<BoxCollider>().enabled);
			// Clears the scene so the next store type gets a fresh load.
			Host.Clear();
		}
	}

	[Fact]
	public void StoreTapWhileNotConnectedConnectsFirst()
	{
		// The static Connected flag is true while the service manager reports not connected. The
		// first tap only connects and buys nothing, and the second tap buys.
		ConnectToGameServices.Connected = true;
		MonoBehaviour button = StoreButton(typeof(PurchaseChe));
		UM_InAppPurchaseManager.instance.PayFor("Che");
		Assert.NotEqual(UM_ConnectionState.CONNECTED, UM_GameServiceManager.instance.ConnectionSate);
		UITap.Tap(button.gameObject);
		Assert.Equal(UM_ConnectionState.CONNECTED, UM_GameServiceManager.instance.ConnectionSate);
		Assert.False(UM_InAppPurchaseManager.instance.IsProductPurchased("Che"));
		UITap.Tap(button.gameObject);
		Assert.True(UM_InAppPurchaseManager.instance.IsProductPurchased("Che"));
	}

	[Fact]
	public void M4_FacebookLoginHidesScreen()
	{
		GameObject login = null, screen = null;
		Host.Load(() =>
		{
			screen = Widget("fbScreen");
			screen.AddComponent<DeactivateFBScreenAfterLogin>();
			login = Widget("login");
			login.AddComponent<ConnectToFB>();
		});
		Host.Step();
		Assert.True(screen.GetComponent<UISprite>().enabled);
		UITap.Tap(login);
		Host.Step();
		// The login tap logs into Facebook and sets ConnectToFB's flag, and the screen's sprite
		// and collider turn off.
		Assert.True(FB.IsLoggedIn && ConnectToFB.IsAuntifivated);
		Assert.False(screen.GetComponent<UISprite>().enabled);
		Assert.False(screen.GetComponent<BoxCollider>().enabled);
	}

	RateAndLikeManager likePanel;
	GameObject refresh;

	void LikeMenu()
	{
		Host.Load(() =>
		{
			likePanel = new GameObject("likePanel").AddComponent<RateAndLikeManager>();
			likePanel.likeReadySprite = likePanel.gameObject.AddComponent<UISprite>();
			likePanel.likeReadySprite.enabled = false;
			refresh = Widget("refresh");
			// RefreshLikeAndRateStatus points at the RateOnFBToGetLilian on the same object, whose
			// page id is the one liked in M5.
			refresh.AddComponent<RefreshLikeAndRateStatus>().likeScript = refresh.AddComponent<RateOnFBToGetLilian>();
			refresh.GetComponent<RateOnFBToGetLilian>().pageId = "gamePage";
		});
		Host.Step();
	}

	[Fact]
	public void M5_LikeGivesLilianOnce()
	{
		PlayerPrefs.SetString("Selected", "Student");
		FB.Login(() => { });
		LikeMenu();
		// Logged in but without a like, refresh saves nothing, keeps Student selected and leaves
		// the panel showing.
		UITap.Tap(refresh);
		Host.Step();
		Assert.Equal("", Saved("Like"));
		Assert.Equal("Student", Saved("Selected"));
		Assert.True(likePanel.gameObject.activeSelf);

		// Once the page is liked, refresh saves "true", selects Lilian and hides the panel.
		FB.LikePage("gamePage");
		UITap.Tap(refresh);
		Host.Step();
		Assert.Equal("true", Saved("Like"));
		Assert.Equal("Lilian", Saved("Selected"));
		Assert.False(likePanel.gameObject.activeSelf);

		// A later load with Che selected keeps Che and keeps the panel hidden, so the reward is
		// given once.
		PlayerPrefs.SetString("Selected", "Che");
		Host.Clear();
		LikeMenu();
		Assert.Equal("Che", Saved("Selected"));
		Assert.False(likePanel.gameObject.activeSelf);
	}

	static void BossMenu(bool connect)
	{
		Host.Load(() =>
		{
			if (connect)
				new GameObject("services").AddComponent<ConnectToGameServices>();
			var achievements = new GameObject("achievements").AddComponent<BossesAchievements>();
			(achievements.bossesAchievements, achievements.IrisBoss, achievements.TsjBoss) = (new[] { "irisBeaten", "tsjBeaten" }, "lvlIris", "lvl116");
		});
		Host.Step();
	}

	[Fact]
	public void M6_BossAchievementsUnlockOnce()
	{
		PlayerPrefs.SetInt("lvlIris", 2);
		PlayerPrefs.SetInt("lvl116", 2);
		BossMenu(connect: true);
		Assert.True(ConnectToGameServices.Connected);
		Assert.Equal(new[] { "irisBeaten", "tsjBeaten" }, UM_GameServiceManager.instance.unlockedAchievements);
		// Unlocking irisBeaten also saves 10 under that key, and the second load below adds no
		// duplicates, leaving two.
		Assert.Equal(10, PlayerPrefs.GetInt("irisBeaten"));
		Host.Clear();
		BossMenu(connect: true);
		Assert.Equal(2, UM_GameServiceManager.instance.unlockedAchievements.Count);
	}

	[Fact]
	public void AchievementsOnlyWhileConnectedAndAtTwo()
	{
		PlayerPrefs.SetInt("lvlIris", 2);
		PlayerPrefs.SetInt("lvl116", 1);
		BossMenu(connect: false);
		// Without ConnectToGameServices nothing unlocks and irisBeaten stays 0. Once connected,
		// only irisBeaten unlocks because lvl116 is 1, not 2.
		Assert.Empty(UM_GameServiceManager.instance.unlockedAchievements);
		Assert.Equal(0, PlayerPrefs.GetInt("irisBeaten"));
		Host.Clear();
		BossMenu(connect: true);
		Assert.Equal(new[] { "irisBeaten" }, UM_GameServiceManager.instance.unlockedAchievements);
	}
}
