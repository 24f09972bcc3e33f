using UnityEngine;

public class GameOverPanel : MonoBehaviour
{
    /// <summary>
    /// The video reward: the player lives again at a checkpoint and the panel closes.
    /// </summary>
    public void ShowVedioComplete()
    {
        FindObjectOfType<LevelControl>().Relive();
        UIManager.Instance.PopUi();
    }
}
