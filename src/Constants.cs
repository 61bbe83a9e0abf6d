public class Constants
{
    public const string TANK3D_TAG_PLAYER = TagManager.COPTER_PLAYER_TAG;

    /// <summary>
    /// Minutes of a timer that one gold skips.
    /// </summary>
    public const int PerGoldTime = 5;
}
