/*
 * Tests drive the bike shop, the ad bonus and the ad manager through their public methods, each
 * starting from a clean install in Level_00. The shop test is one sequence: each step depends on
 * the cash, owned articles and PlayerPrefs that the step before left behind. Results are read back
 * from PlayerPrefs, Player checks and which objects are active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	static UIChangeBike Shop(UnityAds ads)
	{
		GameObject cam = Scene.Add<Camera>(null, Scene.Obj("camera", true, Scene.Obj("rig").transform)).gameObject;
		cam.tag = "MainCamera";
		return Scene.Add<UIChangeBike>(s =>
		{
			// Bike i gets article i followed by "0" and costs 100 times i, except bike2, which is
			// free; for example bike3 has article "30" and costs 300.
			s.bike = Enumerable.Range(1, 9).Select(i => new itemBike { name = "bike" + i, price = i == 2 ? 0 : 100 * i, article = i + "0", @object = Scene.Obj("b", false), deSelect = Scene.Obj("d", false), lookFromOpen = Scene.Obj("look").transform }).ToArray();
			s.openRect = Scene.Tree(1, 1, false).gameObject;
			s.closeVideoRect = Scene.Tree(1, 1, false).gameObject;
			s.closeRect = Scene.Tree(1, 1, false).gameObject;
			s.closeVIPRect = Scene.Tree(1, 1, false).gameObject;
			s.vipIAPbtn = Scene.Objs(3);
			s.priceText = Scene.Add<Text>();
			s.nameText = Scene.Add<Text>();
			s.rootIndicator = Scene.Tree(3, 2);
			s.ads = ads;
			s.btnNext = Scene.Add<Button>();
			s.btnPrev = Scene.Add<Button>();
			s.bmxSection = new[] { "10", "30", "70" };
			s.mtbSection = new[] { "20", "40", "60" };
			s.scooterSection = new[] { "50", "80", "90" };
			s.sectionsList = Scene.Objs(3);
		});
	}

	[Fact]
	public void ShopBuysBrowsesPaysTheAdBikeShowsVipUnlocksAllAndClosesOnTheSavedBike()
	{
		Scene.Start("Level_00");
		Player.addBArticle("10");
		UnityAds ads = Scene.Add<UnityAds>();
		UIChangeBike shop = Shop(ads);
		Assert.Equal(new[] { true, false, false }, shop.sectionsList.Select(o => o.activeSelf));
		shop.NextBike();
		Assert.Equal(new[] { "bike3", "300" }, new[] { shop.nameText.text, shop.priceText.text });
		Assert.True(shop.closeRect.activeSelf && shop.btnNext.gameObject.activeSelf && shop.btnPrev.gameObject.activeSelf);
		// With no cash the first purchase leaves article "30" unowned; buying for -300 then gives
		// exactly the 300 that bike3 costs.
		shop.BuyBike();
		Assert.False(Player.checkBArticle("30"));
		Player.buyItemByCash(-300);
		shop.BuyBike();
		Assert.True(Player.checkBArticle("30") && shop.openRect.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("Bike"));
		Assert.Equal("30", PlayerPrefs.GetString("ChoosedBike_0"));

		shop.ChangeSection(1);
		Assert.Equal(new[] { false, true, false }, shop.sectionsList.Select(o => o.activeSelf));
		Assert.True(shop.closeVideoRect.activeSelf);
		// Two frames let the rewarded ad finish, after which the second section's first bike,
		// article "20", is owned.
		ads.ShowRewardedAd();
		Engine.Frame(2);
		Assert.True(Player.checkBArticle("20"));
		Assert.False(ads.stateAd);
		Assert.Equal(1, PlayerPrefs.GetInt("Bike"));
		// Two steps along the second section reach article "60", which shows the VIP panel and
		// hides the next button.
		shop.NextBike();
		shop.NextBike();
		Assert.True(shop.closeVIPRect.activeSelf && !shop.btnNext.gameObject.activeSelf);
		Assert.Equal(new[] { false, true, false }, shop.vipIAPbtn.Select(o => o.activeSelf));

		// Turning the shop off shows the saved bike, bike2, again.
		shop.gameObject.SetActive(false);
		Assert.Equal("bike2", shop.nameText.text);
		shop.gameObject.SetActive(true);
		// The AllBikes flag is read on the next frame, unlocks every article and is then deleted.
		PlayerPrefs.SetInt("AllBikes", 1);
		Engine.Frame();
		Assert.True(shop.bike.All(b => Player.checkBArticle(b.article)));
		Assert.False(PlayerPrefs.HasKey("AllBikes"));
	}

	[Fact]
	public void AdBonusPaysTheNextTierForEachWatchedAd()
	{
		Scene.Start("Level_00");
		UnityAds ads = Scene.Add<UnityAds>();
		AdsBonusController bonus = Scene.Add<AdsBonusController>(b => { b.fade = Enumerable.Range(0, 3).Select(i => Scene.Add<CanvasGroup>()).ToArray(); b.CashPrize = 100; b.ads = ads; });
		Engine.Frame();
		int[] paid = new int[4];
		for (int i = 0; i < 4; i++)
		{
			ads.ShowRewardedAd();
			Engine.Frame();
			paid[i] = PlayerPrefs.GetInt("Cash");
			Assert.Equal(1f, bonus.fade[(i + 1) % 3].alpha);
			// The lit fade has alpha 1 and the other two 0.3 each, so the sum is 1.6.
			Assert.Equal(1.6f, bonus.fade.Sum(f => f.alpha), 3);
		}
		// Cash is cumulative: the prizes 100, 200 and 300 follow the three fades, then the fourth
		// ad starts again at 100.
		Assert.Equal(new[] { 100, 300, 600, 700 }, paid);
	}

	[Fact]
	public void InterstitialAdIsInitialisedAndShown()
	{
		Scene.Start("Level_00");
		var log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		Scene.Add<AdsManager>(a => a.gameId = "1234").ShowAds();
		// Console output is captured for the asserts, then sent back to standard output.
		System.Console.SetOut(new System.IO.StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Contains("Ads: initialize 1234 (test mode)", log.ToString());
		Assert.Contains("Ads: shown default", log.ToString());
	}
}
