/// <summary>
/// Values shared across the game's scripts.
/// </summary>
public class GlobalDefine {

	/// <summary>
	/// Set by the game for the phone it runs on; below 0 a first launch starts with music off.
	/// </summary>
	public static int PhoneLevel = 0;

	/// <summary>
	/// Split a car data text into records, and a record into fields.
	/// </summary>
	public const char Data_Middle_Symbol = '\n';
	public const char Data_Little_Symbol = ',';
}
