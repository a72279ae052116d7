/*
 * Plays a collision sound for the ball, chosen by the current environment and the exact name of
 * whatever it hits. Start reads the environment number and the sound setting from PlayerPrefs and
 * finds the shared AudioSource tagged soundsource. OnCollisionEnter then uses those three values
 * for every hit. Nothing plays unless the sound setting is 1, and objects whose names are not
 * listed make no sound.
 */
using UnityEngine;

[System.Serializable]
public class Ball_SoundManager : MonoBehaviour 
{
	/// <summary>
	/// Only set in Start for stored environment numbers 1 to 3; any other value keeps whatever the
	/// field already holds.
	/// </summary>
	public  Environment currEnvi;
	
	public  AudioClip env1Box,env1Bridge,env1Dustbin,env1GolfCart,env1Hat,env1RemoteCar,env1Rock,env1Plastic,env1Concrete;
	
	public  AudioClip env2Ball,env2Duck,env2Basketball,env2Boat,env2CleaningMob,env2FlowerPot,env2Frog,env2PlasticTray,env2Plate,env2Water,env2Tube,env2TenderCoconut,env2Umbrella;
	
	public  AudioClip env3AlloyWheel,env3Car,env3CarBattery,env3GasCylinder,env3Nos,env3OilTin,env3OtherTin,env3Sofa,env3ToolBox,env3Tray,env3Tyre;
	
	private AudioSource sfxSource;
	
	/// <summary>
	/// Read once in Start, so changing the sound preference later has no effect on this instance.
	/// </summary>
	private int soundState;

	public virtual void  Start ()
	{
		if(PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)==1)
		{
			currEnvi=	Environment.Env1;
		}
		else if(PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)==2)
		{
			currEnvi=	Environment.Env2;
		}
		else if(PlayerPrefs.GetInt(GameDataManger.KEY_CURRENT_ENVIRONMENT_NUMBER)==3)
		{
			currEnvi=	Environment.Env3;
		}
		
		
	    soundState	=	PlayerPrefs.GetInt("sound");
	
		// A GameObject tagged soundsource and carrying an AudioSource must exist before Start
		// runs, because the lookup result is used without a check.
		sfxSource	=	(AudioSource)GameObject.FindGameObjectWithTag("soundsource").GetComponent(typeof(AudioSource));
	}

	public virtual void Update()
	{
   
	}

	public virtual void  OnCollisionEnter (Collision other)
	{
	if(soundState==1)
	{
	if(currEnvi==Environment.Env1)
	{
	 // Names are compared with ==, so they must match exactly. Several objects can share one clip,
	 // as the three rocks do.
	 if(other.gameObject.name=="Prefab_Dustbin")			
		{
		sfxSource.PlayOneShot(env1Dustbin);
		}
	else if(other.gameObject.name=="Prefab_GolfBallBox")			
		{
		sfxSource.PlayOneShot(env1Box);
		}
	else if(other.gameObject.name=="Prefab_GolfHole")			
		{
		sfxSource.PlayOneShot(env1Bridge);		
		}
	else if(other.gameObject.name=="Prefab_GolfKart1" || other.gameObject.name=="Prefab_GolfKart2" )			
		{
		sfxSource.PlayOneShot(env1GolfCart);
		}
	else if(other.gameObject.name=="Prefab_Hat")			
		{
		sfxSource.PlayOneShot(env1Hat);
		}

	else if(other.gameObject.name=="Prefab_RemoteCar1")			
		{
		sfxSource.PlayOneShot(env1RemoteCar);
		}
	else if(other.gameObject.name=="Prefab_Rock" || other.gameObject.name=="Prefab_Rock2" || other.gameObject.name=="Prefab_Rock3")			
		{
		sfxSource.PlayOneShot(env1Rock);
		}
	}
	else if(currEnvi==Environment.Env2)
	{
	if(other.gameObject.name=="PrefabAirTube" || other.gameObject.name=="PrefabTube")			
		{
		sfxSource.PlayOneShot(env2Tube);
		}
	else if(other.gameObject.name=="PrefabBall" || other.gameObject.name=="PrefabRedBall")			
		{
		sfxSource.PlayOneShot(env2Ball);
		}
	else if(other.gameObject.name=="PrefabBasketball")			
		{
		sfxSource.PlayOneShot(env2Basketball);
		}
	else if(other.gameObject.name=="PrefabBoat")			
		{
		sfxSource.PlayOneShot(env2Boat);
		}
	else if(other.gameObject.name=="PrefabCleaningMop")			
		{
		sfxSource.PlayOneShot(env2CleaningMob);
		}

	else if(other.gameObject.name=="PrefabFlowerPot")			
		{
		sfxSource.PlayOneShot(env2FlowerPot);
		}
	else if(other.gameObject.name=="PrefabFrog")			
		{
		sfxSource.PlayOneShot(env2Frog);
		}
	else if(other.gameObject.name=="PrefabPlate")			
		{
		sfxSource.PlayOneShot(env2Plate);
		}
	else if(other.gameObject.name=="PrefabRubberDuck")			
		{
		sfxSource.PlayOneShot(env2Duck);
		}
	else if(other.gameObject.name=="PrefabTenderCoconut")			
		{
		sfxSource.PlayOneShot(env2TenderCoconut);
		}
	else if(other.gameObject.name=="PrefabUmbrella1Open" || other.gameObject.name=="PrefabUmbrella2Open")			
		{
		sfxSource.PlayOneShot(env2Umbrella);
		}
	// This tag test is a separate if, not part of the name chain, so an object that is both named
	// in the chain and tagged water plays two clips on the same hit.
	if(other.gameObject.tag=="water")
		{
		sfxSource.PlayOneShot(env2Water);
		}
	}
		else if(currEnvi==Environment.Env3)
		{
			
	if(other.gameObject.name=="Prefab_AlloyWheel")			
		{
		sfxSource.PlayOneShot(env3AlloyWheel);
		}
	else if(other.gameObject.name=="Prefab_CarBattery")			
		{
		sfxSource.PlayOneShot(env3CarBattery);
		}
	else if(other.gameObject.name=="Prefab_GasCylinder")			
		{
		sfxSource.PlayOneShot(env3GasCylinder);
		}
	else if(other.gameObject.name=="Prefab_NOS")			
		{
		sfxSource.PlayOneShot(env3Nos);
		}
	else if(other.gameObject.name=="Prefab_OilTin" || other.gameObject.name=="Prefab_OtherTin")			
		{
		sfxSource.PlayOneShot(env3OilTin);
		}

		else if(other.gameObject.name=="Prefab_RepairingCar")			
		{
		sfxSource.PlayOneShot(env3Car);
		}
	else if(other.gameObject.name=="Prefab_Sofa")			
		{
		sfxSource.PlayOneShot(env3Sofa);
		}
	else if(other.gameObject.name=="Prefab_ToolBox")			
		{
		sfxSource.PlayOneShot(env3ToolBox);
		}
	else if(other.gameObject.name=="Prefab_Tray")			
		{
		sfxSource.PlayOneShot(env3Tray);
		}
	else if(other.gameObject.name=="Prefab_Tyre")			
		{
		sfxSource.PlayOneShot(env3Tyre);
		}
		}
	}
	}
}
