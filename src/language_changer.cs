/// <summary>
/// The menu also stores the choice under the PlayerPrefs key language_selected.
/// </summary>
public class language_changer
{
    public static int language_number;//language chosen on the language panel
}
