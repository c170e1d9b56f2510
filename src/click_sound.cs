using UnityEngine;

public class click_sound : MonoBehaviour
{
    public AudioSource click_audio;

    // Muted when the "Sound" preference is "yes", the rule that main_menu_1.Start reads.
    void Click()
    {
        if (PlayerPrefs.GetString("Sound") != "yes")
        {
            click_audio.Play();
        }
    }
}
