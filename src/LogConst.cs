/// <summary>
/// Compile-time switches for separate categories of debug logging; every one of them is set off.
/// </summary>
public class LogConst
{
    public const bool LOG_DEBUG = false;
    public const bool LOAD_SPRITE_LOG = false;
    public const bool LANGUAGE_LOG = false;
    public const bool TK_LOG = false;
    public const bool AD_LOG = false;
    public const bool MONNEY_LOG = false;
    public const bool LEVEL_LOG = false;
}
