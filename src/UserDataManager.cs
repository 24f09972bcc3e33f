/*
 * Lazy singleton over PlayerPrefs that stores the player's dollar balance and the voice-off and
 * shake-off switches. Changing the voice switch immediately reapplies muting to every registered
 * audio source.
 */
using UnityEngine;

public class UserDataManager
{
    private static UserDataManager _instance;
    public static UserDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UserDataManager();
            }
            return _instance;
        }
    }

    private const string DOLLAR_KEY = "DOLLAR_KEY";
    private const string IS_CLOSE_VOICE = "IS_CLOSE_VOICE";
    private const string IS_CLOSE_SHAKE = "IS_CLOSE_SHAKE";

    public  int Dollar
    {
        get
        {
            return PlayerPrefs.GetInt(DOLLAR_KEY, 0);
        }

        set
        {
            PlayerPrefs.SetInt(DOLLAR_KEY, value);
        }
    }


    public bool IsCloseVoice
    {
        get
        {
            // Flags are stored as 1 or 0; a missing key, or any other stored number, reads as
            // false.
            return PlayerPrefs.GetInt(IS_CLOSE_VOICE, 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt(IS_CLOSE_VOICE, value ? 1 : 0);
            AudioManager.Instance.RefreshAudioSources();
        }
    }

    public bool IsCloseShake
    {
        get
        {
            return PlayerPrefs.GetInt(IS_CLOSE_SHAKE, 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt(IS_CLOSE_SHAKE, value ? 1 : 0);
        }
    }


    public void ChangeDollar(int changeNum)
    {
        // The balance never goes below 0: a balance of 30 with a change of -50 is stored as 0.
        var newNum = Dollar + changeNum;
        Dollar = newNum >= 0 ? newNum : 0;
    }

}
