/*
 * Checks the menu scripts in the example's scene under xUnit, through shown panels, stored
 * preferences, static flags and captured console output. The constructor deletes the preferences
 * file and resets two static flags, so each test starts as a first run, while a second launch
 * inside a test reads what the first stored, as a later run would. launch builds a fresh scene and
 * calls Start; tests then call the menu's methods directly or by name and count or search the
 * printed text.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class menu_tests
{
    readonly StringWriter output = new StringWriter();

    public menu_tests()
    {
        File.Delete("player_prefs.txt");
        System.Console.SetOut(output);
        GameManager1.make_weapon_selection = false;
        read_date.dev_release = true;
    }

    static main_menu_1 launch()
    {
        var menu = menu_scene.build();
        menu.SendMessage("Start");
        return menu;
    }

    static void shown(bool expected, params GameObject[] objects)
    {
        foreach (var o in objects) Assert.Equal(expected, o.activeInHierarchy);
    }

    [Fact]
    public void launch_stores_supplies_once_and_picks_the_panel()
    {
        var menu = launch();
        // The first launch is expected to store these values; a relaunch after total_coins is set
        // to 9 must keep 9.
        foreach (var (key, value) in new[] { ("total_coins", 5), ("air_strike_count", 2), ("medic_pack_count", 2), ("rate_us_pressed", 0), ("tut", 0), ("levels_unlocked", 1) })
            Assert.Equal(value, PlayerPrefs.GetInt(key));
        // A first launch shows the languages panel, not the main menu; the relaunch below is
        // expected to show the main menu and adv_panel.
        shown(true, menu.languages_panel, menu.env_obj);
        shown(false, menu.main_menu_panel);
        PlayerPrefs.SetInt("total_coins", 9);
        PlayerPrefs.SetString("Music", "yes");
        PlayerPrefs.SetString("Sound", "yes");
        menu = launch();
        Assert.Equal(9, PlayerPrefs.GetInt("total_coins"));
        shown(true, menu.main_menu_panel, menu.adv_panel);
        // From yes, each press is expected to store no.
        menu.music_clicked(menu.settings_music_btn[0]);
        Assert.Equal("no", PlayerPrefs.GetString("Music"));
        menu.sound_clicked(menu.settings_sound_btn[0]);
        Assert.Equal("no", PlayerPrefs.GetString("Sound"));
        menu = menu_scene.build();
        menu.env_obj = null;
        menu.SendMessage("Start");
        Assert.Contains("main_menu env_obj is missing", output.ToString());
    }

    [Fact]
    public void language_is_stored_and_can_be_changed_again()
    {
        var menu = launch();
        menu.language_selection_panel(3);
        Assert.Equal(3, PlayerPrefs.GetInt("language_selected"));
        Assert.Equal(3, language_changer.language_number);
        shown(true, menu.main_menu_panel);
        menu.language_change();
        shown(true, menu.languages_panel);
        shown(false, menu.main_menu_panel);
    }

    [Fact]
    public void play_picks_mission_and_level_and_goes_back()
    {
        var menu = launch();
        menu.play_btn_presssed();
        menu.mission_btn_pressed(2);
        menu.level_btn_pressed(5);
        Assert.Equal(65, GameManager.level_no);
        shown(true, menu.Weapon_Selection);
        menu.back_of_level_selection_pressed();
        shown(true, menu.mission_selection_panel);
        menu.back_of_mission_pressed();
        shown(true, menu.main_menu_panel);
        shown(false, menu.mission_selection_panel);
    }

    [Fact]
    public void settings_toggle_music_and_sound_on_either_button()
    {
        var menu = launch();
        menu.setting_btn_pressed();
        shown(true, menu.setting_menu_panel);
        menu.music_clicked(menu.settings_music_btn[0]);
        // With no Music value stored, the first press gives yes and mutes music; a press on the
        // other button flips it back.
        Assert.True(PlayerPrefs.GetString("Music") == "yes" && GameManager1.isMusicMute);
        menu.music_clicked(menu.settings_music_btn[1]);
        Assert.True(PlayerPrefs.GetString("Music") == "no" && !GameManager1.isMusicMute);
        menu.sound_clicked(menu.settings_sound_btn[1]);
        Assert.True(PlayerPrefs.GetString("Sound") == "yes" && GameManager1.isSoundMute);
        Assert.Equal(Color.black, menu.settings_sound_btn[1].GetComponent<Image>().color);
        menu.back_of_setting_pressed();
        shown(true, menu.main_menu_panel);
        shown(false, menu.setting_menu_panel);
    }

    [Fact]
    public void links_open_their_addresses()
    {
        var menu = launch();
        menu.rate_us_btn_pressed();
        menu.more_game_pressed();
        menu.open_more_games1();
        menu.privacy_btn();
        menu.fb_btn();
        Assert.Equal(1, PlayerPrefs.GetInt("rate_us_pressed"));
        foreach (var link in new[] { links.rate_us_link, links.more_games_link, links.more_games_link1, links.privacy_link, links.fb_link })
            Assert.Contains("open " + link + "\n", output.ToString());
    }

    [Fact]
    public void coins_add_shows_not_enough_panel()
    {
        var menu = launch();
        menu.coins_add_pressed();
        shown(true, menu.not_enough_panel);
        shown(false, menu.adv_panel);
    }

    /// <summary>
    /// Counts matches by splitting: text printed four times splits the output into five pieces,
    /// giving 4.
    /// </summary>
    int printed(string text) => output.ToString().Split(text).Length - 1;

    [Fact]
    public void store_goes_back_to_the_last_panel_sent()
    {
        // With first_time stored and make_weapon_selection set, Start is expected to open the
        // store and clear the flag; back returns to the main menu set in build.
        PlayerPrefs.SetInt("first_time", 1);
        GameManager1.make_weapon_selection = true;
        var menu = launch();
        var shop = menu.store_panel.GetComponent<store>();
        Assert.False(GameManager1.make_weapon_selection);
        shown(false, menu.main_menu_panel);
        shop.back_of_store_pressed();
        shown(true, menu.main_menu_panel);
        shown(false, menu.store_panel);

        menu.setting_btn_pressed();
        // Each store press is expected to hand the store the panel shown then: settings, main
        // menu, level selection, Weapon_Selection.
        menu.medi_air_add_pressed();
        shown(true, menu.store_panel, menu.adv_panel);
        Assert.Same(menu.setting_menu_panel, shop.prev_panel);
        menu.back_of_setting_pressed();
        menu.medi_air_add_pressed();
        Assert.Same(menu.main_menu_panel, shop.prev_panel);
        menu.play_btn_presssed();
        menu.medi_air_add_pressed();
        Assert.Same(menu.level_selection_panel, shop.prev_panel);
        menu.level_btn_pressed(1);
        menu.medi_air_add_pressed();
        shown(false, menu.adv_panel);
        Assert.Same(menu.Weapon_Selection, shop.prev_panel);
    }

    [Fact]
    public void share_opens_a_mail_carrying_the_store_link()
    {
        launch().share_game();
        Assert.Contains("open mailto:?body=" + System.Uri.EscapeDataString(links.rate_us_link), output.ToString());
    }

    [Fact]
    public void ads_show_on_mission_and_release_buttons_and_stay_unpaid()
    {
        var menu = launch();
        menu.mission_btn_pressed(0);
        menu.setting_btn_pressed();
        menu.exit();
        menu.level_btn_pressed(1);
        // With dev_release true the mission, settings, exit and level presses show one ad each, 4;
        // once it is false the last three show none, and as billing answers unpaid the mission
        // press still shows one, 5.
        Assert.Equal(4, printed("ad shown"));
        read_date.dev_release = false;
        menu.setting_btn_pressed();
        menu.exit();
        menu.level_btn_pressed(1);
        menu.remove_ads();
        Assert.Contains("unpaid", output.ToString());
        menu.mission_btn_pressed(0);
        Assert.Equal(5, printed("ad shown"));
    }

    [Fact]
    public void click_sounds_until_sound_is_muted_in_this_run_or_a_later_one()
    {
        var menu = launch();
        // Nine presses plus the two settings presses make 11 clicks, so the press that mutes sound
        // still clicks; later presses, in this run or after a relaunch, add none while Sound is
        // stored as yes.
        foreach (var press in new[] { "play_btn_presssed", "mission_btn_pressed", "level_btn_pressed", "back_of_level_selection_pressed", "back_of_mission_pressed", "setting_btn_pressed", "back_of_setting_pressed", "rate_us_btn_pressed", "more_game_pressed" })
            menu.SendMessage(press, 1);
        menu.music_clicked(menu.settings_music_btn[0]);
        menu.sound_clicked(menu.settings_sound_btn[0]);
        Assert.Equal(11, printed("sound played"));
        menu.play_btn_presssed();
        launch().play_btn_presssed();
        Assert.Equal(11, printed("sound played"));
    }

    [Fact]
    public void exit_asks_to_rate_once_then_follows_the_answer()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        var menu = launch();
        // Answer 2 is expected to show want_to_rate; the next exit in the same run shows
        // share_panel, and answer 1 stores yes_no_rate_us as 1 and shows rate_us_panel.
        menu.exit();
        menu.yes_or_no(2);
        shown(true, menu.want_to_rate);
        menu.exit();
        shown(true, menu.share_panel);
        menu.yes_or_no(1);
        Assert.Equal(1, PlayerPrefs.GetInt("yes_no_rate_us"));
        shown(true, menu.rate_us_panel);

        // In a later run the stored 1 sends exit straight to rate_us_panel; answer 0 quits and
        // stores 0, after which exit shows only share_panel.
        menu = launch();
        menu.exit();
        shown(true, menu.rate_us_panel);
        menu.yes_or_no(0);
        Assert.True(quit && PlayerPrefs.GetInt("yes_no_rate_us") == 0);
        menu = launch();
        menu.exit();
        shown(true, menu.share_panel);
        shown(false, menu.rate_us_panel, menu.want_to_rate);

        // With yes_no_rate_us at 1 but rate us already pressed, exit shows share_panel, not
        // rate_us_panel, and closing it quits.
        PlayerPrefs.SetInt("yes_no_rate_us", 1);
        menu = launch();
        menu.rate_us_btn_pressed();
        menu.exit();
        shown(true, menu.share_panel);
        shown(false, menu.rate_us_panel);
        quit = false;
        menu.share_close_main_menu_pressed();
        Assert.True(quit);
    }

    [Fact]
    public void relaunched_settings_keep_the_other_button_in_its_own_colour()
    {
        // own is the colour Start leaves on music button 1 after a relaunch with music toggled;
        // pressing button 0 of either setting must leave button 1 of both in that colour.
        var menu = launch();
        menu.music_clicked(menu.settings_music_btn[0]);
        menu = launch();
        var own = menu.settings_music_btn[1].GetComponent<Image>().color;
        menu.music_clicked(menu.settings_music_btn[0]);
        menu.sound_clicked(menu.settings_sound_btn[0]);
        Assert.Equal(own, menu.settings_music_btn[1].GetComponent<Image>().color);
        Assert.Equal(own, menu.settings_sound_btn[1].GetComponent<Image>().color);
    }
}
