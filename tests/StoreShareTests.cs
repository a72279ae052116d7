/*
 * Exercises the purchase popup and social sharing with no real store: purchases are fed in through
 * SmartIAP's report methods, and a failed buy shows up as a log line. The offline command cuts the
 * network, after which the popups and sharing must only show the connect message or do nothing.
 * Buttons are reached through settings or the share panel by their screen coordinates.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreShareTests
{
	/// <summary>
	/// The price text shown until a store reports item data.
	/// </summary>
	const string NoStore = "Please Install Google Play \nand Try!!!";
	/// <summary>
	/// Logged when a buy attempt finds no store.
	/// </summary>
	static readonly string Unpaid = "SmartIAP: purchase of " + Game.Sku + " unpaid: no store";
	static string Status () { return ((TextMesh)Game.Find("StatusText").GetComponent(typeof(TextMesh))).text; }

	[Fact]
	public void TheHomeBuyPopupShowsTheStoreTextAndBuyingStaysUnpaid ()
	{
		Game.Home();
		// Settings, then the buy button at 55 255; 740 470 closes the popup, and 540 470 buys,
		// which must log the unpaid line once, close it and leave EnvironmentUnlocked at 0.
		Game.Play("click 55 745", "wait 1.5", "click 55 255", "wait 0.1");
		Assert.True(Game.Shows("label (391, 251, 500, 300) popupBg \"Please Install Google Play \\nand Try!!!\""));
		Game.Play("click 740 470", "wait 0.1");
		Assert.False(Game.Shows("popupBg"));
		Game.Play("click 55 255", "click 540 470", "wait 0.1");
		Assert.Equal(1, Game.Count(Unpaid));
		Assert.False(Game.Shows("popupBg"));
		Assert.Equal(0, PlayerPrefs.GetInt("EnvironmentUnlocked"));
		// Offline, the same button shows only the connect message instead of the buy popup.
		Game.Play("offline", "click 55 255", "wait 0.1");
		Assert.True(Game.Shows("popupBg \"\\n\\n\\nConnect To Internet!\""));
		Assert.False(Game.Shows("buyPopupStyle"));
	}

	[Fact]
	public void TheLockedEnvironmentOpensTheBuyPopupAndBuyingStaysUnpaid ()
	{
		Game.Home();
		// A click at 800 400 on environment select opens the buy popup; after the unpaid buy, the
		// click at 600 400 still leaves the scene unchanged.
		Game.Play("click 640 400", "wait 0.1", "click 800 400", "wait 0.1");
		Assert.True(Game.Shows("popupBg \"Please Install Google Play \\nand Try!!!\""));
		Game.Play("click 540 470", "wait 0.1", "click 600 400", "wait 0.1");
		Assert.True(Game.Logged(Unpaid));
		Assert.Equal("scene Scene_EnvironmentSelect", Game.Scene);
	}

	[Fact]
	public void TheStoresPriceShowsAsCurrencyDotPrice ()
	{
		Game.Launch();
		Assert.Equal(NoStore, InappDetails.priceToDisplay);
		// Item data turns the price text into the currency, a dot and the price, which the popup
		// then shows.
		SmartIAP.Instance().ReportItemData(Game.Sku, "USD", "0.99");
		Assert.Equal("USD.0.99", InappDetails.priceToDisplay);
		Game.Play("wait 2.5", "click 55 745", "wait 1.5", "click 55 255", "wait 0.1");
		Assert.True(Game.Shows("popupBg \"\\n\\nUnlock New Environments \\nand Remove ads\\nfor just USD.0.99\""));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ACompletedPurchaseOrAnOwnedItemUnlocksTheEnvironments (bool completed)
	{
		Game.Home();
		Assert.Equal(0, PlayerPrefs.GetInt("EnvironmentUnlocked"));
		// Either report sets EnvironmentUnlocked to 1 at once, and settings then shows no buy
		// button.
		if (completed) SmartIAP.Instance().ReportPurchaseCompleted(Game.Sku);
		else SmartIAP.Instance().ReportOwnedItem(Game.Sku);
		Assert.Equal(1, PlayerPrefs.GetInt("EnvironmentUnlocked"));
		Game.Play("click 55 745", "wait 1.5");
		Assert.False(Game.Shows("buyStyle"));
	}

	[Fact]
	public void SharingPostsToFacebookAndTwitterAndShowsTheResult ()
	{
		Game.Home();
		// The share buttons need 2 seconds to slide in; Facebook at 155 745 shows Please Wait and
		// posts two seconds later, while Twitter at 255 745 posts at once.
		Game.Play("click 1225 745", "wait 2");
		Assert.True(Game.Shows("fbButtonStyle") && Game.Shows("twitterButtonStyle"));
		Game.Play("click 155 745", "wait 0.1");
		Assert.True(Game.Logged("Facebook: authorized"));
		Assert.Equal("Please Wait.", Status());
		Game.Play("wait 2");
		Assert.StartsWith("Facebook: posts \"Hey,", Engine.Log.Single(l => l.StartsWith("Facebook: posts")));
		Assert.True(Game.Shows("toastMessageGUIStyle \"URL Posted Successfully on your \\nFacebook wall!\""));
		Assert.Equal("URL Posted Successfully on your \nFacebook wall!", Status());
		Game.Play("click 255 745", "wait 0.1");
		Assert.True(Game.Logged("Twitter: authorized"));
		Assert.Single(Engine.Log, l => l.StartsWith("Twitter: posts"));
		Assert.Equal("URL tweeted Successfully!", Status());
		// Bound already, a second tap tweets once.
		Game.Play("click 255 745", "wait 0.1");
		Assert.Equal(2, Engine.Log.Count(l => l.StartsWith("Twitter: posts")));
		// Tapping share again closes the buttons.
		Game.Play("click 1225 745", "wait 2");
		Assert.False(Game.Shows("fbButtonStyle"));
	}

	[Fact]
	public void OfflineNothingIsSharedAndEscapeLogsOutAndQuits ()
	{
		Game.Home();
		// One tweet goes out before going offline; after that neither button posts, Facebook logs
		// nothing, and the earlier status message is cleared 2.1 seconds later.
		Game.Play("click 1225 745", "wait 2", "click 255 745", "offline", "click 155 745", "click 255 745", "wait 2.1");
		Assert.Single(Engine.Log, l => l.StartsWith("Twitter: posts"));
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Facebook"));
		Assert.Equal(string.Empty, Status());
		// Escape logs out of Twitter as well as requesting a quit.
		Game.Play("key Escape");
		Assert.True(Game.Logged("Twitter: logged out") && Engine.QuitRequested);
	}
}
