/*
 * Drives the purchase screen and the ad request conversion through clicks and direct calls.
 * OpenPurchase loads the gameplay scene with a given balance, runs one step and opens the purchase
 * screen; the tests then click coin packs and read back the saved Money value and the shown text.
 * CIAPHelper.Instance.mbPaid decides whether a pack click counts as paid, and the finally block
 * clears it so later tests start unpaid.
 */
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.iOS;
using UnityEngine;
using Xunit;

public class AdsStoreTests
{
	static PurchaseScreen OpenPurchase(int money)
	{
		Game.Load("gameplay");
		PlayerPrefs.SetInt("Money", money);
		Host.Step();
		Host.Click("Moneybtn");
		return Host.Find("Purchase(Clone)").GetComponent<PurchaseScreen>();
	}

	[Fact]
	public void TheStoreRefusesACoinPackAndTheMoneyStays()
	{
		OpenPurchase(250);
		string output = Game.Output(() => Host.Click("5000"));
		Assert.Contains("Purchase failed com.allaren.race1.5000coins", output);
		Assert.Equal(250, PlayerPrefs.GetInt("Money"));
		Assert.Equal("250", Game.Text("Mymoney"));
	}

	[Fact]
	public void APaidCoinPackAddsItsAmountAndAnUnknownProductNothing()
	{
		PurchaseScreen screen = OpenPurchase(250);
		CIAPHelper.Instance.mbPaid = true;
		try
		{
			Host.Click("2000");
			Host.Click("30000");
		}
		finally { CIAPHelper.Instance.mbPaid = false; }
		// 250 plus the 2000 and 30000 packs gives 32250.
		Assert.Equal(32250, PlayerPrefs.GetInt("Money"));
		Assert.Equal("32250", Game.Text("Mymoney"));
		screen.OnPurchaseSuccessful("com.allaren.race1.100coins");
		Assert.Equal(32250, PlayerPrefs.GetInt("Money"));
	}

	[Fact]
	public void UtilsBuildsOneNativeRequestWithAllThatTheAdRequestSets()
	{
		var request = new AdRequest { Birthday = new DateTime(1990, 4, 12), Gender = Gender.Female, TagForChildDirectedTreatment = true };
		request.Keywords.Add("racing");
		request.TestDevices.Add("device-1");
		request.Extras["color_bg"] = "000000";
		// Utils.BuildAdRequest turns the AdRequest into a native request, and Externs.GetRequest
		// reads its fields back.
		Externs.Request built = Externs.GetRequest(Utils.BuildAdRequest(request));
		Assert.Equal(new[] { "racing" }, built.Keywords);
		Assert.Equal(new[] { "device-1" }, built.TestDevices);
		Assert.Equal(new[] { 1990, 4, 12 }, built.Birthday);
		Assert.Equal((int)Gender.Female, built.Gender);
		Assert.True(built.ChildDirected);
		Assert.Equal("000000", built.Extras["color_bg"]);
		Assert.Equal("unity-3.0.3", built.RequestAgent);

		Externs.Request empty = Externs.GetRequest(Utils.BuildAdRequest(new AdRequest()));
		Assert.Empty(empty.Keywords);
		// An empty AdRequest leaves birthday, gender and child-directed null rather than
		// defaulted, while the request agent is set either way.
		Assert.Null(empty.Birthday);
		Assert.Null(empty.Gender);
		Assert.Null(empty.ChildDirected);
		Assert.Empty(empty.Extras);
		Assert.Equal("unity-3.0.3", empty.RequestAgent);
	}
}
