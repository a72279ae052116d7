/*
 * Keeps environment unlock states and per-environment level unlock arrays in PlayerPrefs. On the
 * first launch (the flag key reads 0) it clears every pref, sets the flag, unlocks environment 0
 * only, and writes each environment's level array with only level 0 unlocked. Later launches load
 * the saved environment array.
 */
using UnityEngine;

[System.Serializable]
public class EnvironmentManager : MonoBehaviour {
	
	int[] envUnlockedStates;
	
	public EnvironmentManager()
	{
	    envUnlockedStates = new int[GameDataManger.NO_OF_ENVIRONMENTS];
	}
	
	public virtual void Awake(){
	
	    int gameOpenedFirstTime = PlayerPrefs.GetInt(GameDataManger.KEY_GAME_OPENED_FIRST_TIME);
	        if(gameOpenedFirstTime == 0)
	        {
	            // Clears every stored pref, including the sound setting.
	            PlayerPrefs.DeleteAll();
	            PlayerPrefs.SetInt(GameDataManger.KEY_GAME_OPENED_FIRST_TIME,1);
	            envUnlockedStates[0]=1;
	            for (int i= 1;i<GameDataManger.NO_OF_ENVIRONMENTS;i++)
	            {
	                envUnlockedStates[i]=0;
	            }
	            PlayerPrefsX.SetIntArray(GameDataManger.KEY_ENV_LOCKED_STATE,envUnlockedStates);
	            resetLockedLevels();
	        }
	        else
	        {
	            envUnlockedStates = PlayerPrefsX.GetIntArray(GameDataManger.KEY_ENV_LOCKED_STATE); 
	        }
	
	}
	public virtual void resetLockedLevels(){
	
	// Keys run from "environment1" to "environmentN", 1-based, while level counts are read at x-1;
	// an environment with 5 levels gets [1,0,0,0,0].
	for ( int x = 1; x<=GameDataManger.NO_OF_ENVIRONMENTS;x++) 
	{
	    int[] tempState = new int[GameDataManger.NO_OF_ENVIRONMENT_LEVELS[x-1]];
	    for(int i = 0; i < tempState.Length; i++) 
	    {
	        
	        if(i==0) 
	        tempState[i]=1;
	        else 
	        tempState[i]=0;
	    }
	    
	        
	            PlayerPrefsX.SetIntArray("environment"+x,tempState);
	}
	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
