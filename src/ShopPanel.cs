/*
 * Adds vedioReward to the user's dollars when ShowVedioAdComplete is called.
 */
using UnityEngine;

public class ShopPanel : MonoBehaviour
{
    public int vedioReward;

    public void ShowVedioAdComplete()
    {
        UserDataManager.Instance.ChangeDollar(vedioReward);
    }
}
