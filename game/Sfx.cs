/*
 * The first Sfx to wake becomes the shared instance and survives scene loads, and later duplicates
 * destroy their own GameObject.
 */
using UnityEngine;

[System.Serializable]
public class Sfx : MonoBehaviour{
	
	static Sfx instance = null;
	
	public Sfx()
	{
		
	}
	
	public static Sfx GetInstance()
	{
		return instance;
	}
	
	public void Awake () {
	
	    if(instance!=null && instance!=this)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
}
