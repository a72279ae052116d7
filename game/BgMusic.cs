/*
 * Keeps a single music object alive across scene loads: the first Awake claims the static instance
 * and survives, and later duplicates destroy themselves.
 */
using UnityEngine;

[System.Serializable]
public class BgMusic : MonoBehaviour 
{
	private static BgMusic	instance;

	public static BgMusic GetInstance()
	{
		  return instance;
	}
	// Use this for initialization
	public virtual void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}
}
