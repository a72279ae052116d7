using UnityEngine;




[System.Serializable]
public class SoundManager : MonoBehaviour{

	// Use this for initialization
	public void Start () {
	
		// An unset "music" key reads as 0, so music stays off until it is saved nonzero.
		if(PlayerPrefs.GetInt("music")==0)
			audio.Pause();
		else
			audio.Play();
		
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
