using UnityEngine;

/// <summary>
/// Sits on the player's car; YinDaoCT compares the entering rigidbody's lower-cased name with
/// CarName.
/// </summary>
public class CarData : MonoBehaviour {

	public static string CarName;

	void Awake () {
		CarName = name.ToLower();
	}
}
