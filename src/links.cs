// The game's addresses. The real ones are not known, so these are placeholders.
public class links
{
    public static string rate_us_link = "https://example.com/store/game";
    public static string more_games_link = "https://example.com/store/developer";
    public static string more_games_link1 = "https://example.com/more-games";
    public static string privacy_link = "https://example.com/privacy";
    public static string fb_link = "https://example.com/facebook";
}
