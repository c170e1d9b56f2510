/// <summary>
/// Static, so one change lasts for the rest of the process.
/// </summary>
public class read_date
{
    public static bool dev_release = true;//true in the release build that users run: shows ads on the buttons that check it
}
