/// <summary>
/// Static, so the chosen level outlives a rebuild of the menu scene in the same process.
/// </summary>
public class GameManager
{
    public static int level_no;//level chosen in the menu, read by the game scene
}
