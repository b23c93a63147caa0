// Does Unity's part: builds the two scenes and the prefabs that the editor would hold.
// The rivals' lines, pictures, fonts and music are placeholders: the sources don't hold them.
using System.Linq;
using System.Reflection;
using IXMENIX;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Program.Load hands Title and Battle to Engine.scenes as build indexes 0 and 1. Program.Show
/// reads music and rivalImage, which stay null until Battle has run.
/// </summary>
public static class Scenes
{
    public static Image rivalImage;
    public static Image playerImage;
    public static AudioSource music;
    public static Enemy[] rivals;
    public static Sprite neutralDialogueBG;
    public static TMP_FontAsset[] fonts;

    // Scene 0
    public static void Title()
    {
        // The title scene is this single root object.
        new GameObject("Title").AddComponent<StartGame>();
    }

    // Scene 1
    public static void Battle()
    {
        // A null parent makes the canvas a root, so the engine's frames and Program.Clickables
        // search it and everything under it.
        GameObject canvas = Child("Canvas", null);
        GameObject prefabs = new GameObject("Prefabs");
        // Engine.Awaken and Engine.Frame skip objects that are not activeInHierarchy, so the
        // Message and Choices templates under here never wake, start or update.
        prefabs.SetActive(false);
        fonts = new[] { new TMP_FontAsset { name = "Font 0" }, new TMP_FontAsset { name = "Font 1" } };
        neutralDialogueBG = new Sprite { name = "Neutral dialogue" };

        GameObject message = Child("Message", prefabs);
        Image background = message.AddComponent<Image>();
        message.AddComponent<Animator>().SetClipEnd("flee", "RemoveMessage");
        Message script = message.AddComponent<Message>();
        TextMeshProUGUI text = Child("Text", message).AddComponent<TextMeshProUGUI>();
        text.font = fonts[0];
        // Each field name must match the script's private field exactly. Set finds the field by
        // reflection.
        Set(script, "text", text);
        Set(script, "fonts", fonts);
        Set(script, "backgroundImage", background);
        Set(script, "blank1", Blank("Blank 1", message));
        Set(script, "blank2", Blank("Blank 2", message));

        GameObject choices = Child("Choices", prefabs);
        Choices list = choices.AddComponent<Choices>();
        // i runs from 1 to 4 and builds "word1" to "word4". Each word's text and its WordSelection
        // share one object.
        for (int i = 1; i <= 4; i++)
        {
            GameObject word = Child("Word " + i, choices);
            word.AddComponent<TextMeshProUGUI>().fontSize = 40;
            Set(list, "word" + i, word.AddComponent<WordSelection>());
        }

        // The order here sets the first, second and third enemy below.
        rivals = new[] { Rival("Asher"), Rival("Ryker"), Rival("Dean") };
        rivalImage = Dancer("Rival", canvas, new Vector3(1400, 600, 0));
        // The rival's picture and the music start as rivals[0]'s, so the first Show prints both.
        rivalImage.sprite = rivals[0].graphic;
        playerImage = Dancer("Dog", canvas, new Vector3(500, 600, 0));
        playerImage.sprite = new Sprite { name = "Dog" };

        GameObject gm = new GameObject("GM");
        GM manager = gm.AddComponent<GM>();
        // messageDad is public and is set directly. The other fields are private and go through
        // Set.
        manager.messageDad = canvas;
        Set(manager, "messagePrefab", message);
        Set(manager, "choicesPrefab", choices);
        BattleManager battle = gm.AddComponent<BattleManager>();
        Set(battle, "firstEnemy", rivals[0]);
        Set(battle, "secondEnemy", rivals[1]);
        Set(battle, "thirdEnemy", rivals[2]);
        Set(battle, "enemyImage", rivalImage);
        // This finds the Dancing component that Dancer added next to the image.
        Set(battle, "dancingEnemy", rivalImage.GetComponent<Dancing>());
        Set(battle, "dancingPlayer", playerImage.GetComponent<Dancing>());
        Set(battle, "neutralDialogueBG", neutralDialogueBG);
        Set(battle, "RecordScratch", new AudioClip { name = "Record scratch" });
        music = gm.AddComponent<AudioSource>();
        music.clip = rivals[0].themeSong;
    }

    /// <summary>
    /// The text and the BlankSelection share one child of the message, and the selection gets that
    /// text.
    /// </summary>
    static BlankSelection Blank(string name, GameObject message)
    {
        GameObject blank = Child(name, message);
        TextMeshProUGUI text = blank.AddComponent<TextMeshProUGUI>();
        BlankSelection selection = blank.AddComponent<BlankSelection>();
        Set(selection, "text", text);
        return selection;
    }

    static Image Dancer(string name, GameObject canvas, Vector3 home)
    {
        GameObject dancer = Child(name, canvas);
        dancer.transform.position = home;
        Image image = dancer.AddComponent<Image>();
        Set(dancer.AddComponent<Dancing>(), "img", image);
        return image;
    }

    static Enemy Rival(string name)
    {
        Enemy enemy = new GameObject(name).AddComponent<Enemy>();
        enemy.enemyName = name;
        enemy.preBattleLines = new[] { name + " steps up. (placeholder pre-battle line)" };
        enemy.lines = Enumerable.Range(1, 8).Select(i => name + "'s line " + i + ". (placeholder)").ToArray();
        enemy.afterBattleLines = new[] { name + " walks off. (placeholder after-battle line)" };
        enemy.fontID = 1;
        enemy.graphic = new Sprite { name = name };
        enemy.windowBG = new Sprite { name = name + " window" };
        enemy.themeSong = new AudioClip { name = name + " theme" };
        return enemy;
    }

    // A UI object, with a RectTransform, under parent.
    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.AddComponent<RectTransform>();
        if (parent != null)
        {
            child.transform.SetParent(parent.transform);
        }
        return child;
    }

    // Sets a private [SerializeField] field, as Unity's scene loading does.
    static void Set(object script, string field, object value)
    {
        // GetField with these flags finds only non-public instance fields. If the name is wrong,
        // it returns null, and SetValue then throws NullReferenceException.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
