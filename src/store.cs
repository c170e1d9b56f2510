using UnityEngine;

public class store : MonoBehaviour
{
    public GameObject prev_panel;//panel to go back to, the main menu until one is sent

    /// <summary>
    /// Private, so it is reached only through SendMessage, which sets where back returns.
    /// </summary>
    void prev_panel_rec(GameObject panel)
    {
        prev_panel = panel;
    }

    public void back_of_store_pressed()
    {
        gameObject.SetActive(false);
        prev_panel.SetActive(true);
    }
}
