// Stand-in for the TalkingData analytics SDK, which is not part of this build: an event is only
// printed with Debug.Log, and nothing is sent anywhere.
using UnityEngine;

public class TalkingDataTools
{
    private static TalkingDataTools instance;

    public static TalkingDataTools Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TalkingDataTools();
            }
            return instance;
        }
    }

    public void TkEvent(string eventId, string label)
    {
        Debug.Log("TalkingData event " + eventId + ": " + label);
    }
}
