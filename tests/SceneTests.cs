/*
 * Checks the scene's components once they are awake. UIshowCT must become the shared instance that
 * PlayData reads its game UI from. FXManager must move and restart or stop the system for each
 * particle type, and lose its instance when destroyed. The tutorial trigger must open its popup
 * only once, only for the player's car, and only on level 7 while that level has no achievement.
 */
using UnityEngine;
using Xunit;

[Collection("Game")]
public class SceneTests : GameTest {

	[Fact]
	public void UIshowCT_wakes_as_the_instance_the_other_scripts_use(){
		Assert.Same(scene.ui, UIshowCT.instance);
		Assert.Equal("ShouYeUI", PlayData.GameUI.name);
	}

	[Fact]
	public void play_moves_the_types_system_and_restarts_it(){
		Vector3 pos = new Vector3(1, 2, 3);
		// Smoke is expected to move to the given position and be playing afterwards.
		FXManager.instance.play(FXManager.ParticleType.Smoke, pos);
		Assert.Equal(pos, scene.fx.particleSmoke.transform.position);
		Assert.True(scene.fx.particleSmoke.isPlaying);

		// Cloud and WaterSpray are expected to leave their systems stopped.
		FXManager.instance.play(FXManager.ParticleType.Cloud, pos);
		FXManager.instance.play(FXManager.ParticleType.WaterSpray, pos);
		Assert.False(scene.fx.particleCloud.isPlaying);
		Assert.False(scene.fx.particleWater.isPlaying);

		// With its system removed, playing and stopping Explode must complete without throwing.
		scene.fx.particleExplode = null;
		FXManager.instance.play(FXManager.ParticleType.Explode, pos);
		FXManager.instance.stop(FXManager.ParticleType.Explode);
	}

	[Fact]
	public void FXManager_instance_is_cleared_on_destroy(){
		Assert.Same(scene.fx, FXManager.instance);
		// Destroy sends OnDestroy to the object's components, which is expected to clear the
		// instance.
		Object.Destroy(scene.fx.gameObject);
		Assert.Null(FXManager.instance);
	}

	[Fact]
	public void stop_and_stopAll_stop_what_play_started(){
		FXManager.instance.play(FXManager.ParticleType.Explode, new Vector3());
		FXManager.instance.play(FXManager.ParticleType.ExplodeOnRocket, new Vector3());
		FXManager.instance.stop(FXManager.ParticleType.Explode);
		Assert.False(scene.fx.particleExplode.isPlaying);
		Assert.True(scene.fx.particleExplodeOnRocket.isPlaying);

		FXManager.instance.play(FXManager.ParticleType.BattleSmokeWhenFighting, new Vector3());
		// Water is started directly rather than through play, yet stopAll must stop it too.
		scene.fx.particleWater.Play();
		FXManager.instance.stopAll();
		Assert.False(scene.fx.particleExplodeOnRocket.isPlaying);
		Assert.False(scene.fx.particleBattleSmokeWhenFighting.isPlaying);
		Assert.False(scene.fx.particleWater.isPlaying);
	}

	[Fact]
	public void tutorial_popup_opens_once_for_the_players_car_on_level_7(){
		PlayData.init();
		PlayData.GuanQiaNumber = 7;
		// scene.car is the Sail collider, whose rigidbody's lower-cased name matches CarName.
		scene.enter(scene.car);
		Assert.True(scene.trigger.Once);

		// A second instantiation would throw on the missing prefab.
		scene.ui.TCUI = null;
		// With TCUI cleared, this second entry passes only if the popup is not opened again.
		scene.enter(scene.car);
	}

	[Fact]
	public void tutorial_popup_stays_closed_off_level_7_once_achieved_and_for_other_colliders(){
		PlayData.init();
		PlayData.GuanQiaNumber = 6;
		scene.enter(scene.car);
		Assert.False(scene.trigger.Once);

		PlayData.GuanQiaNumber = 7;
		// A Sail collider with no rigidbody, and a rigidbody named Rock, must both leave the popup
		// closed.
		scene.enter(new GameObject("Sail").AddComponent<Collider>());
		scene.enter(new GameObject("Rock").AddComponent<Rigidbody>().gameObject.AddComponent<Collider>());
		Assert.False(scene.trigger.Once);

		// Once desert level 7 has an achievement, the player's car no longer opens the popup.
		PlayData.saveLevelAchieve(ApplicationLevel.SENCE_BASE, 7, 1);
		scene.enter(scene.car);
		Assert.False(scene.trigger.Once);
	}
}
