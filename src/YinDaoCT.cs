using UnityEngine;

public class YinDaoCT : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		}
		
	void OnTriggerEnter(Collider collider){
		// Colliders without a rigidbody cannot be the player's car, and reading the name would
		// throw.
		if(collider.rigidbody == null){
			return;
		}
		// Opens the tutorial popup once, only when the player's car enters on level 7 and that
		// level's achievement slot is still below 1.
		if(collider.rigidbody.name.ToLower().Equals(CarData.CarName)
		&&PlayData.LevelAchieve[0,6]<1
		&&PlayData.GuanQiaNumber==7
		&&(!Once))
		{
					Instantiate(UIshowCT.instance.TCUI);
					Once=true;
					}	
			}	
public bool Once;
}
