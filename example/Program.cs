// The host's part: builds the scenes as the editor would wire them, and plays typed lines.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Click handlers keyed by the object clicked, filled in by the scene builders; Play prefers an
    /// entry here over OnMouseDown. It is never cleared, so entries from an earlier scene stay, but
    /// LoadScene empties GameObject.all and Find no longer returns their keys.
    /// </summary>
    static readonly Dictionary<GameObject, Action> onClick = new();

    public static void Main()
    {
        AddScenes();
        SceneManager.LoadScene("MainMenu");
        Console.WriteLine("Commands: click NAME, enter NAME, exit NAME, mouse X Y, wait SECONDS");
        // Reads commands until standard input ends and prints the screen after each one.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Play(line);
            Console.WriteLine(Screen());
        }
    }

    public static void AddScenes()
    {
        SceneManager.buildSettings["MainMenu"] = MainMenu;
        SceneManager.buildSettings["Game"] = Game;
    }

    public static void Play(string line)
    {
        var words = line.Split(' ');
        // The target name is everything after the first space, so names with spaces such as "Main
        // Camera" work; with no space IndexOf gives -1 and the whole line is looked up. Find sees
        // only active objects, so hidden ones can't be clicked or hovered.
        var shown = GameObject.Find(line.Substring(line.IndexOf(' ') + 1));
        switch (words[0])
        {
            // A registered handler replaces OnMouseDown; an unregistered target falls through to
            // the next case, and a missing or hidden one does nothing there.
            case "click" when shown != null && onClick.TryGetValue(shown, out var click): click(); break;
            case "click": shown?.SendMessage("OnMouseDown"); break;
            case "enter": shown?.SendMessage("OnMouseEnter"); break;
            case "exit": shown?.SendMessage("OnMouseExit"); break;
            case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
            case "wait":
                // Time moves in 0.25-second frames and rounds up: "wait 7.75" runs 31 frames,
                // while "wait 0.3" runs 2 and advances 0.5. Quarter steps add up exactly in float,
                // so a deadline on a whole quarter is met on its exact frame.
                for (float time = 0, seconds = float.Parse(words[1]); time < seconds; time += 0.25f) Engine.Frame(0.25f);
                break;
        }
        // A zero-length frame after every command lets scripts it enabled start, and lets
        // coroutines now due run, before the screen is printed.
        Engine.Frame(0);
    }

    static string Screen() => SceneManager.loadedScene + ": " + string.Join(", ", GameObject.all.Where(o => o.activeSelf).Select(o => o.name
        + (o.GetComponent<Image>() is Image image && image.GetComponent<RectTransform>().position is var at
            ? $" ({image.sprite.name} at {at.x} {at.y})" : "")
        + (o.GetComponent<Animator>() is Animator camera ? $" ({string.Join(" ", camera.triggers)})" : "")));

    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    static void MainMenu()
    {
        var menu = new GameObject("Menu").AddComponent<MainMenuScript>();
        menu.howTo = Hidden("HowTo");
        onClick[new GameObject("HowToButton")] = menu.openHowto;
        onClick[new GameObject("PlayButton")] = () => menu.LoadSceneByBtn("Game");
    }

    static void Game()
    {
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Animator>();
        var controls = new GameObject("GameController").AddComponent<GameControls>();
        controls.mainCamera = camera;
        controls.downButton = new GameObject("DownButton");
        onClick[controls.downButton] = controls.MoveCameraDown;
        var marshmallows = new GameObject("Marshmallows").AddComponent<GrabMarshmallows>();
        var stick = new GameObject("Stick").AddComponent<GrabStick>();
        // Starts disabled, so Frame skips its Start and Update; the tests expect taking the
        // marshmallow to enable it.
        stick.enabled = false;
        var fire = new GameObject("Fire").AddComponent<CampfireClickEvent>();
        // One hidden object is the cursor for the controls and the stick and, through its Image,
        // for the fire.
        controls.stickCursor = stick.stickCursor = Hidden("StickCursor");
        controls.stickCursor.AddComponent<RectTransform>();
        fire.stickCursor = controls.stickCursor.AddComponent<Image>();
        controls.stickCursor.AddComponent<StickCursor>();
        fire.stickCursor.sprite = fire.idleStickCursor = new Sprite { name = "idle" };
        fire.roastingStickCursor = new Sprite { name = "roasting" };
        fire.burntStickCursor = new Sprite { name = "burnt" };
        marshmallows.tooltip = Hidden("MarshmallowTooltip");
        stick.tooltip = Hidden("StickTooltip");
        fire.tooltip = Hidden("FireTooltip");
        marshmallows.gameController = stick.gameController = fire.gameController = controls.gameObject;
        marshmallows.stick = stick.gameObject;
        stick.fire = fire.gameObject;
    }
}
