/// <summary>
/// Opens the panel that ends a level.
/// </summary>
public class LevelManager
{
    private static LevelManager instance;

    private LevelManager()
    {
    }

    /// <summary>
    /// The instance is built on first read and reused afterwards, and the private constructor
    /// leaves no other way to get one.
    /// </summary>
    public static LevelManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LevelManager();
            }
            return instance;
        }
    }

    public void FinishLevel(bool isPass)
    {
        // A pass (true) opens the complete panel, and a failure (false) opens the game-over panel.
        UIManager.Instance.CreateUI(isPass ? UIType.UI_COMPLETE_PANEL : UIType.UI_GAME_OVER_PANEL);
    }

    public void FailedThisLevel()
    {
        FinishLevel(false);
    }
}
