/*
 * Checks how PlayData.init chooses between first-launch defaults and the saved PlayerPrefs, which
 * keys each save method writes, and that relaunch reads those keys back into the static fields.
 * Keys name the theme (desert, polar, battle, grass) and a one-based level, while the arrays are
 * indexed zero-based by theme and then by level, so "polar5" lands in LevelAchieve[1, 4]. init
 * reads the prefs only once; relaunch clears isFirstin so that it reads them again.
 */
using UnityEngine;
using Xunit;

[Collection("Game")]
public class PlayDataTests : GameTest {

	[Fact]
	public void first_launch_writes_the_defaults(){
		// Empty prefs give the first-launch path: music and sound 10, only desert unlocked, car 1
		// marked 1, and the defaults written back under "desert" and "sailcarlock".
		PlayData.init();
		Assert.Equal(10f, PlayData.SettingMusic);
		Assert.Equal(10f, PlayData.SettingSound);
		Assert.Equal(new[] { 1, 0, 0, 0 }, PlayData.LevelLock);
		Assert.Equal(1, PlayData.myCarData[1].CarLocked);
		Assert.Equal(0, PlayData.myCarData[0].CarLocked);
		Assert.Equal(1, PlayerPrefs.GetInt("desert"));
		Assert.Equal(1, PlayerPrefs.GetInt("sailcarlock"));

		PlayerPrefs.DeleteAll();
		// PhoneLevel is static and shared with later tests, so finally puts it back to 0 even if
		// the relaunch throws.
		GlobalDefine.PhoneLevel = -1;
		try {
			relaunch();
		} finally {
			GlobalDefine.PhoneLevel = 0;
		}
		Assert.Equal(0f, PlayData.SettingMusic);
		Assert.Equal(0f, PlayerPrefs.GetFloat("music"));
	}

	[Fact]
	public void later_launch_reads_the_saved_progress_once(){
		PlayerPrefs.SetFloat("music", 3);
		PlayerPrefs.SetFloat("sound", 4);
		PlayerPrefs.SetInt("polar", 2);
		// Theme polar, level 5, becomes LevelAchieve[1, 4], and "levelhasinpolar5" becomes
		// LevelHasIn[1, 4].
		PlayerPrefs.SetInt("polar5", 3);
		PlayerPrefs.SetInt("levelhasinpolar5", 1);
		// These keys land on car index 5; car 1 stays 0 because no "sailcarlock" was saved.
		PlayerPrefs.SetInt("bravecarlock", 1);
		PlayerPrefs.SetInt("braveluntai", 2);
		PlayerPrefs.SetFloat("coin", 50);
		PlayerPrefs.SetInt("carnumber", 5);
		PlayerPrefs.SetInt("firstplay", 1);
		PlayerPrefs.SetInt("mapcount", 1);
		// With the map count at 1, key "13" is expected to be read into levelMap[3].
		PlayerPrefs.SetInt("13", 1);
		// The sale time is saved as text and is expected to come back as the number 123.
		PlayerPrefs.SetString("saletime", "123");
		PlayData.init();
		Assert.Equal(3f, PlayData.SettingMusic);
		Assert.Equal(4f, PlayData.SettingSound);
		Assert.Equal(2, PlayData.LevelLock[1]);
		Assert.Equal(3, PlayData.LevelAchieve[1, 4]);
		Assert.Equal(1, PlayData.LevelHasIn[1, 4]);
		Assert.Equal(1, PlayData.myCarData[5].CarLocked);
		Assert.Equal(2, PlayData.myCarData[5].LunTaiLevel);
		Assert.Equal(0, PlayData.myCarData[1].CarLocked);
		Assert.Equal(50f, PlayData.myCoin);
		Assert.Equal(5, PlayData.CarNumber);
		Assert.Equal(1, PlayData.isFirstPlay);
		Assert.Equal(1, PlayData.levelMap[3]);
		Assert.Equal(123, PlayData.startSaleTime);

		// Without relaunch, a second init ignores the changed coin value and keeps the 50 it read
		// before.
		PlayerPrefs.SetFloat("coin", 70);
		PlayData.init();
		Assert.Equal(50f, PlayData.myCoin);
	}

	[Fact]
	public void ReadDatabase_fills_the_price_table_from_the_car_data(){
		// ReadDatabase alone fills the price table from the car data text; entries 0 and 10 are
		// compared field by field as MoneyType, CarPrice1, CarPrice2 and MaxLevel.
		PlayData.ReadDatabase();
		PlayData.CarStoreData first = PlayData.myCarData[0], last = PlayData.myCarData[10];
		Assert.Equal(new[] { 0, 8000, 80, 5 }, new[] { first.MoneyType, first.CarPrice1, first.CarPrice2, first.MaxLevel });
		Assert.Equal(new[] { 1, 100000, 200, 9 }, new[] { last.MoneyType, last.CarPrice1, last.CarPrice2, last.MaxLevel });
	}

	[Fact]
	public void level_progress_is_saved_under_one_based_keys_by_theme(){
		PlayData.init();
		// SENCE_BASE + 1 is polar, so the lock is LevelLock[1]; grass level 16 is written as
		// "levelhasingrass16" and read back as LevelHasIn[3, 15]; battle level 1 is "battle1",
		// read back as LevelAchieve[2, 0].
		PlayData.saveLevelLock(ApplicationLevel.SENCE_BASE + 1, 3);
		PlayData.saveLevelHasIn(ApplicationLevel.SENCE_BASE + 3, 16);
		PlayData.saveLevelAchieve(ApplicationLevel.SENCE_BASE + 2, 1, 2);
		Assert.Equal(1, PlayerPrefs.GetInt("levelhasingrass16"));
		Assert.Equal(2, PlayerPrefs.GetInt("battle1"));

		relaunch();
		Assert.Equal(3, PlayData.LevelLock[1]);
		Assert.Equal(1, PlayData.LevelHasIn[3, 15]);
		Assert.Equal(2, PlayData.LevelAchieve[2, 0]);
	}

	[Fact]
	public void chosen_car_purchases_and_upgrades_are_saved(){
		PlayData.init();
		// saveCarLocked and the four upgrade saves act on the chosen car, so car 3 ends with
		// locked 1 and its levels while car 4 stays 0; saveCaiDanCar marks car 7 directly.
		PlayData.CarNumber = 3;
		PlayData.saveCarNumber();
		PlayData.saveCarLocked();
		PlayData.saveCaiDanCar(7);
		PlayData.myCarData[3].YinQingLevel = 1;
		PlayData.myCarData[3].ChiLunLevel = 2;
		PlayData.myCarData[3].BianSuLevel = 3;
		PlayData.myCarData[3].LunTaiLevel = 4;
		PlayData.saveYinQingLevel();
		PlayData.saveChiLunLevel();
		PlayData.saveBianSuLevel();
		PlayData.saveLunTaiLevel();
		PlayData.saveSpeedNum();
		PlayData.saveAccNum();
		PlayData.saveStabNum();
		PlayData.saveManeuNum();

		relaunch();
		Assert.Equal(3, PlayData.CarNumber);
		PlayData.CarStoreData car = PlayData.myCarData[3];
		Assert.Equal(new[] { 1, 1, 2, 3, 4 }, new[] { car.CarLocked, car.YinQingLevel, car.ChiLunLevel, car.BianSuLevel, car.LunTaiLevel });
		Assert.Equal(1, PlayData.myCarData[7].CarLocked);
		Assert.Equal(0, PlayData.myCarData[4].CarLocked);
	}

	[Fact]
	public void wallet_and_purchases_are_saved(){
		PlayData.init();
		// saveFirstCash and saveAdFree set no field first, yet both read back as 1, so these saves
		// write 1.
		PlayData.myCoin = 12.5f;
		PlayData.myMoney = 3;
		PlayData.saveCoin();
		PlayData.saveMoney();
		PlayData.saveFirstCash();
		PlayData.saveAdFree();
		relaunch();
		Assert.Equal(new float[] { 12.5f, 3 }, new[] { PlayData.myCoin, PlayData.myMoney });
		Assert.Equal(new[] { 1, 1 }, new[] { PlayData.FirstCash, PlayData.adFree });
	}

	[Fact]
	public void settings_are_saved(){
		PlayData.init();
		PlayData.SettingMusic = 2;
		PlayData.SettingSound = 6;
		PlayData.notification = 1;
		PlayData.saveMusic();
		PlayData.saveSound();
		PlayData.saveNotification();
		relaunch();
		Assert.Equal(new float[] { 2, 6 }, new[] { PlayData.SettingMusic, PlayData.SettingSound });
		Assert.Equal(1, PlayData.notification);
	}

	[Fact]
	public void achievements_and_one_time_flags_are_saved(){
		PlayData.init();
		// dailyBonus is saved as its value 4; each of the other saves here reads back as 1.
		PlayData.dailyBonus = 4;
		PlayData.saveGraduation();
		PlayData.saveChallenger();
		PlayData.saveWinterfall();
		PlayData.savePeace();
		PlayData.saveAppreciation();
		PlayData.saveLuckyDog();
		PlayData.saveLuckyGod();
		PlayData.saveFirstPlay();
		PlayData.saveFirstBuy();
		PlayData.saveRate();
		PlayData.saveMoreGame();
		PlayData.saveDailyBonus();
		relaunch();
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1 }, new[] { PlayData.graduation, PlayData.challenger, PlayData.winterfall, PlayData.peace, PlayData.appreciation, PlayData.luckyDog, PlayData.luckyGod });
		Assert.Equal(new[] { 1, 1, 1, 1, 4 }, new[] { PlayData.isFirstPlay, PlayData.isFirstBuy, PlayData.rate, PlayData.moreGame, PlayData.dailyBonus });
	}

	[Fact]
	public void level_map_flags_are_read_back_under_the_map_count(){
		PlayData.init();
		// Two increments and one decrement leave the map count at 1, and the level map is read
		// back under that count: level 5 sets index 4 and leaves index 5 at 0.
		PlayData.saveMapcount();
		PlayData.saveMapcount();
		PlayData.saveMapSub();
		Assert.Equal(1, PlayerPrefs.GetInt("mapcount"));
		PlayData.saveLevelMap(5);

		relaunch();
		Assert.Equal(1, PlayData.mapCount);
		Assert.Equal(1, PlayData.levelMap[4]);
		Assert.Equal(0, PlayData.levelMap[5]);
	}

	[Fact]
	public void loading_count_stops_at_10(){
		PlayData.init();
		// Twelve calls stop at 10, both in the field and in the saved "loadingcount".
		for(int i = 0; i < 12; i++){
			PlayData.setLoadingCount();
		}
		Assert.Equal(10, PlayData.loadingCount);
		Assert.Equal(10, PlayerPrefs.GetInt("loadingcount"));
	}
}
