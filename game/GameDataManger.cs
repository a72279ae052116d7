/*
 * Holds static game constants and the PlayerPrefs key names shared by the menus. The level-count
 * array is filled at static initialization, when field initializers run in textual order; each
 * ENVIRONMENTn_LEVELS value is copied into it at that time.
 */
using System;
[System.Serializable]
public class GameDataManger : UnityEngine.MonoBehaviour
{
    public static int NO_OF_ENVIRONMENTS = 3;
    public static int ENVIRONMENT1_LEVELS = 15;
    public static int ENVIRONMENT2_LEVELS = 15;
    public static int ENVIRONMENT3_LEVELS = 15;
    public static int ENVIRONMENT4_LEVELS = 15;
    /// <summary>
    /// Later runtime changes to ENVIRONMENTn_LEVELS do not update this array, because the int
    /// values are copied in when the array is created.
    /// </summary>
    public static int[] NO_OF_ENVIRONMENT_LEVELS = new int[] { GameDataManger.ENVIRONMENT1_LEVELS, GameDataManger.ENVIRONMENT2_LEVELS, GameDataManger.ENVIRONMENT3_LEVELS, GameDataManger.ENVIRONMENT4_LEVELS };
    public static string KEY_ENV_LOCKED_STATE = "environment_locked_state_key";
    public static string KEY_GAME_OPENED_FIRST_TIME = "game_opened_first_time_key";
    public static string KEY_CURRENT_ENVIRONMENT = "current_environment_key";
    public static string KEY_CURRENT_ENVIRONMENT_NUMBER = "current_environment_number_key";
    public static string KEY_CURRENT_LEVEL = "current_level_key";
    public GameDataManger() : base()
    {
    }
}
