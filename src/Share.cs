using UnityEngine;

public class Share : MonoBehaviour
{
    // Shares the game's store address the plain way: a mail whose body is the link.
    public void share_game()
    {
        Application.OpenURL("mailto:?body=" + System.Uri.EscapeDataString(links.rate_us_link));
    }
}
