/*
 * Exposes its last woken instance as Instance and keeps the Player given to SetPlayer.
 */
using UnityEngine;

public class MainUi : MonoBehaviour
{
    public static MainUi Instance;
    private Player player;

    private void Awake()
    {
        Instance = this;
    }

    public void SetPlayer(Player player)
    {
        this.player = player;
    }
}
