/// <summary>
/// Scene ids; the themes desert, polar, battle and grass are SENCE_BASE + 0 to 3, in the order of
/// PlayData.LevelLockKey.
/// </summary>
public class ApplicationLevel {

	public const int SENCE_BASE = 2;
}
