/*
 * Draws the splashScreen texture stretched over the whole screen and, two seconds after Start,
 * loads the scene named Scene_Home.
 */
using UnityEngine;
using System.Collections;



[System.Serializable]
public class SplashScreenLevel : MonoBehaviour{
	
	public SplashScreenLevel()
	{
		
	}

	public Texture2D splashScreen;

	// Use this for initialization
	public IEnumerator Start () {

		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Scene_Home");
	
	}

	public void OnGUI () {
	
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),splashScreen);
	
	}
}
