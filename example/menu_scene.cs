// Plays the engine's part: builds the main menu scene, calls Start, then sends typed button
// presses, one a line: <object name> <method> [argument], and prints the objects that are visible.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class menu_scene
{
    // Builds the scene and wires main_menu_1's public fields as the Inspector would.
    public static main_menu_1 build()
    {
        // Clearing first lets build run again, as each test launch does, without an earlier
        // build's objects being found by name or tag.
        GameObject.scene.Clear();
        var menu = new GameObject("main_menu").AddComponent<main_menu_1>();
        new GameObject("share").AddComponent<Share>();
        // Each public GameObject field gets a new object named after it and each GameObject[]
        // field two buttons, name_0 and name_1.
        foreach (var field in typeof(main_menu_1).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                var panel = new GameObject(field.Name);
                // Only close_btn starts visible; every other panel waits for Start or a press.
                panel.SetActive(field.Name == "close_btn");
                field.SetValue(menu, panel);
            }
            else if (field.FieldType == typeof(GameObject[]))
            {
                field.SetValue(menu, new[] { button(field.Name + "_0"), button(field.Name + "_1") });
            }
        }
        var main_camera = new GameObject("main_camera") { tag = "MainCamera" };
        main_camera.AddComponent<Camera>();
        main_camera.AddComponent<click_sound>().click_audio = main_camera.AddComponent<AudioSource>();
        // The store goes back to the main menu until another panel is sent.
        menu.store_panel.tag = "store";
        menu.store_panel.AddComponent<store>().prev_panel = menu.main_menu_panel;
        new GameObject("ads") { tag = "ads_obj" }.AddComponent<ads>();
        return menu;
    }

    static GameObject button(string name)
    {
        var button = new GameObject(name);
        button.AddComponent<Image>().color = new Color(1, 1, 1, 1);
        return button;
    }

    static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        build().SendMessage("Start");
        show();
        string line;
        // The loop ends at end of input or once Application.Quit has raised quitting.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2) continue;
            // A third word passes an int when it parses, else the object of that name or null,
            // e.g. main_menu music_clicked settings_music_btn_0 passes that button.
            object argument = words.Length < 3 ? null : int.TryParse(words[2], out var number) ? number : find(words[2]);
            find(words[0])?.SendMessage(words[1], argument);
            show();
        }
    }

    static GameObject find(string name) => GameObject.scene.FirstOrDefault(o => o.name == name);

    static void show()
    {
        var visible = GameObject.scene.Where(o => o.activeInHierarchy);
        // Buttons print their Image colour after the name, e.g. settings_music_btn_0(1, 1, 1, 1);
        // other objects print just the name.
        Console.WriteLine("visible: " + string.Join(" ", visible.Select(o => o.name + o.GetComponent<Image>()?.color)));
    }
}
