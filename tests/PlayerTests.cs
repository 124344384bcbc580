/*
 * Checks the player's economy and progression: purchases through IAPcompleted, fortune prizes,
 * paying with gold, and the rating, rank, level-lock and room screens. Assertions read PlayerPrefs
 * and the static Player state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void PurchasesCreditCashAndGold()
	{
		Scene.Start("Level_00");
		IAPcompleted iap = Scene.Add<IAPcompleted>();
		iap.cash_1k(); iap.cash_5k(); iap.cash_10k(); iap.cash_50k(); iap.cash_100k();
		iap.gold_10(); iap.gold_50(); iap.gold_100(); iap.combo_50_1000();
		// The totals are checked once after all nine purchases, so only their sums are tested.
		Assert.Equal(176000, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(210, PlayerPrefs.GetInt("Gold"));
	}

	[Fact]
	public void PurchasesUnlockWhatTheyName()
	{
		Scene.Start("Level_00");
		IAPcompleted iap = Scene.Add<IAPcompleted>();
		iap.level_11();
		// A single-level purchase opens only the level it names.
		Assert.True(PlayerPrefs.HasKey("Open_Level_11") && !PlayerPrefs.HasKey("Open_Level_01"));
		iap.open_maps();
		Assert.True(PlayerPrefs.HasKey("Open_Level_09") && PlayerPrefs.HasKey("OpenAllMaps"));
		iap.no_repair();
		// NoRepair is stored encrypted, so it is compared with Crypt.Encrypt of the plain value.
		Assert.Equal(Crypt.Encrypt("yes"), PlayerPrefs.GetString("NoRepair"));
		iap.bmx24(); iap.mtbVIP(); iap.scooterVIP();
		// Bought bikes are listed in the order of purchase.
		Assert.Equal(new[] { "70", "60", "90" }, Player.bArticle);
		iap.open_bikes();
		Assert.Equal(9, Player.bArticle.Count);
		Assert.True(PlayerPrefs.HasKey("OpenAllBikes"));
		iap.stunts();
		iap.vip_figures();
		Assert.True(PlayerPrefs.HasKey("IAP_Tricks") && PlayerPrefs.HasKey("OpenedFigure_14"));
		Player.addRaiting(10);
		iap.double_raiting();
		Player.addRaiting(10);
		// double_raiting makes later gains count twice: 10 + 2 × 10 = 30.
		Assert.Equal(30, PlayerPrefs.GetInt("Raiting"));

		Scene.Start("Level_00");
		Scene.Add<IAPcompleted>().offer_bike_maps();
		// Player.check rebuilds the article list from prefs, and the offer is expected to have
		// opened all nine bikes and every map.
		Player.check();
		Assert.Equal(9, Player.bArticle.Count);
		Assert.True(PlayerPrefs.HasKey("Open_Level_05") && PlayerPrefs.HasKey("OpenAllMaps") && PlayerPrefs.HasKey("OpenAllBikes"));
	}

	[Fact]
	public void FortunePrizesGiveCashFiguresAndClothes()
	{
		Scene.Start("Level_00");
		GetFortunePrizes prizes = Scene.Add<GetFortunePrizes>();
		prizes.GetCash(300);
		prizes.VipFigure();
		prizes.GetTshirt(); prizes.GetTshirtColor(); prizes.GetHelmet(); prizes.GetShoes();
		Assert.Equal(300, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("OpenedFigure_9"));
		// The frame lets the changed prefs be saved before the reset, so Player.check can find the
		// clothing articles again from the saved file.
		Engine.Frame();
		Engine.Reset(Application.persistentDataPath);
		Player.check();
		Assert.True(new[] { "519", "531", "695", "93" }.All(Player.checkBArticle));
	}

	[Fact]
	public void RefusedPaymentShowsNoMoneyOnce()
	{
		Scene.Start("Level_00");
		Player.buyItemByGold(-5);
		UICheckNoMoney popup = Scene.Add<UICheckNoMoney>(p => p.obj = Scene.Obj("noMoney", false));
		Assert.False(Player.buyItemByGold(6));
		// Paying -5 adds 5 gold, so a price of 6 is refused, 5 is accepted and the balance ends at
		// 0.
		Assert.True(Player.buyItemByGold(5));
		Engine.Frame();
		Assert.True(popup.obj.activeSelf);
		popup.obj.SetActive(false);
		// The refused payment shows the popup once; after being hidden by hand it stays hidden on
		// the next frame.
		Engine.Frame();
		Assert.False(popup.obj.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
	}

	[Fact]
	public void RatingGainShowsOnceAndANewRankOpensItsGrowingPrize()
	{
		Scene.Start("Level_00");
		UICheckNewRaiting gain = Scene.Add<UICheckNewRaiting>(g => g.@object = Scene.Tree(2, 1, false).gameObject);
		UICheckRang rank = Scene.Add<UICheckRang>(r => r.objectNewRang = Scene.Tree(6, 2, false).gameObject);
		Engine.Frame();
		Assert.Equal("Newbie", PlayerPrefs.GetString("OldRang"));
		Player.addRaiting(120);
		Engine.Frame();
		Assert.Equal("+120", Scene.Text(gain.@object.transform.GetChild(1)));
		// A 120 gain is shown in the gain popup but does not reach a new rank.
		Assert.False(rank.objectNewRang.activeSelf);
		Scene.Load("Level_00");
		rank = Scene.Add<UICheckRang>(r => r.objectNewRang = Scene.Tree(6, 2, false).gameObject);
		Player.addRaiting(400);
		Engine.Frame(2);
		// At 520 rating the rank screen shows Amateur with a prize of 3 gold and disables its own
		// script; GetPrize then credits the 3 gold.
		Assert.True(rank.objectNewRang.activeSelf && !rank.enabled);
		Assert.Equal("Now you are Amateur!", Scene.Text(rank.objectNewRang.transform.GetChild(3)));
		Assert.Equal("+3", Scene.Text(rank.objectNewRang.transform.GetChild(5).GetChild(0)));
		rank.GetPrize();
		Assert.Equal(3, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(20f / 1500, Player.getDeltaRank(), 4);
	}

	[Fact]
	public void LevelIsLockedThenOfferedThenOpenedByRating()
	{
		Scene.Start("Level_00");
		UIClosedLevel level = Scene.Add<UIClosedLevel>(l => { l.curLevel = 3; l.levelForOpen = 500; l.close = Scene.Tree(1).gameObject; l.opened = Scene.Tree(1, 1, false).gameObject; l.info = Scene.Tree(2, 1, false).gameObject; });
		level.info.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = "Need * points";
		Engine.Frame();
		Assert.Equal("500", Scene.Text(level.close.transform.GetChild(0)));
		// The "*" in the info text is replaced with the required 500 points.
		Assert.Equal("Need 500 points", Scene.Text(level.info.transform.GetChild(1)));
		level.Open();
		// Opening with too little rating leaves the level closed.
		Assert.False(level.open);
		Player.addRaiting(500);
		Engine.Frame();
		Assert.True(level.opened.activeSelf);
		level.Open();
		Engine.Frame();
		Assert.True(level.open && !level.close.activeSelf && !level.opened.activeSelf);
		// The open state is saved under the key with a space, "OpenLevel 3".
		Assert.Equal(1, PlayerPrefs.GetInt("OpenLevel 3"));
	}

	[Fact]
	public void RoomListsTheLoginFirstAndJoinedPlayersFromSlotOneAfterReopening()
	{
		Scene.Start("Level_00");
		UICreateRoomGOB room = Scene.Add<UICreateRoomGOB>(r => r.players = Enumerable.Range(0, 6).Select(i => new player { login = Scene.Add<UnityEngine.UI.Text>(), go = Scene.Obj("slot", false) }).ToArray());
		Engine.Frame();
		room.add("ann", "1");
		room.add("bob", "2");
		room.open();
		room.add("cid", "3");
		// Players added before open are dropped: slot 0 shows the player's own login, cid fills
		// slot 1, and bob is no longer found.
		Assert.Equal(new[] { Player.login, "cid", "" }, room.players.Take(3).Select(p => p.login.text));
		Assert.True(room.checkLogin("cid") && !room.checkLogin("bob"));
		for (int i = 0; i < 5; i++) room.add("p" + i, "");
		// The next five fill slots 2 to 5 with p0 to p3; p4 finds no free slot, so slot 5 reads
		// "p3".
		Assert.Equal("p3", room.players[5].login.text);
	}
}
