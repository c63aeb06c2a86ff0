/*
 * Checks that Platform's static methods reach the Android activity as named calls, by comparing
 * the whole log in AndroidJavaObject.calls with the expected sequence and by steering what queries
 * return through AndroidJavaObject.answers. Most tests begin with start(), so the calls made
 * during init are gone and only the test's own calls are compared. The cases cover the launch
 * wait, re-taking the activity, ads gated by ad-free, billing, analytics events, market links, the
 * daily bonus and notifications.
 */
using UnityEngine;
using Xunit;

[Collection("Game")]
public class PlatformTests : GameTest {

	/// <summary>
	/// Joining with spaces lets one string compare the full order and arguments; an empty log gives
	/// "".
	/// </summary>
	private static string calls(){
		return string.Join(" ", AndroidJavaObject.calls);
	}

	private void start(){
		Platform.platFormInit();
		AndroidJavaObject.calls.Clear();
	}

	[Fact]
	public void platFormInit_starts_billing_once_and_waits_out_the_fake_loading(){
		// With 2000 answered for the time left, the first init is expected to give a launch wait
		// of 3 and to record only these two calls.
		AndroidJavaObject.answers["internalGetLeftTime"] = 2000f;
		Platform.platFormInit();
		Assert.Equal(3f, Platform.lanuchWaitTime);
		Assert.Equal("startBilling() internalGetLeftTime()", calls());

		AndroidJavaObject activity = Platform.currentActivity;
		// The activity is still set, so a second init keeps the same object, adds no call and
		// expects a wait of 0.
		Platform.platFormInit();
		Assert.Same(activity, Platform.currentActivity);
		Assert.Equal(0f, Platform.lanuchWaitTime);
		Assert.Equal("startBilling() internalGetLeftTime()", calls());

		// Clearing the activity makes init take a new one; with 6000 answered, the expected wait
		// is 0.
		Platform.currentActivity = null;
		AndroidJavaObject.answers["internalGetLeftTime"] = 6000f;
		Platform.platFormInit();
		Assert.Equal(0f, Platform.lanuchWaitTime);
	}

	[Fact]
	public void onAndroidCreate_reacquires_the_activity_only_after_the_fake_loading_is_hidden(){
		start();
		AndroidJavaObject activity = Platform.currentActivity;
		// Before hideFakeLoading the message must leave both the activity and the log untouched.
		scene.platform.SendMessage("onAndroidCreate", "");
		Assert.Same(activity, Platform.currentActivity);
		Assert.Equal("", calls());

		// The expected log shows hideFakeLoading's own call, then the message taking a new
		// activity that starts billing and hides the loading again.
		Platform.hideFakeLoading();
		scene.platform.SendMessage("onAndroidCreate", "");
		Assert.NotSame(activity, Platform.currentActivity);
		Assert.Equal("internalHideFakeLoading() startBilling() internalHideFakeLoading()", calls());
	}

	[Fact]
	public void ads_reach_native(){
		start();
		// Without an entry in answers a bool query returns false, so only the queries named here
		// report true.
		AndroidJavaObject.answers["internalIsFulScreenShwoing"] = true;
		Platform.firstScreenShowView();
		Platform.firstScreenShowView();
		Platform.overScreenShowView();
		Assert.False(Platform.gameOverScreenShowSmallView());
		// The expected log has two readiness checks and then internalShowFullScreenSmallExit, so
		// the exit ad is shown only once the check answers true.
		AndroidJavaObject.answers["internalIsFulScreenSmallReady"] = true;
		Assert.True(Platform.gameOverScreenShowSmallView());
		Assert.True(Platform.checkScreenViewIsShowing());
		Platform.closeScreenView();
		Platform.showFreatureView(2);
		Platform.hideFreatureView();
		Assert.Equal("internalShowFullScreenSmall() adsViewFlurrySend() internalShowFullScreenSmall() adsViewFlurrySend()"
			+ " internalIsFulScreenSmallReady() internalIsFulScreenSmallReady() internalShowFullScreenSmallExit()"
			+ " internalIsFulScreenShwoing() internalHideFullScreenSmall() internalShowFeatureView(2) internalHideFeatureView()", calls());
	}

	[Fact]
	public void ads_are_off_when_ad_free(){
		start();
		// With ad-free set, every ad call is expected to record nothing and both queries to return
		// false, even though their answers are true.
		PlayData.adFree = 1;
		AndroidJavaObject.answers["internalIsFulScreenSmallReady"] = true;
		AndroidJavaObject.answers["internalIsFulScreenShwoing"] = true;
		Platform.firstScreenShowView();
		Platform.overScreenShowView();
		Assert.False(Platform.gameOverScreenShowSmallView());
		Assert.False(Platform.checkScreenViewIsShowing());
		Platform.closeScreenView();
		Platform.showFreatureView(2);
		Platform.hideFreatureView();
		Assert.Equal("", calls());
	}

	[Fact]
	public void billing_reaches_native_and_buys_nothing(){
		start();
		// callBilling passes the product number through as purchase(3); adFree stays 0 because
		// nothing completes the purchase.
		Platform.startBilling();
		Platform.callBilling(3);
		Platform.endBilling();
		Assert.Equal("startBilling() purchase(3) disposeIAP()", calls());
		Assert.Equal(0, PlayData.adFree);
	}

	[Fact]
	public void analytics_events_carry_their_text(){
		start();
		// Each event passes its text as its one argument; the events without text record empty
		// parentheses.
		Platform.firstgoLevelFlurrySend("a");
		Platform.firstLevelFlurrySend("b");
		Platform.selectLevelFlurrySend("c");
		Platform.resetLevelFlurrySend("d");
		Platform.passLevelFlurrySend("e");
		Platform.levelPurchaseFlurrySend("f");
		Platform.coinPurchaseFlurrySend("g");
		Platform.cashPurchaseFlurrySend("h");
		Platform.salePurchaseFlurrySend();
		Platform.mapPurchaseFlurrySend();
		Platform.luckyPurchaseFlurrySend();
		Platform.carBuyFlurrySend("i");
		Platform.carUnlockFlurrySend();
		Platform.carUpdateFlurrySend("j");
		Platform.dailyBounsViewFlurrySend("k");
		Platform.moreGameViewFlurrySend();
		Platform.adsViewFlurrySend();
		Assert.Equal("firstgoLevelFlurrySend(a) firstLevelFlurrySend(b) selectLevelFlurrySend(c) resetLevelFlurrySend(d)"
			+ " passLevelFlurrySend(e) levelPurchaseFlurrySend(f) coinPurchaseFlurrySend(g) cashPurchaseFlurrySend(h)"
			+ " salePurchaseFlurrySend() mapPurchaseFlurrySend() luckyPurchaseFlurrySend() carBuyFlurrySend(i)"
			+ " carUnlockFlurrySend() carUpdateFlurrySend(j) dailyBounsViewFlurrySend(k) moreGameViewFlurrySend() adsViewFlurrySend()", calls());
	}

	[Fact]
	public void market_links_reach_native(){
		start();
		Platform.rate();
		Platform.showMoreGame();
		Platform.joySend();
		Assert.Equal("internalDirectToMarket() internalMoreGames() internalJoy()", calls());
	}

	[Fact]
	public void daily_bonus_comes_from_native_and_is_off_without_an_activity(){
		// The activity is null here, so the bonus queries return false and 0 without reaching
		// native.
		Assert.False(Platform.isCanShowBonus());
		Assert.Equal(0, Platform.getDailyBounsDay());

		start();
		AndroidJavaObject.answers["internalCanShowBonus"] = true;
		AndroidJavaObject.answers["internalGetDailyBonusDay"] = 3;
		Assert.True(Platform.isCanShowBonus());
		Assert.Equal(3, Platform.getDailyBounsDay());
	}

	[Fact]
	public void notifications_are_set_and_cancelled(){
		start();
		// The expected order is set 2 then 1, and cancel 1 then 2.
		Platform.setNotification();
		Platform.cancleNotification();
		Assert.Equal("internalSetNotification(2) internalSetNotification(1) internalCancelNotification(1) internalCancelNotification(2)", calls());
	}
}
