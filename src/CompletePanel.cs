/*
 * Adds vedioReward to the user's dollars when ShowVedioComplete is called.
 */
using UnityEngine;

public class CompletePanel : MonoBehaviour
{
    public int vedioReward;

    public void ShowVedioComplete()
    {
        UserDataManager.Instance.ChangeDollar(vedioReward);
    }
}
