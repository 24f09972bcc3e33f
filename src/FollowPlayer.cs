/*
 * Moves the camera's x to track the player 2.5 units behind, keeping the camera's own y and z. It
 * idles until SetPlayer is called, and it registers its AudioSource for the voice setting.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    private Player player;
    private float offPosX = -2.5f;
    void Start()
    {
        AudioManager.Instance.AddSource(GetComponent<AudioSource>());
    }

    private void OnDestroy()
    {
        AudioManager.Instance.RemoveAudioSource(GetComponent<AudioSource>());
    }

    /// <summary>
    /// LateUpdate runs after every Update in the frame, so it reads the player's final position for
    /// that frame.
    /// </summary>
    void LateUpdate()
    {
        if (player != null)
        {
            var oldPos = transform.position;
            transform.position = new Vector3(player.transform.position.x + offPosX,
                oldPos.y,
                oldPos.z);
        }
    }

    public void SetPlayer(Player player)
    {
        this.player = player;
    }
}
