/*
 * Bridges the game to its Android activity through static JNI handles: platFormInit fetches the
 * UnityPlayer class and its current activity, and most other methods forward a single call by name
 * to that activity. Each wrapper first checks currentActivity, so before initialisation, or if the
 * lookup fails, calls do nothing and queries return false or 0. Ad calls also return early when
 * PlayData.adFree is 1. Static flags carry state between calls, such as whether the first ad has
 * shown and whether the fake loading view has been hidden.
 */
using UnityEngine;
public class Platform : MonoBehaviour {

	/// <summary>
	/// Seconds the launch wait is measured against; platFormInit subtracts the activity's remaining
	/// time from it.
	/// </summary>
	private const float FAKE_LOADING_TIME = 5.0f;

	public static AndroidJavaClass jc;       
	public static AndroidJavaObject currentActivity;

	public static bool isFirstScreenShow;
	public static bool isScreenShow;
	public static bool isLockMapSend = false;
	public static float lanuchWaitTime = 0.0f;
	public static bool hasWaitFakeLoadingOver = false;

	public static void platFormInit(){

		lanuchWaitTime = 0.0f;
		// A second call after the activity is known returns here, leaving lanuchWaitTime at the 0
		// set just above, so a wait is only computed by the first successful call.
		if(currentActivity != null){
			return;
		}
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		if (jc != null) {
			currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// Billing starts as part of initialisation, right after the activity is fetched.
			startBilling();
		}


		if(currentActivity != null){
			// The Java value is divided by 1000 before being taken from 5; for example 2000 gives
			// 5 - 2 = 3, while 7000 gives -2, which the clamp below raises to 0.
			lanuchWaitTime = FAKE_LOADING_TIME - currentActivity.Call<float>("internalGetLeftTime")/1000;
		}else{
			lanuchWaitTime = 0;
		}

		if(lanuchWaitTime < 0){
			lanuchWaitTime = 0;
		}
	}

	/// <summary>
	/// Acts only once hideFakeLoading has set hasWaitFakeLoadingOver and jc exists; it then fetches
	/// the activity again, restarts billing and hides the fake loading view once more. Before that
	/// point the call is ignored and platFormInit does the setup.
	/// </summary>
	public void onAndroidCreate(string message){

		if(hasWaitFakeLoadingOver && jc != null){
			currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			startBilling();
			hideFakeLoading();
		}
	}

	public static void joySend(){
		if (currentActivity != null) {
			currentActivity.Call ("internalJoy");
		}

	}

	public static void firstScreenShowView(){
		// Shows the small full-screen view at most once per run; isFirstScreenShow is set only
		// after the adFree check passes, so an ad-free player never sets it.
		if (currentActivity != null && !isFirstScreenShow) {


			if(PlayData.adFree == 1){
				return;
			}

			isFirstScreenShow = true;
			currentActivity.Call("internalShowFullScreenSmall");
			adsViewFlurrySend();
		}
	}

	/// <summary>
	/// Same call as firstScreenShowView but without the once-only flag, so it can show on every
	/// call.
	/// </summary>
	public static void overScreenShowView(){
		if (currentActivity != null) {

			if(PlayData.adFree == 1){
				return;
			}

			currentActivity.Call("internalShowFullScreenSmall");
			adsViewFlurrySend();
		}
	}

	public static bool gameOverScreenShowSmallView(){
		if (currentActivity != null) {
			if(PlayData.adFree == 1){
				return false;
			}

			// The exit variant is shown, and true returned, only when the activity reports the
			// view ready; otherwise nothing is shown and false comes back.
			bool isReady = currentActivity.Call<bool>("internalIsFulScreenSmallReady");  
			if(isReady){
				currentActivity.Call("internalShowFullScreenSmallExit");
				return true;
			}
			return false;

	
		}
		return false;
	}

	public static bool checkScreenViewIsShowing()
	{
		if(currentActivity != null){

			if(PlayData.adFree == 1){
				return false;
			}


			// With adFree set, false is reported even if the activity would say a view is showing.
			return currentActivity.Call<bool>("internalIsFulScreenShwoing");
		}
		return false;
	}




	public static void closeScreenView(){
		if (currentActivity != null) {

			if(PlayData.adFree == 1){
				return;
			}


			currentActivity.Call("internalHideFullScreenSmall"); 
		}

	}

	public static void  showFreatureView(int index){
		if (currentActivity != null) {

			if(PlayData.adFree == 1){
				return;
			}

			currentActivity.Call("internalShowFeatureView",index);  		
		}
	}
	
	public static void  hideFreatureView(){
		if (currentActivity != null) {

			if(PlayData.adFree == 1){
				return;
			}

			currentActivity.Call("internalHideFeatureView");  

		}
	}

	public static void showMoreGame(){
		if (currentActivity != null) {
			currentActivity.Call("internalMoreGames");
		}

	}

	public static void rate(){
		if (currentActivity != null) {
			currentActivity.Call("internalDirectToMarket");
		}

	}

	public static void startBilling(){
		if (currentActivity != null) {
			currentActivity.Call("startBilling");
		}

	}

	public static void endBilling(){
		if (currentActivity != null) {
			currentActivity.Call("disposeIAP");
		}

	}

	public static void callBilling(int index){
		if (currentActivity != null) {
			currentActivity.Call("purchase", index);
		}

	}

	public static void firstgoLevelFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("firstgoLevelFlurrySend", s);
		}

	}
		

	public static void firstLevelFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("firstLevelFlurrySend", s);
		}
		
	}



	public static void selectLevelFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("selectLevelFlurrySend", s);
		}

	}

	public static void resetLevelFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("resetLevelFlurrySend", s);
		}

	}

	public static void passLevelFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("passLevelFlurrySend", s);
		}

	}

	public static void levelPurchaseFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("levelPurchaseFlurrySend", s);
		}

	}

	public static void coinPurchaseFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("coinPurchaseFlurrySend", s);
		}

	}

	public static void cashPurchaseFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("cashPurchaseFlurrySend", s);

		}

	}

	public static void salePurchaseFlurrySend(){
		if (currentActivity != null) {
			currentActivity.Call("salePurchaseFlurrySend");

		}

	}

	public static void mapPurchaseFlurrySend(){
		if (currentActivity != null) {
			currentActivity.Call("mapPurchaseFlurrySend");

		}
		
	}

	public static void luckyPurchaseFlurrySend(){
		if (currentActivity != null) {
			currentActivity.Call("luckyPurchaseFlurrySend");

		}
		
	}

	public static void carBuyFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("carBuyFlurrySend", s);
		}

	}

	public static void carUnlockFlurrySend(){
		if (currentActivity != null) {
			currentActivity.Call("carUnlockFlurrySend");
		}

	}

	public static void carUpdateFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("carUpdateFlurrySend", s);
		}

	}

	public static void dailyBounsViewFlurrySend(string s){
		if (currentActivity != null) {
			currentActivity.Call("dailyBounsViewFlurrySend", s);
		}
		
	}

	public static void moreGameViewFlurrySend(){
		if (currentActivity != null) {
			currentActivity.Call("moreGameViewFlurrySend");
		}

	}

	public static void adsViewFlurrySend(){
		if (currentActivity != null) {
			currentActivity.Call("adsViewFlurrySend");
		}

	}

	/// <summary>
	/// Without an activity the bonus is reported unavailable; getDailyBounsDay likewise falls back
	/// to 0.
	/// </summary>
	public static bool isCanShowBonus(){
		if (currentActivity != null) {
			return currentActivity.Call<bool>("internalCanShowBonus");
		}
		return false;
	}

	public static int getDailyBounsDay(){
		if(currentActivity != null){
			return currentActivity.Call<int>("internalGetDailyBonusDay");
		}
		return 0;
	}


	public static void hideFakeLoading(){
		if (currentActivity != null) {
			currentActivity.Call("internalHideFakeLoading");
		}

		// The flag is set even when there is no activity, which lets onAndroidCreate complete the
		// setup later.
		hasWaitFakeLoadingOver = true;
	}

	/// <summary>
	/// Passes 2 and then 1 to the activity; cancleNotification passes the same two values in the
	/// reverse order.
	/// </summary>
	public static void setNotification(){
		if (currentActivity != null) {
			currentActivity.Call("internalSetNotification",2);
			currentActivity.Call("internalSetNotification",1);

		}
	}

	public static void cancleNotification(){
		if (currentActivity != null) {
			currentActivity.Call("internalCancelNotification",1);
			currentActivity.Call("internalCancelNotification",2);
		}
	}

}
