// Does Unity's part for the console: loads the scenes, runs the frames, and turns each command into
// a key press, a click or a pointer move. An empty line presses Return, N clicks element N,
// "hover N" moves the pointer onto element N; end of input quits.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Program
{
    const float Step = 1f / 60;

    static MonoBehaviour hovered;
    static AudioClip shownClip;
    static Sprite shownPicture;

    public static void Main()
    {
        Load(0);
        Show();
        string command;
        while ((command = Console.ReadLine()) != null)
        {
            if (command.Trim() == "")
            {
                Run(1f, KeyCode.Return);
            }
            else
            {
                if (command.StartsWith("hover ") && int.TryParse(command.Substring(6), out int n))
                {
                    Hover(n);
                }
                else if (int.TryParse(command, out n))
                {
                    Click(n);
                }
                Run();
            }
            Show();
        }
    }

    public static void Load(int scene)
    {
        Engine.scenes = new Action[] { Scenes.Title, Scenes.Battle };
        hovered = null;
        SceneManager.LoadScene(scene);
        Run();
    }

    // Runs a second of frames (or the seconds given) at a fixed step, the first with keys down.
    public static void Run(float seconds = 1f, params KeyCode[] keys)
    {
        Engine.Frame(Step, keys);
        for (int frame = 1; frame < Math.Round(seconds / Step); frame++)
        {
            Engine.Frame(Step);
        }
    }

    // Every clickable on an active object, as the screen numbers them from 1.
    public static List<MonoBehaviour> Clickables()
    {
        return Engine.Roots.SelectMany(root => root.GetComponentsInChildren<IPointerClickHandler>()).Cast<MonoBehaviour>().ToList();
    }

    public static TextMeshProUGUI TextOf(Component element)
    {
        return element.gameObject.GetComponentInChildren<TextMeshProUGUI>();
    }

    public static void Click(int n)
    {
        List<MonoBehaviour> shown = Clickables();
        if (n >= 1 && n <= shown.Count)
        {
            ((IPointerClickHandler)shown[n - 1]).OnPointerClick(new PointerEventData());
        }
    }

    public static void Hover(int n)
    {
        List<MonoBehaviour> shown = Clickables();
        if (n >= 1 && n <= shown.Count)
        {
            (hovered as IPointerExitHandler)?.OnPointerExit(new PointerEventData());
            hovered = shown[n - 1];
            (hovered as IPointerEnterHandler)?.OnPointerEnter(new PointerEventData());
        }
    }

    static void Show()
    {
        if (Scenes.music != null && Scenes.music.clip != shownClip)
        {
            shownClip = Scenes.music.clip;
            Console.WriteLine("Music: " + shownClip.name);
        }
        if (Scenes.rivalImage != null && Scenes.rivalImage.sprite != shownPicture)
        {
            shownPicture = Scenes.rivalImage.sprite;
            Console.WriteLine("Rival's picture: " + shownPicture.name);
        }
        List<MonoBehaviour> shown = Clickables();
        for (int i = 0; i < shown.Count; i++)
        {
            TextMeshProUGUI text = TextOf(shown[i]);
            Console.WriteLine("[" + (i + 1) + "] " + shown[i].name + " (" + text.fontSize + "): " + text.text);
        }
        Console.WriteLine(shown.Count == 0 ? "(nothing to click: press Return)" : "--");
    }
}
