/*
 * Holds the player's progress and settings in static fields and mirrors them to PlayerPrefs. init
 * loads the saved values once. On a first run, detected by a missing music-setting key, it writes
 * default values instead. It then calls ReadDatabase, which fills each car's price and max-level
 * fields from text assets. Most save methods set a static field, write it under its key and flush
 * with PlayerPrefs.Save straight away. Cars are indexed 0–10 in the same order across CarName,
 * CarRealName, CarDisplayName and myCarData, and themes 0–3 across LevelLockKey, LevelLock and the
 * two 4×16 level grids.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayData : MonoBehaviour {

	/// <summary>
	/// This value is read while PlayData's static fields initialize, so UIshowCT.instance must
	/// already exist when PlayData is first touched. The field keeps that object and does not
	/// follow later changes to ShouYeUI.
	/// </summary>
	public static GameObject GameUI = UIshowCT.instance.ShouYeUI;

	public static int GuanQiaNumber = 1;
	public static int beforeNumber = 1;
	public static float startFriction = 0f;
	public static float MaxSound = 10f;

	public static string GameSence;
	public static int resetTime = 2;
	/// <summary>
	/// Both fields copy resetTime's value at static initialization, so later changes to resetTime
	/// do not reach showAdTime or resultAdTime.
	/// </summary>
	public static int showAdTime = resetTime;
	public static int resultAdTime = resetTime;
	public static bool LoadCardata = false;
	public static bool UpdateData = false;

	public static int CarNumber = 1;
	public static int[] MoveLevel = { 6, 8, 11, 25, 28, 35, 41, 44, 52, 57, 60 };
	public static bool isFirstin = false;
	public static bool isRate = false;
	public static bool FreeWheel = false;
	public static string[] CarName = { "Truck/peugeot", "Truck/f150","Truck/army_truck",  "Truck/luhuweishi", "Truck/hanmmer_H1", "Truck/hammerHX", "Truck/montorsrally", "Truck/2008dkr", "Truck/wumonike", "Truck/AMG", "Truck/HEXAWHEEL" };

	public static string RewardName = "";
	public static string SettingMusicKey = "music";
	public static string SettingSoundKey = "sound";
	public static string[] LevelLockKey = { "desert", "polar", "battle", "grass" };
	/// <summary>
	/// Each entry is indexed like LevelLockKey, and init reads it from the PlayerPrefs key named by
	/// the matching string.
	/// </summary>
	public static int[] LevelLock = new int[4];
	/// <summary>
	/// Rows follow LevelLockKey and columns are levels 1–16 stored at index level-1. For example,
	/// row 0, column 2 is persisted under "desert3".
	/// </summary>
	public static int[,] LevelAchieve = new int[4,16];
	/// <summary>
	/// This grid uses the same layout as LevelAchieve, but its keys carry the LEVELHASIN prefix,
	/// e.g. "levelhasindesert3".
	/// </summary>
	public static int[,] LevelHasIn = new int[4, 16];
	public static string LEVELHASIN = "levelhasin";
	public static int LevelKey = 12;
	public static string[] CarRealName = { "imaglev", "sail", "truckclassic", "wildwind", "courierpro", "brave", "discover", "lance", "offrog", "monster", "skywalker" };
	public static string[] CarDisplayName = { "imaglev", "sail", "truck classic", "wild wind", "courier pro", "brave", "discover", "lance", "offrog", "monster", "sky walker" };
	public static string CarLock = "carlock";
	public static string LimitTime = "limittime";
	public static string YinQing = "yinqing";
	public static string ChiLun = "chilun";
	public static string BianSu = "biansu";
	public static string LunTai = "luntai";
	public static string Speed = "speed";
	public static string Acceleration = "acceleration";
	public static string Stability = "stability";
	public static string Maneuver = "maneuver";

	/// <summary>
	/// CarLocked is set to 1 for the starting car and by saveCarLocked and saveCaiDanCar. The four
	/// upgrade levels are persisted per car. MoneyType, the prices and MaxLevel come only from
	/// ReadDatabase and are never saved.
	/// </summary>
	public struct CarStoreData
	{
		public int CarLocked;
		public int YinQingLevel;
		public int ChiLunLevel;
		public int BianSuLevel;
		public int LunTaiLevel;
		public int MoneyType;
		public int CarPrice1;
		public int CarPrice2;
		public int MaxLevel;
	}

	/// <summary>
	/// Elements are structs, so assignments must go through myCarData[i].Field; editing a copied
	/// local leaves the array unchanged.
	/// </summary>
	public static PlayData.CarStoreData[] myCarData = new PlayData.CarStoreData[11];
	public static int FirstCash = 0;
	public static string FIRSTCASH = "firstcash";
	public static int adFree = 0;
	public static string Adfree = "adfree";
	public static int loadingCount = 0;
	public static string LOADING_COUNT = "loadingcount";
	public static float myCoin = 0;
	public static float myMoney = 0;
	public static string COIN = "coin";
	public static string MONEY = "money";
	public static string SALETIME = "saletime";

	public static string GRADUATION = "Graduation";
	public static string CHALLENGER = "Challenger";
	public static string WINTERFALL = "Winterfall";
	public static string PEACE = "Peace";
	public static string APPRECIATION = "Appreciation";
	public static string LUCKY_DOG = "Lucky Dog";
	public static string LUCKY_GOD = "Lucky God";

	public static float SettingMusic = 0;
	public static float SettingSound = 0;

	public static int isFirstPlay = 0;
	public static int isFirstBuy = 0;
	public static int graduation = 0;
	public static int challenger = 0;
	public static int winterfall = 0;
	public static int peace = 0;
	public static int appreciation = 0;
	public static int luckyDog = 0;
	public static int luckyGod = 0;
	public static string FirstPlay = "firstplay";
	public static string FirstBuy = "firstbuy";

	public static string MAPCOUNT = "mapcount";
	public static int mapCount = 0;
	public static int[] levelMap = new int[64];
	public static string NOTIFICATION = "notification";
	public static string CARNUMBER = "carnumber";
	public static int notification = 0;
	public static int rate = 0;
	public static string RATE = "rate";
	public static int moreGame = 0;
	public static string MORE_GAME = "moregame";
	public static int dailyBonus = 0;
	public static string DAILY_BONUS = "dailybonus";

	/// <summary>
	/// This holds milliseconds (Ticks / 10000). It is stored as a string under SALETIME because
	/// PlayerPrefs has no long type.
	/// </summary>
	public static long startSaleTime = 0;
	public static int CountSaleTime = 48;
	public static int saleType = -1;

	/// <summary>
	/// Loads the saved state and must run before the other fields are relied on. The save methods
	/// only write, so nothing is reloaded after this call.
	/// </summary>
	public static void init(){

		// isFirstin makes repeat calls return at once, so the values are read only once per
		// process.
		if (isFirstin)
			return;
		isFirstin = true;

		dailyBonus = PlayerPrefs.GetInt (DAILY_BONUS, 0);

		rate = PlayerPrefs.GetInt (RATE, 0);
		moreGame = PlayerPrefs.GetInt (MORE_GAME, 0);

		CarNumber = PlayerPrefs.GetInt(CARNUMBER, 1);
		beforeNumber = CarNumber;
		notification = PlayerPrefs.GetInt (NOTIFICATION, 0);

		isFirstPlay = PlayerPrefs.GetInt (FirstPlay, 0);
		isFirstBuy = PlayerPrefs.GetInt (FirstBuy, 0);
		adFree = PlayerPrefs.GetInt (Adfree, 0);
		FirstCash = PlayerPrefs.GetInt(FIRSTCASH, 0);
		loadingCount = PlayerPrefs.GetInt (LOADING_COUNT, 0);
		myCoin = PlayerPrefs.GetFloat(COIN, 0);
		myMoney = PlayerPrefs.GetFloat(MONEY, 0);
		graduation = PlayerPrefs.GetInt (GRADUATION, 0);
		challenger = PlayerPrefs.GetInt (CHALLENGER, 0);
		winterfall = PlayerPrefs.GetInt (WINTERFALL, 0);
		peace = PlayerPrefs.GetInt (PEACE, 0);
		appreciation = PlayerPrefs.GetInt (APPRECIATION, 0);
		luckyDog = PlayerPrefs.GetInt (LUCKY_DOG, 0);
		luckyGod = PlayerPrefs.GetInt (LUCKY_GOD, 0);

		mapCount = PlayerPrefs.GetInt (MAPCOUNT, 0);

		if (PlayerPrefs.HasKey (SALETIME)) {
			// long.Parse throws if the stored string is not a whole number.
			startSaleTime = long.Parse (PlayerPrefs.GetString(SALETIME));
		} else {
			startSaleTime = System.DateTime.Now.Ticks / 10000;
			PlayerPrefs.SetString (SALETIME, startSaleTime.ToString());
		}
			

		for (int i = 0; i < 64; i++) {
			// The key is mapCount's digits followed by the index, e.g. mapCount 2 and i 5 give
			// "25". A different mapCount therefore reads a different set of keys.
			levelMap [i] = PlayerPrefs.GetInt (mapCount + i.ToString (), 0);
		}

		// The music key doubles as the first-run marker: when it exists, everything is loaded;
		// otherwise defaults are written.
		if(PlayerPrefs.HasKey(SettingMusicKey))
		{
			SettingMusic = PlayerPrefs.GetFloat(SettingMusicKey);
			SettingSound = PlayerPrefs.GetFloat(SettingSoundKey);

			for(int i = 0; i < 4; i++)
			{
				// GetInt without a default returns 0 when the key is absent, which leaves that
				// theme at 0.
				LevelLock[i] = PlayerPrefs.GetInt(LevelLockKey[i]);
				for(int j = 0; j < 16; j++)
				{
					// The level number here is j+1, matching the level argument used by
					// saveLevelAchieve and saveLevelHasIn.
					LevelAchieve[i,j] = PlayerPrefs.GetInt(LevelLockKey[i] + (j+1).ToString() , 0);
					LevelHasIn[i,j] = PlayerPrefs.GetInt(LEVELHASIN + LevelLockKey[i] + (j+1).ToString() , 0);
				}
			}

			for(int i = 0; i < 11; i++)
			{
				myCarData[i].CarLocked = PlayerPrefs.GetInt(CarRealName[i] + CarLock, 0);
				myCarData[i].YinQingLevel = PlayerPrefs.GetInt(CarRealName[i] + YinQing, 0);
				myCarData[i].ChiLunLevel = PlayerPrefs.GetInt(CarRealName[i] + ChiLun, 0);
				myCarData[i].BianSuLevel = PlayerPrefs.GetInt(CarRealName[i] + BianSu, 0);
				myCarData[i].LunTaiLevel = PlayerPrefs.GetInt(CarRealName[i] + LunTai, 0);
			}
		}
		else
		{
			// A negative PhoneLevel starts music at 0, while sound always starts at MaxSound.
			if(GlobalDefine.PhoneLevel < 0)
				SettingMusic = 0;
			else
				SettingMusic = MaxSound;
			SettingSound = MaxSound;
			PlayerPrefs.SetFloat(SettingMusicKey, SettingMusic);
			PlayerPrefs.SetFloat(SettingSoundKey, SettingSound);
			PlayerPrefs.SetInt(LevelLockKey[0], 1);// 设置沙漠第一节开启
			// Car index 1 ("sail") is the only car persisted as unlocked on first run. The other
			// cars simply read back 0 later.
			PlayerPrefs.SetInt(CarRealName[1] + CarLock, 1);
			PlayerPrefs.Save();

			for(int i = 0; i < 4; i++)
			{
				if(i == 0)
					LevelLock[i] = 1;
				else
					LevelLock[i] = 0;
				for(int j = 0; j < 16; j++)
				{
					LevelAchieve[i,j] = 0;
					LevelHasIn[i,j] = 0;
				}
			}
			for(int i = 0; i < 11; i++)
			{
				if(i == 1)
					myCarData[i].CarLocked = 1;
				else
					myCarData[i].CarLocked = 0;
				myCarData[i].YinQingLevel = 0;
				myCarData[i].ChiLunLevel = 0;
				myCarData[i].BianSuLevel = 0;
				myCarData[i].LunTaiLevel = 0;
			}
		}

		// The car table is loaded only while LoadCardata is false, and ReadDatabase sets it, so
		// the assets are parsed at most once.
		if(!LoadCardata)
			ReadDatabase();
			
	}

	public static void saveDailyBonus()
	{
		PlayerPrefs.SetInt (DAILY_BONUS, dailyBonus);
		PlayerPrefs.Save ();
	}

	public static void saveMoreGame()
	{
		moreGame = 1;

		PlayerPrefs.SetInt (MORE_GAME, 1);
		PlayerPrefs.Save ();
	}

	public static void saveRate()
	{
		rate = 1;

		PlayerPrefs.SetInt (RATE, 1);
		PlayerPrefs.Save ();
	}

	public static void saveCarNumber()
	{
		PlayerPrefs.SetInt (CARNUMBER, CarNumber);
		PlayerPrefs.Save ();
	}

	public static void saveNotification()
	{
		PlayerPrefs.SetInt (NOTIFICATION, notification);
		PlayerPrefs.Save ();
	}

	public static void saveFirstPlay()
	{
		isFirstPlay = 1;
		PlayerPrefs.SetInt (FirstPlay, 1);
		PlayerPrefs.Save ();
	}

	public static void saveFirstBuy()
	{
		isFirstBuy = 1;
		PlayerPrefs.SetInt (FirstBuy, 1);
		PlayerPrefs.Save ();
	}

	public static void saveFirstCash()
	{
		FirstCash = 1;
		PlayerPrefs.SetInt (FIRSTCASH, 1);
		PlayerPrefs.Save ();
	}

	public static void saveLevelMap(int level){
		// level is 1-based and must be 1–64; level 1 sets index 0 and key mapCount + "0".
		levelMap[level - 1] = 1;
		PlayerPrefs.SetInt(mapCount + (level - 1).ToString(), 1);
		PlayerPrefs.Save();
	}

	public static void saveMapcount()
	{
		// Because levelMap keys are prefixed with mapCount, changing it redirects later
		// saveLevelMap writes and the next init's reads to another key set.
		mapCount++;
		PlayerPrefs.SetInt (MAPCOUNT, mapCount);
		PlayerPrefs.Save ();
	}

	public static void saveMapSub()
	{
		mapCount--;
		PlayerPrefs.SetInt (MAPCOUNT, mapCount);
		PlayerPrefs.Save ();
	}

	public static void saveLuckyGod()
	{
		luckyGod = 1;
		PlayerPrefs.SetInt (LUCKY_GOD, luckyGod);
		PlayerPrefs.Save ();
	}

	public static void saveLuckyDog()
	{
		luckyDog = 1;
		PlayerPrefs.SetInt (LUCKY_DOG, luckyDog);
		PlayerPrefs.Save ();
	}

	public static void saveAppreciation()
	{
		appreciation = 1;
		PlayerPrefs.SetInt (APPRECIATION, appreciation);
		PlayerPrefs.Save ();
	}

	public static void savePeace()
	{
		peace = 1;
		PlayerPrefs.SetInt (PEACE, peace);
		PlayerPrefs.Save ();
	}

	public static void saveWinterfall()
	{
		winterfall = 1;
		PlayerPrefs.SetInt (WINTERFALL, winterfall);
		PlayerPrefs.Save ();
	}

	public static void saveChallenger()
	{
		challenger = 1;
		PlayerPrefs.SetInt (CHALLENGER, challenger);
		PlayerPrefs.Save ();
	}

	public static void saveGraduation()
	{
		graduation = 1;
		PlayerPrefs.SetInt (GRADUATION, graduation);
		PlayerPrefs.Save ();
	}

	public static void saveCoin()
	{
		PlayerPrefs.SetFloat (COIN, myCoin);
		PlayerPrefs.Save ();
	}

	public static void saveMoney()
	{
		PlayerPrefs.SetFloat (MONEY, myMoney);
		PlayerPrefs.Save ();
	}
    
	public static void saveMusic()
	{
		PlayerPrefs.SetFloat (SettingMusicKey, SettingMusic);
		PlayerPrefs.Save ();
    }

	public static void saveSound()
	{
		PlayerPrefs.SetFloat (SettingSoundKey, SettingSound);
		PlayerPrefs.Save ();
	}

	public static void saveLevelLock(int theme, int level)
	{
		// theme is offset by ApplicationLevel.SENCE_BASE and must land in 0–3; theme SENCE_BASE+1
		// writes LevelLock[1] under "polar". The stored value is the level number passed in.
		LevelLock[theme - ApplicationLevel.SENCE_BASE] = level;
		PlayerPrefs.SetInt(LevelLockKey[theme - ApplicationLevel.SENCE_BASE], level);
		PlayerPrefs.Save ();
    }

	public static void saveLevelHasIn(int theme, int level)
	{
		LevelHasIn[theme - ApplicationLevel.SENCE_BASE, level-1] = 1;
		// Appending the int level gives the same key init builds with (j+1).ToString(), e.g. level
		// 3 gives "levelhasindesert3".
		PlayerPrefs.SetInt(LEVELHASIN + LevelLockKey[theme - ApplicationLevel.SENCE_BASE] + level, 1);
		PlayerPrefs.Save ();
    }

    public static void saveLevelAchieve(int theme, int level, int achieve)
    {
		LevelAchieve[theme - ApplicationLevel.SENCE_BASE, level-1] = achieve;
		// Level 3 of theme index 0 is written under "desert3" and at column 2.
		PlayerPrefs.SetInt(LevelLockKey[theme - ApplicationLevel.SENCE_BASE] + level, achieve);
		PlayerPrefs.Save ();
	}

	public static void saveCarLocked()
	{
		// This acts on the currently selected CarNumber; saveCaiDanCar does the same for an
		// explicit index.
		myCarData [CarNumber].CarLocked = 1;
		PlayerPrefs.SetInt (CarRealName [CarNumber] + CarLock, 1);
		PlayerPrefs.Save ();
	}

	public static void saveCaiDanCar(int i)
	{
		myCarData [i].CarLocked = 1;
		PlayerPrefs.SetInt (CarRealName [i] + CarLock, 1);
		PlayerPrefs.Save ();
	}

	public static void saveYinQingLevel()
	{
		// Only persists the value. The caller must already have changed
		// myCarData[CarNumber].YinQingLevel, and the three methods below follow the same pattern.
		PlayerPrefs.SetInt(CarRealName[CarNumber] + YinQing, myCarData[CarNumber].YinQingLevel);
		PlayerPrefs.Save ();
	}

	public static void saveChiLunLevel()
	{
		PlayerPrefs.SetInt(CarRealName[CarNumber] + ChiLun, myCarData[CarNumber].ChiLunLevel);
		PlayerPrefs.Save ();
	}

	public static void saveBianSuLevel()
	{
		PlayerPrefs.SetInt(CarRealName[CarNumber] + BianSu, myCarData[CarNumber].BianSuLevel);
		PlayerPrefs.Save ();
	}

	public static void saveLunTaiLevel()
	{
		PlayerPrefs.SetInt(CarRealName[CarNumber] + LunTai, myCarData[CarNumber].LunTaiLevel);
		PlayerPrefs.Save ();
	}

	public static void saveSpeedNum()
	{
		// These four methods set no keys and only flush pending PlayerPrefs writes.
		PlayerPrefs.Save ();
	}

	public static void saveAccNum()
	{
		PlayerPrefs.Save ();
	}

	public static void saveStabNum()
	{
        PlayerPrefs.Save ();
	}

	public static void saveManeuNum()
	{
		PlayerPrefs.Save ();
	}

	public static void saveAdFree(){
		adFree = 1;
		PlayerPrefs.SetInt(Adfree, adFree);
		PlayerPrefs.Save();
	}

	public static void setLoadingCount()
	{
		loadingCount ++;
		// The counter saturates at 10: from 9 it becomes 10, and from 10 it rises to 11 and is
		// clamped back to 10.
		if (loadingCount >= 10) {
			loadingCount = 10;
		}
		PlayerPrefs.SetInt (LOADING_COUNT, loadingCount);
		PlayerPrefs.Save ();
	}

	public static void ReadDatabase()
	{
		for(int i = 0; i < 11; i++)
		{
			// Each car's asset is "CarData/" + real name + "update", e.g. "CarData/imaglevupdate".
			// If the asset is missing or not a TextAsset, t is null and the next line throws.
			TextAsset t = Resources.Load("CarData/" + CarRealName[i] + "update") as TextAsset;
			string[] allString = t.text.Split(GlobalDefine.Data_Middle_Symbol);
            // Only the first middle-symbol segment is used. Its fields 1–4 are parsed as ints,
            // field 0 is skipped, and int.Parse throws on non-numeric text.
            string[] data = allString[0].Split(GlobalDefine.Data_Little_Symbol);
			myCarData[i].MoneyType = int.Parse(data[1]);
			myCarData[i].CarPrice1 = int.Parse(data[2]);
			myCarData[i].CarPrice2 = int.Parse(data[3]);
			myCarData[i].MaxLevel = int.Parse(data[4]);
		}

		// The flag is set only after all 11 cars parse, so a throw leaves it false and init will
		// retry on a later run.
		LoadCardata = true;
	}
}
