/*
 * Drives the bus selection scene by passing named handler messages through Shop to Do, then checks
 * shown objects, the price and cash texts, and PlayerPrefs such as UserCash, BusNStatus and
 * SelectedBus. Tests set Advertisement.result, Advertisement.isInitialized and InAppStore.paidItem
 * before clicking, to pick the ad outcome and the purchase result. Prefs set before Load act as
 * the saved cash and unlock state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    static void Shop(params string[] messages)
    {
        // Each message is prefixed with the "BusSelectionScriptNew" target, and the whole batch
        // goes to Do in the given order.
        Do(messages.Select(message => "BusSelectionScriptNew " + message).ToArray());
    }

    [Fact]
    public void BrowsingWrapsAndShowsLockAndPrice()
    {
        // Lists the shown models among Bus5 to Bus8, joined by spaces; "" means none of them is
        // shown.
        string Model() => string.Join(" ", new[] { "Bus5", "Bus6", "Bus7", "Bus8" }.Where(Shown));
        PlayerPrefs.SetInt("UserCash", 100);
        PlayerPrefs.SetInt("Bus3Status", 1);
        Load("Bus Selection");
        Assert.Equal(" 100", Text("Cash"));
        // Right then left returns to the starting bus, which shows Bus5; left from there wraps to
        // a locked bus priced 9000 $.
        Shop("RightButtonClicked", "LeftButtonClicked");
        Assert.Equal("Bus5", Model());
        Shop("LeftButtonClicked");
        Assert.Equal("", Model());
        Assert.True(Shown("locked") && Shown("Buy") && Shown("Unlock"));
        Assert.Equal("9000 $", Text("BusPrice"));
        Shop("RightButtonClicked");
        Assert.False(Shown("locked") || Shown("Buy"));
        Assert.Equal(("", "Bus5"), (Text("BusPrice"), Model()));
        // The next bus to the right is locked at 1500 $, and the one after it is open because
        // Bus3Status was set to 1.
        Shop("RightButtonClicked");
        Assert.Equal("1500 $", Text("BusPrice"));
        Shop("RightButtonClicked");
        Assert.False(Shown("locked") || Shown("Buy"));
        Assert.Equal("", Text("BusPrice"));
        Shop("LeftButtonClicked");
        // After stepping back to the 1500 $ bus and reloading, the same locked bus and price show
        // again.
        Load("Bus Selection");
        Assert.True(Shown("locked") && Shown("Buy") && Shown("Unlock"));
        Assert.Equal("1500 $", Text("BusPrice"));
    }

    [Fact]
    public void BuyingTakesThePriceOrSaysThereIsTooLittleCash()
    {
        PlayerPrefs.SetInt("UserCash", 2000);
        Load("Bus Selection");
        // With 2000 cash, the first bus to the right costs 1500; confirming the buy leaves 500 and
        // Bus2Status 1, and the cash text then has no leading space.
        Shop("RightButtonClicked", "BuyButtonClicked");
        Assert.True(Shown("BuyDialog"));
        Shop("NoButtonClickedBuyDialog");
        Assert.False(Shown("BuyDialog"));
        Assert.True(Shown("locked") && Shown("Buy"));
        Shop("BuyButtonClicked", "YesButtonClickedBuyDialog");
        Assert.Equal((1, 500, "500"), (Pref("Bus2Status"), Pref("UserCash"), Text("Cash")));
        // The next bus costs more than the 500 left, so Buy opens NotEnoughCashDialog instead of
        // BuyDialog.
        Shop("RightButtonClicked", "BuyButtonClicked");
        Assert.True(Shown("NotEnoughCashDialog"));
        Assert.False(Shown("BuyDialog"));
        Shop("OkButtonNotEnoughCash");
        Assert.False(Shown("NotEnoughCashDialog"));
        Assert.True(Shown("locked") && Shown("Buy"));
    }

    [Fact]
    public void SelectTakesTheBusOnShowOrOffersALockedOne()
    {
        PlayerPrefs.SetInt("Bus2Status", 1);
        Load("Bus Selection");
        // Bus3 is still locked here, so selecting it opens the not-enough-cash dialog instead of
        // starting the level.
        Shop("RightButtonClicked", "RightButtonClicked", "SelectButtonClicked");
        Assert.True(Shown("NotEnoughCashDialog"));
        Shop("OkButtonNotEnoughCash", "LeftButtonClicked");
        // The Loading image is enabled at once, while SelectedBus and the scene change appear only
        // after Engine.Frame advances one frame.
        Engine.Send(Find("BusSelectionScriptNew"), "SelectButtonClicked");
        Assert.True(Get<Image>("Loading").enabled);
        Engine.Frame();
        Assert.Equal(2, Pref("SelectedBus"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void RewardedVideoPaysOnlyForAFinishedAd()
    {
        Advertisement.Initialize("test");
        Load("Bus Selection");
        Assert.True(Shown("VideoButton"));
        // With ads initialized, a click pays 500; skipped and failed results leave cash at 500.
        Shop("VideoButtonClicked");
        Assert.Equal((500, "500"), (Pref("UserCash"), Text("Cash")));
        Advertisement.result = ShowResult.Skipped;
        Shop("VideoButtonClicked");
        Advertisement.result = ShowResult.Failed;
        Shop("VideoButtonClicked");
        Assert.Equal(500, Pref("UserCash"));
        // Even with ads no longer initialized, a click still adds 500 to reach 1000, and the video
        // button is then hidden.
        Advertisement.isInitialized = false;
        Shop("VideoButtonClicked");
        Assert.Equal((1000, "1000"), (Pref("UserCash"), Text("Cash")));
        Assert.False(Shown("VideoButton"));
    }

    [Fact]
    public void UnlockAllWaitsForThePurchase()
    {
        Load("Bus Selection");
        // Left from the start reaches a locked bus; until paidItem is "unlockall", the click
        // changes no status.
        Shop("LeftButtonClicked", "unlockAllButtonClicked");
        Assert.Equal(0, Pref("Bus6Status"));
        Assert.True(Shown("locked") && Shown("Unlock"));
        InAppStore.paidItem = "unlockall";
        Shop("unlockAllButtonClicked");
        // After the purchase, buses 2 to 6 all have status 1, and the current bus loses its lock.
        Assert.All(new[] { 2, 3, 4, 5, 6 }, bus => Assert.Equal(1, Pref("Bus" + bus + "Status")));
        Assert.False(Shown("locked") || Shown("Unlock"));
    }

    [Fact]
    public void BackReturnsToTheMainMenu()
    {
        Load("Bus Selection");
        Shop("BackButtonClicked");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
