/*
 * Holds scene references to the game's UI objects, assigned in the inspector, and publishes itself
 * through the static instance so other scripts can reach them, for example to instantiate a copy
 * of TCUI.
 */
using UnityEngine;

public class UIshowCT : MonoBehaviour {
	
	public static UIshowCT instance;
	
	public GameObject BattleUI;
	public GameObject CarUpgradeUI;
	public GameObject CreditsUI;
	public GameObject DailyRewardTwo;
	public GameObject DesertUI;
	public GameObject ExitUI;
	public GameObject GarageUI;
	public GameObject GrassUI;
	public GameObject LoadingUI;
	public GameObject LoseUI;
	public GameObject MapUI;
	public GameObject MapViewUI;
	public GameObject PauseUI;
	public GameObject PlayDisplayUI;
	public GameObject PlayUI;
	public GameObject PolarUI;
	public GameObject RateUI;
	public GameObject ResultUI;
	public GameObject RewardWindow;
	public GameObject SheZhiUI;
	public GameObject ShouYeUI;
	public GameObject StoreCoinUI;
	public GameObject StoreMoneyUI;
	public GameObject TCStoreUI;
	public GameObject TCUI;
	public GameObject UpGradeUI;
	public GameObject WheelUI;
	public GameObject ZhuTiUI;

	// Use this for initialization
	void Awake () {
		// Set in Awake so it is ready before any Start method reads it; a later instance's Awake
		// would replace it.
		instance = this;
	}
}
