/*
 * When a ball, obstacle, ground or player hits the target, it plays a glass clip if the sound
 * preference is 1 and starts its animation. On the first such hit only, it also lowers the shared
 * target count. Every hit adds 20000 to hitScore and strips the rigidbody and collider from the
 * target and its parent. The target object is destroyed 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TargetCollisionManager : MonoBehaviour{

	private int soundState;
	public AudioClip[] glassbreak;
	private AudioClip sound2Play;
	private AudioSource sfxSource;
	
	/// <summary>
	/// Makes sure the target is counted only once, even if more collisions arrive before its
	/// physics components are gone.
	/// </summary>
	private bool activateOnce;
	
	// Use this for initialization
	public void Start () {
		
		activateOnce = true;
		soundState = PlayerPrefs.GetInt("sound");
		
	// The clip is chosen once per target, and the integer Random.Range excludes its upper bound,
	// so any index from 0 to Length-1 can come up.
	sound2Play = glassbreak[Random.Range(0,glassbreak.Length)];
		
	// Each target adds its own new AudioSource to the object tagged soundsource.
	sfxSource = GameObject.FindGameObjectWithTag("soundsource").AddComponent(typeof(AudioSource)) as AudioSource;
	
	}
	
	
	public IEnumerator OnCollisionEnter(Collision theCollidedObject)
	{
		if(theCollidedObject.gameObject.tag == "ball" || theCollidedObject.gameObject.tag == "obstacle" || theCollidedObject.gameObject.tag == "ground" || theCollidedObject.gameObject.tag == "player")
		{
			if(soundState == 1)
				sfxSource.PlayOneShot(sound2Play);
		
			gameObject.SendMessage("CommenceAnimation", true,SendMessageOptions.DontRequireReceiver);
			
			
			if(activateOnce)
			{
				TargetCountManager.targetCount--;
				GameObject.FindGameObjectWithTag("PlayerTag").SendMessage("ActivateSucessAnimation", true, SendMessageOptions.DontRequireReceiver);
				activateOnce = false;
			}
			GameObject.FindGameObjectWithTag("targetindicator").SendMessage("EnableIndicator",false,SendMessageOptions.DontRequireReceiver);
			
			GameLogicController.hitScore +=20000;
			
			//target removal
			Destroy(gameObject.rigidbody);
			Destroy(gameObject.collider);
			
			Destroy(gameObject.transform.parent.gameObject.rigidbody);
			Destroy(gameObject.transform.parent.gameObject.collider);
			
			yield return new WaitForSeconds(1.5f);
			
			Destroy(gameObject);
			
		}
	}
}
