/*
 * Plays and stops a fixed set of particle effects, one inspector-assigned ParticleSystem per
 * ParticleType, through one scene instance reached by the static instance field. Awake publishes
 * that instance and OnDestroy clears it, so callers outside that window find it null. play moves a
 * type's system to a position and starts it, stop maps a type to its system and halts it, and
 * stopAll runs stop over every type.
 */
using UnityEngine;

public class FXManager : MonoBehaviour {

	public const int TypeCount = 6;
	/// <summary>
	/// Values 0 through 5 are the real effects; NULL_START and NULL_END sit just outside that
	/// range. TypeCount equals NULL_END, which lets stopAll cast each index from 0 to 5 back to a
	/// type.
	/// </summary>
	public enum ParticleType
	{
		NULL_START	= -1,
		Explode		= 0,
		Smoke		= 1,
		Cloud		= 2,
		BattleSmokeWhenFighting	= 3,
		ExplodeOnRocket	= 4,
		WaterSpray = 5,
		NULL_END		= 6
	}



	public static FXManager			instance;

	public ParticleSystem			particleExplode;
	public ParticleSystem			particleSmoke;
	public ParticleSystem			particleCloud;
	public ParticleSystem			particleBattleSmokeWhenFighting;
	public ParticleSystem			particleWater;
	public ParticleSystem			particleExplodeOnRocket;

	public Animation				waterBottom;
	public Animation				waterShu;

	public float[] probability = new float[2];

	public float					cloudDistanceInterval	= 2;
	private float					cloudDistanceCount		= 0;
	public float					cloudHeightToPlane	= 2;
	public float					cloudDistanceToPlane	= 4;
	public float					startShowCloudHeight    = 11;
	public Vector3					left			= new Vector3(0,0,-1);
	public Vector3					right			= new Vector3(0,0,1);
	public float[]					cloudHeight	=  { 1.2f, 0.6f, 2, 2.6f };
	public float					cloudThickness	= 1;

	void Awake(){
		instance = this;
	}

	void OnDestroy(){
		instance = null;
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each type owns a single system, so this moves that one system to pos before playing it. An
	/// unassigned slot makes the call return early, and a type with no case here falls through the
	/// switch without doing anything.
	/// </summary>
	public void play( FXManager.ParticleType type , Vector3 pos){

		switch (type) {
		
		case ParticleType.Explode:
			if( particleExplode == null )
			{
				return;
			}
			particleExplode.transform.position = pos;
			particleExplode.Play();
			break;
		case ParticleType.Smoke:
			if( particleSmoke == null)
			{
				return;
			}
			particleSmoke.transform.position = pos;
			particleSmoke.Play();
			break;
		case ParticleType.Cloud:
			if( particleCloud == null)
			{
				return;
			}
			break;
		case ParticleType.BattleSmokeWhenFighting:
			if( particleBattleSmokeWhenFighting == null )
			{
				return;
			}
			particleBattleSmokeWhenFighting.transform.position = pos;
			particleBattleSmokeWhenFighting.Play();
			break;
		case ParticleType.ExplodeOnRocket:
			if( particleExplodeOnRocket == null )
			{
				return;
			}
			particleExplodeOnRocket.transform.position = pos;
			particleExplodeOnRocket.Play();
			break;
		}

	}

	/// <summary>
	/// Unlike play, this also covers WaterSpray by mapping it to particleWater; a value matching no
	/// case leaves particle null and so nothing is stopped.
	/// </summary>
	public void stop( FXManager.ParticleType type ){

		ParticleSystem particle = null;
		switch (type) {

		case ParticleType.Explode:
			particle = particleExplode;
			break;
		case ParticleType.Smoke:
			particle = particleSmoke;
			break;
		case ParticleType.Cloud:
			particle = particleCloud;
			break;
		case ParticleType.BattleSmokeWhenFighting:
			particle = particleBattleSmokeWhenFighting;
			break;
		case ParticleType.ExplodeOnRocket:
			particle = particleExplodeOnRocket;
			break;
		case ParticleType.WaterSpray:
			particle = particleWater;
			break;
		}
		// A slot left unassigned in the inspector is skipped, as in play.
		if( particle != null )
		{
			particle.Stop();
		}
	}

	public void stopAll( ){

		for( int i = 0 ; i < TypeCount ; ++i  ){
			stop((ParticleType)i);
		}
	}
}
