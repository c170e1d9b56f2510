public class GameManager1
{
    public static bool make_weapon_selection;//set to open the store straight away on return to the menu
    /// <summary>
    /// The tests expect these to pair with the stored strings: "yes" goes with true.
    /// </summary>
    public static bool isMusicMute, isSoundMute;
}
