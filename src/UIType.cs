/// <summary>
/// The panels UIManager can open. Each has its prefab under Resources/UIPanel.
/// </summary>
public enum UIType
{
    UI_CASH_CARD,
    UI_SETTING_PANEL,
    UI_COMPLETE_PANEL,
    UI_GAME_OVER_PANEL,
    UI_SHOP_PANEL,
    UI_NO_AD_TIP,
    UI_GET_NEW_SKIN,
    UI_AD_BREAK
}
