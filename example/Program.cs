/*
 * Builds a scene whose components wake as they are added, then runs one game launch end to end and
 * prints what each step left in the shared static state. Scene wires the UI root, the effects
 * manager with its six particle systems, the platform object, the player's car and the tutorial
 * trigger. Main then initialises the platform and the saved data, plays and stops an explosion,
 * drives the car into the trigger on level 7, saves progress and coins, and lists every activity
 * call made along the way.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the scene as Unity would: the components get Awake when they are added.
/// </summary>
public class Scene {

	public UIshowCT ui;
	public FXManager fx;
	public GameObject platform;
	public Collider car;
	public YinDaoCT trigger;

	public Scene(){
		// AddComponent runs Awake at once, so UIshowCT wakes before TCUI and ShouYeUI are assigned
		// on the next two lines.
		ui = new GameObject("UIRoot").AddComponent<UIshowCT>();
		ui.TCUI = new GameObject("TCUI");
		ui.ShouYeUI = new GameObject("ShouYeUI");

		fx = new GameObject("FXManager").AddComponent<FXManager>();
		fx.particleExplode = new GameObject("Explode").AddComponent<ParticleSystem>();
		fx.particleSmoke = new GameObject("Smoke").AddComponent<ParticleSystem>();
		fx.particleCloud = new GameObject("Cloud").AddComponent<ParticleSystem>();
		fx.particleBattleSmokeWhenFighting = new GameObject("BattleSmoke").AddComponent<ParticleSystem>();
		fx.particleWater = new GameObject("Water").AddComponent<ParticleSystem>();
		fx.particleExplodeOnRocket = new GameObject("ExplodeOnRocket").AddComponent<ParticleSystem>();

		platform = new GameObject("Platform");
		platform.AddComponent<Platform>();

		GameObject truck = new GameObject("Sail");
		// The rigidbody is added before the collider because Collider.rigidbody looks it up with
		// GetComponent on this same object; CarData's Awake then stores "sail", the lower-cased
		// object name, as CarName.
		truck.AddComponent<Rigidbody>();
		car = truck.AddComponent<Collider>();
		truck.AddComponent<CarData>();

		trigger = new GameObject("YinDao").AddComponent<YinDaoCT>();
	}

	/// <summary>
	/// Unity's OnTriggerEnter for the collider entering the tutorial trigger.
	/// </summary>
	public void enter(Collider collider){
		// SendMessage finds OnTriggerEnter on each component of the trigger object by reflection
		// and passes the collider to the ones that have it.
		trigger.gameObject.SendMessage("OnTriggerEnter", collider);
	}
}

public static class Program {

	public static void Main(){
		Scene scene = new Scene();

		Platform.platFormInit();
		Console.WriteLine("launch wait: " + Platform.lanuchWaitTime + " s");

		PlayData.init();
		Console.WriteLine("coins: " + PlayData.myCoin + ", music: " + PlayData.SettingMusic + ", desert lock: " + PlayData.LevelLock[0] + ", desert level 1 achievement: " + PlayData.LevelAchieve[0, 0]);
		// Prints the first three entries of the car table; CarDisplayName and myCarData share the
		// same car index.
		for(int i = 0; i < 3; i++){
			PlayData.CarStoreData car = PlayData.myCarData[i];
			Console.WriteLine(PlayData.CarDisplayName[i] + ": locked " + car.CarLocked + ", money type " + car.MoneyType + ", prices " + car.CarPrice1 + "/" + car.CarPrice2 + ", max level " + car.MaxLevel);
		}

		FXManager.instance.play(FXManager.ParticleType.Explode, new Vector3(1, 2, 3));
		Console.WriteLine("explode at " + scene.fx.particleExplode.transform.position + ", playing: " + scene.fx.particleExplode.isPlaying);
		FXManager.instance.stopAll();
		Console.WriteLine("after stopAll, playing: " + scene.fx.particleExplode.isPlaying);

		// Level 7 is the one on which the tutorial trigger is expected to open its popup for the
		// player's car.
		PlayData.GuanQiaNumber = 7;
		scene.enter(scene.car);
		Console.WriteLine("tutorial popup opened: " + scene.trigger.Once);

		// SENCE_BASE is the desert theme, so this records achievement 3 for desert level 1 and
		// then unlocks to 2 in that theme.
		PlayData.saveLevelAchieve(ApplicationLevel.SENCE_BASE, 1, 3);
		PlayData.saveLevelLock(ApplicationLevel.SENCE_BASE, 2);
		PlayData.myCoin += 100;
		PlayData.saveCoin();

		Platform.overScreenShowView();
		Platform.hideFakeLoading();
		// The fake loading is hidden first because onAndroidCreate only takes a new activity after
		// that.
		scene.platform.SendMessage("onAndroidCreate", "");
		// The call log is never cleared here, so it holds every activity call from platFormInit
		// onward.
		Console.WriteLine("activity calls: " + string.Join(" ", AndroidJavaObject.calls));
	}
}
