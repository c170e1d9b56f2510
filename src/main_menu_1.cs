/*
 * Runs the main menu scene: it seeds saved settings on launch, then opens and closes UI panels in
 * answer to button presses. Start fills PlayerPrefs with defaults, reads the mute flags and picks
 * the first panel to show. The mission and level buttons combine their numbers into
 * GameManager.level_no before the weapon selection opens. The settings buttons toggle mute state
 * in PlayerPrefs and in GameManager1's static flags. Ads go through a tagged ads object found at
 * Start, and the store is told which panel it was opened from.
 */
using UnityEngine;
using UnityEngine.UI;

public class main_menu_1 : MonoBehaviour
{
    /// <summary>
    /// Static, so the chosen mission survives scene reloads within a run; level_btn_pressed uses it
    /// to offset the level number.
    /// </summary>
    public static int mission_no = 0;
    /// <summary>
    /// True means muted; they mirror the "Music"/"Sound" prefs, where "yes" means muted.
    /// </summary>
    bool isMusicMute, isSoundMute;

    public GameObject level_selection_panel, setting_menu_panel, main_menu_panel, mission_selection_panel, Weapon_Selection, rate_us_panel, adv_panel;
    public GameObject languages_panel, share_panel, not_enough_panel, store_panel;

    public GameObject close_btn, want_to_rate;
    public GameObject[] settings_music_btn, settings_sound_btn;//buttons of setting menu

    int levels_unlocked = 1;
    int level_no;//level number that user will select

    Color default_color;
    bool default_color_captured;

    GameObject ads_obj;
    /// <summary>
    /// Lets the rate question show only once per menu load, since it is an instance field reset
    /// when the scene reloads.
    /// </summary>
    bool once;
    /// <summary>
    /// Set only when the "first_time" key was absent at Start, which keeps the ad panel hidden
    /// while the language panel is up.
    /// </summary>
    bool first_time;
    public GameObject env_obj; 

    void Awake()
    {
        
    }

    // Use this for initialization
    void Start()
    {
        // Runs first, so every later read in Start and the rest of the menu finds its key already
        // seeded.
        set_player_prefs();

        if (!PlayerPrefs.HasKey("first_time"))
        {
            // The key is written before the language is chosen, so a later launch goes straight to
            // the main menu even if this one is left without picking.
            PlayerPrefs.SetInt("first_time", 1);
            languages_panel.SetActive(true);
            first_time = true;
        }
        else
        {
            main_menu_panel.SetActive(true);
        }



        // A first launch stores -1: no answer yet.
        if (!PlayerPrefs.HasKey("yes_no_rate_us"))
        {
            PlayerPrefs.SetInt("yes_no_rate_us", -1);//-1 for no answer  0 for user doesnt want to rate 1 for user want  to rate game 
        }

        if (PlayerPrefs.GetString("Music") == "yes")
        {
            isMusicMute = true;
        }
        else
        {
            isMusicMute = false;
        }

        if (PlayerPrefs.GetString("Sound") == "yes")
        {
            isSoundMute = true;
        }
        else
        {
            isSoundMute = false;
        }

        if (!PlayerPrefs.HasKey("levels_unlocked"))
        {
            PlayerPrefs.SetInt("levels_unlocked", 1);
        }

        // Seeded to 1 just above, so a fresh install reads 1.
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");

       

        // A flag set elsewhere asks the menu to reopen the store; it is cleared at once so a later
        // load of the scene shows the normal menu.
        if (GameManager1.make_weapon_selection)
        {
            GameManager1.make_weapon_selection = false;
            main_menu_panel.SetActive(false);
            close_btn.SetActive(false);
            store_panel.SetActive(true);
        }
        else if(!first_time)
        {
            adv_panel.SetActive(true);
        }

        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            // Left null when no object carries the tag, and show_ads then does nothing.
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if (env_obj != null)
        {
            env_obj.SetActive(true);
        }
        else
        {
            Debug.Log("main_menu env_obj is missing");
        }
        // Keeps the screen awake and forces landscape while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        

    }

    public void play_btn_presssed()
    {
        main_menu_panel.SetActive(false);
        adv_panel.SetActive(false);
        // Both selection panels open together; level_selection_panel stays visible until a level
        // is picked or back is pressed.
        mission_selection_panel.SetActive(true);
        level_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
        close_btn.SetActive(false);
    }

    public void show_pop_up()
    {
        rate_us_panel.SetActive(true);
    }

    public void yes_or_no(int answer)
    {
        // Only 1 and 0 act; any other value leaves the question panel open and the pref unchanged.
        if(answer == 1)
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 1);
            show_pop_up();
        }

        else if(answer == 0)
        {
            want_to_rate.SetActive(false);
            PlayerPrefs.SetInt("yes_no_rate_us", 0);
            // Declining to rate ends the app, because this question is only reached from exit.
            Application.Quit();
        }
    }

    public void setting_btn_pressed()
    {
        if (read_date.dev_release)
        {
            show_ads();
        }

        main_menu_panel.SetActive(false);
        close_btn.SetActive(false);
        adv_panel.SetActive(true);
        setting_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }

    public void exit()
    {
        if (read_date.dev_release)
        {
            show_ads();
        }

        // The checks run in order: someone who has already opened the rate link gets the share
        // panel; with no answer yet, the first exit asks the question; a stored yes goes straight
        // to the rate popup; a stored no, or a repeat exit with no answer, falls through to the
        // share panel.
        if (PlayerPrefs.GetInt("rate_us_pressed") == 1)
        {
            share_panel.SetActive(true);
        }

        else if (!once && PlayerPrefs.GetInt("yes_no_rate_us") == -1)//-1 there is no answer
        {
            want_to_rate.SetActive(true);
            once = true;
        }

        else if (PlayerPrefs.GetInt("yes_no_rate_us") == 1)//if user wants to rate game and pressed the yes button -- directly show the rate popup
        {
            show_pop_up();
        }

        else
        {
            share_panel.SetActive(true);
        }
    }

    public void rate_us_btn_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        // Marks the rating as done, which makes exit skip the rate prompts from then on.
        PlayerPrefs.SetInt("rate_us_pressed", 1);
        Camera.main.SendMessage("Click");

    }

   
    public void more_game_pressed()
    {
        Application.OpenURL(links.more_games_link);
        Camera.main.SendMessage("Click");
    }

    public void mission_btn_pressed(int mission_no_pressed)
    {
        mission_no = mission_no_pressed;
        level_selection_panel.SetActive(true);
        // Unlike the settings, level and exit paths, this ad request is not gated on
        // read_date.dev_release.
        show_ads();
        Camera.main.SendMessage("Click");
    }

    public void back_of_mission_pressed()
    {
        close_btn.SetActive(true);
        main_menu_panel.SetActive(true);
        level_selection_panel.SetActive(false);
        adv_panel.SetActive(true);
        mission_selection_panel.SetActive(false);
        Camera.main.SendMessage("Click");
    }

    public void level_btn_pressed(int level_no_pressed)
    {
        level_no = level_no_pressed;
        // Each mission covers a block of 30 levels, e.g. mission 2 and level button 5 give 5 +
        // 2*30 = 65.
        level_no = level_no + (mission_no * 30);

        mission_selection_panel.SetActive(false);
        // Handed to the gameplay side through a static field before the weapon selection opens.
        GameManager.level_no = level_no;
        level_selection_panel.SetActive(false);

        if (read_date.dev_release)
        {
            show_ads();
        }

        Weapon_Selection.SetActive(true);
        Camera.main.SendMessage("Click");

    }

    public void back_of_level_selection_pressed()
    {
        mission_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }

    //Sound and Music Buttons

    public void music_clicked(GameObject button_clicked)
    {
        // The buttons' own colour is captured at the first click of each run.
        if (!default_color_captured)
        {
            // Needs an Image component on the clicked button, as do both entries of the settings
            // arrays.
            default_color = button_clicked.GetComponent<Image>().color;
            default_color_captured = true;
        }


        // Both music buttons are reset first, so only the one just clicked ends up black; the
        // arrays must hold at least two entries.
        settings_music_btn[0].GetComponent<Image>().color = default_color;
        settings_music_btn[1].GetComponent<Image>().color = default_color;

        // Each click flips the state, whichever of the two buttons was pressed, and the clicked
        // button is blackened in both branches.
        if (!isMusicMute)
        {
            Camera.main.SendMessage("Click");
            button_clicked.GetComponent<Image>().color = Color.black;
            isMusicMute = true;
            // Stored as "yes" for muted, the same value Start reads back.
            PlayerPrefs.SetString("Music", "yes");
            GameManager1.isMusicMute = true;
        }
        else
        {
            Camera.main.SendMessage("Click");
            button_clicked.GetComponent<Image>().color = Color.black;
            isMusicMute = false;
            PlayerPrefs.SetString("Music", "no");
            GameManager1.isMusicMute = false;
        }
    }

    public void sound_clicked(GameObject sound_btnClicked)
    {
        // Shares the capture with music_clicked, so whichever of the two is clicked first in a run
        // captures the colour for both.
        if (!default_color_captured)
        {
            default_color = sound_btnClicked.GetComponent<Image>().color;
            default_color_captured = true;

        }


        // Same reset-then-highlight pattern as music, using the shared default_color.
        settings_sound_btn[0].GetComponent<Image>().color = default_color;
        settings_sound_btn[1].GetComponent<Image>().color = default_color;

        
        if (!isSoundMute)
        {
            Camera.main.SendMessage("Click");
            isSoundMute = true;
            sound_btnClicked.GetComponent<Image>().color = Color.black;
            // Stored as "yes" for muted, which Start reads into isSoundMute.
            PlayerPrefs.SetString("Sound", "yes");
            GameManager1.isSoundMute = true;
        }
        else
        {
            Camera.main.SendMessage("Click");
            isSoundMute = false;
            sound_btnClicked.GetComponent<Image>().color = Color.black;
            PlayerPrefs.SetString("Sound", "no");
            GameManager1.isSoundMute = false;
        }
    }

    public void back_of_setting_pressed()
    {
        setting_menu_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        close_btn.SetActive(true);
        Camera.main.SendMessage("Click");
    }

    public void coins_add_pressed()
    {
        adv_panel.SetActive(false);
        not_enough_panel.SetActive(true);
    }

    public void show_ads()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("start_ad");
        }
    }

    public void open_more_games1()
    {
       Application.OpenURL(links.more_games_link1);
    }

    //*************** Language Panel

    public void language_selection_panel(int lang_id)
    {
        // Saved so the choice persists, and pushed into language_changer so it takes effect in
        // this session too.
        PlayerPrefs.SetInt("language_selected", lang_id);
        language_changer.language_number = lang_id;
        languages_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        close_btn.SetActive(true);
        adv_panel.SetActive(true);
    }

    public void language_change()
    {
        languages_panel.SetActive(true);
        main_menu_panel.SetActive(false);
        close_btn.SetActive(false);
        adv_panel.SetActive(false);
    }

    public void share_game()
    {
        // Requires a Share component in the scene; FindObjectOfType returns null otherwise and the
        // next call throws.
        Share share = (Share)FindObjectOfType(typeof(Share));
        share.share_game();//in main_menu
    }

    public void share_close_main_menu_pressed()
    {
        Application.Quit();
    }

    public void privacy_btn()
    {
        Application.OpenURL(links.privacy_link);
    }

    public void fb_btn()
    {
        Application.OpenURL(links.fb_link);
    }
    void set_player_prefs()
    {

        // Each default is written only when its key is absent, so saved coins and items are never
        // reset: a fresh install gets 5 coins, 2 air strikes and 2 medic packs.
        if (!PlayerPrefs.HasKey("total_coins"))
        {
            PlayerPrefs.SetInt("total_coins", 5);
        }

        if (!PlayerPrefs.HasKey("air_strike_count"))
        {
            PlayerPrefs.SetInt("air_strike_count", 2);
        }

        if (!PlayerPrefs.HasKey("medic_pack_count"))
        {
            PlayerPrefs.SetInt("medic_pack_count", 2);
        }

        if (!PlayerPrefs.HasKey("rate_us_pressed"))
        {
            PlayerPrefs.SetInt("rate_us_pressed", 0);
        }

        if (!PlayerPrefs.HasKey("tut"))
        {
            PlayerPrefs.SetInt("tut", 0);//0 if tutoral is not completed 
        }

    }

    //In Store

    public void remove_ads()
    {
        // Looks again in case the ads object was not present when Start ran.
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }

        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }

    public void medi_air_add_pressed()
    {
        // Decided before the store opens: the ad panel stays only over the main or settings menu
        // and is hidden over weapon selection.
        if (main_menu_panel.activeInHierarchy || setting_menu_panel.activeInHierarchy)
        {
            adv_panel.SetActive(true);
        }
        else
        {
            adv_panel.SetActive(false);//For Weapon Selection
        }

        store_panel.SetActive(true);
		if(main_menu_panel.activeInHierarchy)
		{
			// Each currently active panel is reported to the tagged store object, and more than
			// one can be sent if several are active. An object tagged "store" must exist once any
			// of these panels is active, or the lookup returns null and this throws.
			GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", main_menu_panel);
		}
		if(setting_menu_panel.activeInHierarchy)
		{
			GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", setting_menu_panel);
		}
		if(Weapon_Selection.activeInHierarchy)
		{
			GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", Weapon_Selection);
		}
		if(mission_selection_panel.activeInHierarchy)
		{
			GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", mission_selection_panel);
		}
		if(level_selection_panel.activeInHierarchy)
		{
			GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", level_selection_panel);
		}

    }
}
