using UnityEngine;
using Xunit;

/// <summary>
/// PlayData, Platform and PlayerPrefs are process-wide, so the tests run one at a time, each from
/// cleared prefs, the statics the scripts check, and a scene built as the example builds it.
/// </summary>
[CollectionDefinition("Game", DisableParallelization = true)]
public class GameCollection {
}

public abstract class GameTest {

	protected Scene scene;

	protected GameTest(){
		// PlayData's first use reads UIshowCT.instance, so the scene comes first.
		scene = new Scene();
		PlayerPrefs.DeleteAll();
		PlayData.isFirstin = false;
		PlayData.adFree = 0;
		Platform.currentActivity = null;
		Platform.hasWaitFakeLoadingOver = false;
		Platform.isFirstScreenShow = false;
		AndroidJavaObject.calls.Clear();
		AndroidJavaObject.answers.Clear();
	}

	/// <summary>
	/// A later launch: init reads back what was saved.
	/// </summary>
	protected static void relaunch(){
		PlayData.isFirstin = false;
		PlayData.init();
	}
}
