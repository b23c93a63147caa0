/*
 * Plays the game through the example host and checks what a player would see. Each test loads a
 * scene with Program.Load, which swaps in the new scene's objects at the end of its first frame.
 * It then moves on by clicking elements and running frames, and asserts on Program.Clickables and
 * on the static objects in Scenes and GM. Engine, Program and those classes keep static state, so
 * tests must not run in parallel. Step and PlayUntil play on the player's behalf, and PlayUntil
 * stops after a fixed number of steps so a stuck game fails the test instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IXMENIX;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game, played through the example host's scenes as a player would.
public class BattleTests
{
    /// <summary>
    /// Rest positions the tests measure the dancers' images against; they must match where the
    /// battle scene places the player and rival images.
    /// </summary>
    static readonly Vector3 playerHome = new Vector3(500, 600, 0);
    static readonly Vector3 rivalHome = new Vector3(1400, 600, 0);

    public BattleTests()
    {
        // PickingWord is static, so without this reset its value would carry over from an earlier
        // test run in the same process.
        Message.PickingWord = false;
    }

    [Fact]
    public void ReturnOnTheTitleLoadsTheBattle()
    {
        Program.Load(0);
        Assert.Empty(Program.Clickables());

        // Return is down only in the first of the 60 frames. A load requested in that frame
        // happens at the frame's end, so the remaining 59 frames already run the battle scene.
        Program.Run(1f, KeyCode.Return);

        Assert.True(Showing("Welcome to Beans n’ Beats"));
    }

    [Fact]
    public void HostLinesComeOneByOneThenTheFirstRivalsOnTheNeutralBackground()
    {
        Program.Load(1);
        foreach (string line in new[] { "Welcome to Beans n’ Beats", "We’re about to commence", "We have quite a cast", "You there! Dog! You go on up!" })
        {
            MonoBehaviour shown = Assert.Single(Program.Clickables());
            Assert.StartsWith(line, Program.TextOf(shown).text);
            // The player's image stays fully transparent while the host speaks; it only fades in
            // once the host lines are done.
            Assert.Equal(0, Scenes.playerImage.color.a);
            ClickOn(shown);
        }

        Message preBattle = Assert.IsType<Message>(Assert.Single(Program.Clickables()));
        Assert.Equal("Asher steps up. (placeholder pre-battle line)", Program.TextOf(preBattle).text);
        Assert.Same(Scenes.neutralDialogueBG, preBattle.GetComponent<Image>().sprite);
        Assert.True(Scenes.playerImage.color.a > 0.5f);
        Assert.True(Scenes.rivalImage.color.a > 0.5f);
    }

    [Fact]
    public void RivalLinesAndTheRivalsVersesAlternateTwoAndTwo()
    {
        string[] verses = { "You think you can take me, you, ", "<u>", "I don't have time for ", "And quite frankly", "You're a ", "<u>", "You talk and talk", "It's over man I've already won." };
        Program.Load(1);
        PlayUntil(() => Showing("Asher's line 1."));

        List<MonoBehaviour> seen = new List<MonoBehaviour>();
        List<TextMeshProUGUI> texts = new List<TextMeshProUGUI>();
        // Records each new front element once, because a verse with blanks stays the front element
        // over several steps. Recording stops at the walk-off line.
        PlayUntil(() =>
        {
            MonoBehaviour shown = Program.Clickables()[0];
            if (seen.LastOrDefault() != shown && !Showing("Asher walks off"))
            {
                seen.Add(shown);
                texts.Add(Program.TextOf(shown));
            }
            return Showing("Asher walks off");
        });

        Assert.Equal(16, seen.Count);
        for (int i = 0; i < 16; i++)
        {
            // Maps the ith element to a turn, with each group of four holding two rival lines and
            // then the two verses for the same turns. For example, i = 0, 1, 2, 3 gives turns 0,
            // 1, 0, 1, and i = 6 gives 6 / 4 * 2 + 0 = 2, the third verse.
            int turn = i / 4 * 2 + i % 2;
            TextMeshProUGUI text = texts[i];
            Assert.Same(Scenes.fonts[1], text.font);
            if (i % 4 < 2)
            {
                Assert.Equal("Asher's line " + (turn + 1) + ". (placeholder)", text.text);
                Assert.Same(Scenes.rivals[0].windowBG, seen[i].GetComponent<Image>().sprite);
            }
            else
            {
                Assert.StartsWith(verses[turn], text.text);
            }
        }
    }

    [Fact]
    public void FillingTheBlanksShowsTheFirstPickAndTheVerseLeavesAfterAMoment()
    {
        Program.Load(1);
        PlayUntil(() => Program.Clickables().Any(c => c is BlankSelection));
        Message verse = Program.Clickables().OfType<Message>().Single();
        BlankSelection[] blanks = Program.Clickables().OfType<BlankSelection>().ToArray();
        Assert.Equal(2, blanks.Length);

        ClickOn(blanks[0]);
        WordSelection[] words = Program.Clickables().OfType<WordSelection>().ToArray();
        Assert.Equal(4, words.Length);
        string picked = Program.TextOf(words[2]).text;
        ClickOn(words[2]);
        Assert.Empty(Program.Clickables().OfType<WordSelection>());
        Assert.Equal(picked, Program.TextOf(blanks[0]).text);

        ClickOn(blanks[1]);
        // Clicks the first word by its 1-based screen number without running a full second, so the
        // 0.25-second check below can see the verse before it leaves.
        Program.Click(Program.Clickables().IndexOf(Program.Clickables().OfType<WordSelection>().First()) + 1);
        Program.Run(0.25f);
        Assert.Contains(verse, Program.Clickables());
        Program.Run();
        Assert.True(Showing("<u>"));
    }

    [Fact]
    public void ABlankOpensItsListOnceAndNotWhileAnotherListIsOpen()
    {
        Program.Load(1);
        PlayUntil(() => Program.Clickables().Any(c => c is BlankSelection));
        BlankSelection[] blanks = Program.Clickables().OfType<BlankSelection>().ToArray();

        ClickOn(blanks[0]);
        // The second blank must not open while the first blank's list is open, so exactly four
        // words show, not eight.
        ClickOn(blanks[1]);
        Assert.Equal(4, Program.Clickables().OfType<WordSelection>().Count());

        ClickOn(Program.Clickables().OfType<WordSelection>().First());
        // A blank that is already filled does not reopen its list.
        ClickOn(blanks[0]);
        Assert.Empty(Program.Clickables().OfType<WordSelection>());

        ClickOn(blanks[1]);
        Assert.Equal(4, Program.Clickables().OfType<WordSelection>().Count());
    }

    [Fact]
    public void ARhymingVerseOffersTheLineOfTheSecondPicksGroupWhenTheFirstHasNone()
    {
        Dictionary<string, string> rhymes = new Dictionary<string, string>
        {
            ["Dude"] = "I’ll win this whole battle, don’t mean to be rude",
            ["Tot"] = "I’ll take you down with skills I brought",
            ["Clown"] = "I’ll just have to knock you down",
            ["Fake"] = "I’ll shut you up, you walking headache",
        };
        Program.Load(1);
        PlayUntil(() => Program.Clickables().Any(c => c is BlankSelection));
        // Starting with no list open, these steps open the first blank, pick its first word, and
        // open the second blank. The fourth step picks the second blank's first word, so picked
        // holds the second pick.
        Step();
        Step();
        Step();
        string picked = Step().text;

        // One more step must bring up a list that offers the line the dictionary gives for that
        // second pick.
        Step();
        Assert.Contains(rhymes[picked], Program.Clickables().OfType<WordSelection>().Select(w => Program.TextOf(w).text));
    }

    [Fact]
    public void ARhymingVerseOffersTheLineOfTheFirstPicksGroup()
    {
        Program.Load(1);
        // Sets the first pick directly instead of playing up to it, then builds the question on
        // its own.
        GM.SetLastWord1(new Word("Wanting to stab", 2, 4));

        BlankSelection blank = PlayerResponses.RykerSixQuestion().gameObject.GetComponentInChildren<BlankSelection>();

        Assert.Contains("You really though that YOU could win?", new[] { blank.choice1, blank.choice2, blank.choice3, blank.choice4 }.Select(w => w.wordName));
    }

    [Fact]
    public void TheFinalScoreAddsEveryPickTwiceForNoRhymeGroup()
    {
        Program.Load(1);
        float expected = 0;
        string opened = null;
        // Plays the whole game. opened remembers which blank's list was opened last, so each pick
        // can be checked against the matching GM slot.
        for (int steps = 0; !Showing("Thanks for playing!"); steps++)
        {
            // A cap of 400 steps makes a game that never reaches the end fail the test instead of
            // looping forever.
            Assert.True(steps < 400);
            TextMeshProUGUI clicked = Step();
            if (clicked.GetComponent<BlankSelection>() != null)
            {
                opened = clicked.name;
            }
            if (clicked.GetComponent<WordSelection>() != null)
            {
                Word pick = opened == "Blank 1" ? GM.GetLastWord1() : GM.GetLastWord2();
                Assert.Equal(clicked.text, pick.wordName);
                // A word with rhyme group -1 counts double. For example, a raw damage of 3 adds 6
                // without a group and 3 with one.
                expected += pick.rhymeGroup == -1 ? 2 * pick.rawDamage : pick.rawDamage;
            }
        }

        // Guards against a game that ends without any picks, where both sides of the score check
        // would be empty.
        Assert.True(expected > 0);
        Assert.Equal("Thanks for playing!\nFinal score " + expected, Program.TextOf(Program.Clickables().Single()).text);
    }

    [Fact]
    public void AfterTheLastTurnTheRivalFadesAwayAndTheNextComesWithItsPictureAndTheme()
    {
        Program.Load(1);
        PlayUntil(() => Showing("Asher walks off"));
        Assert.InRange(Scenes.rivalImage.color.a, 0f, 0.1f);
        // The rival sinks as it fades, so after the walk-off line it is more than 300 below its
        // rest height.
        Assert.True(Scenes.rivalImage.transform.position.y < rivalHome.y - 300);
        Assert.Same(Scenes.rivals[0].themeSong, Scenes.music.clip);

        Step();

        Assert.True(Showing("Ryker steps up."));
        Assert.Same(Scenes.rivals[1].graphic, Scenes.rivalImage.sprite);
        Assert.Same(Scenes.rivals[1].themeSong, Scenes.music.clip);
        Assert.True(Scenes.rivalImage.color.a > 0.5f);
    }

    [Fact]
    public void AWordGrowsTenPercentUnderThePointerAndShrinksBack()
    {
        Program.Load(1);
        PlayUntil(() => Program.Clickables().Any(c => c is WordSelection));
        List<MonoBehaviour> shown = Program.Clickables();
        int first = shown.FindIndex(c => c is WordSelection);

        Program.Hover(first + 1);
        // Hover numbers from 1, so first + 1 hovers the first word. Its font size goes from 40 to
        // 44, a ten percent growth. The 3 is the number of decimal places the comparison checks.
        Assert.Equal(44f, Program.TextOf(shown[first]).fontSize, 3);

        // Assumes the words are listed one after another, so first + 2 is the next word. Moving
        // the pointer there shrinks the first word back and grows this one.
        Program.Hover(first + 2);
        Assert.Equal(40f, Program.TextOf(shown[first]).fontSize, 3);
        Assert.Equal(44f, Program.TextOf(shown[first + 1]).fontSize, 3);
    }

    [Fact]
    public void DancersEnterFromBelowAndWhoseTurnItIsDancesWhileTheOtherGoesHome()
    {
        Program.Load(1);
        PlayUntil(() => Showing("You there! Dog!"));
        Program.Click(1);
        // A quarter second into the entrance the player is only partly faded in and still more
        // than 100 below its rest height.
        Program.Run(0.25f);
        Assert.InRange(Scenes.playerImage.color.a, 0.1f, 0.5f);
        Assert.True(Scenes.playerImage.transform.position.y < playerHome.y - 100);
        Program.Run();
        Assert.True(Scenes.playerImage.color.a >= 0.999f);

        Assert.True(FarthestFromHome(Scenes.playerImage, playerHome) > 10);
        Step();
        Assert.True(Showing("Asher's line 1."));
        Assert.True(FarthestFromHome(Scenes.rivalImage, rivalHome) > 10);
        Assert.True(Vector3.Distance(Scenes.playerImage.transform.position, playerHome) < 0.5f);
    }

    [Fact]
    public void ABadFontIdAndAThirdBlankAreLoggedAndChangeNothing()
    {
        Program.Load(1);
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Debug.Log and Debug.LogError write to Console in the host, so redirecting Console.Out
        // captures them. The finally block restores the console even when a call throws.
        Console.SetOut(log);
        Message message = GM.Message("Test", 1, false);
        try
        {
            message.SetFont(2);
            Word word = new Word("Word", 0, 1);
            message.AddChoice(word, word, word, word, 0f);
            message.AddChoice(word, word, word, word, 100f);
            // The third blank is the one expected to be refused; only two BlankSelections remain
            // afterwards.
            message.AddChoice(word, word, word, word, 200f);
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Equal(new[] { "You goofed font id!", "Too many blanks!" }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        Assert.Same(Scenes.fonts[1], Program.TextOf(message).font);
        Assert.Equal(2, message.gameObject.GetComponentsInChildren<BlankSelection>().Length);
    }

    [Fact]
    public void PastTheLastVerseTheBattleGoesOnToTheAfterBattleLines()
    {
        Program.Load(1);
        // No question exists for turn index 8, so adding two more rival lines tests what the
        // battle does once it runs past the last verse.
        Assert.Null(PlayerResponses.RequestQuestion(8, Scenes.rivals[0]));
        Scenes.rivals[0].lines = Scenes.rivals[0].lines.Concat(new[] { "Asher's line 9.", "Asher's line 10." }).ToArray();

        PlayUntil(() => Showing("Asher's line 10."));
        Step();

        Assert.True(Showing("Asher walks off"));
    }

    static bool Showing(string text)
    {
        // Matches only on Message elements and only on the start of the text, so a line with
        // placeholder text after it still counts.
        return Program.Clickables().OfType<Message>().Any(m => Program.TextOf(m).text.StartsWith(text));
    }

    static void ClickOn(MonoBehaviour element)
    {
        // Click numbers from 1, hence the + 1. An element that is no longer shown gives IndexOf
        // -1, so Click(0) clicks nothing and only the second of frames runs.
        Program.Click(Program.Clickables().IndexOf(element) + 1);
        Program.Run();
    }

    // As a player would: picks the first word of an open list, else opens an empty blank, else clicks the message.
    // Gives the clicked element's text.
    static TextMeshProUGUI Step()
    {
        List<MonoBehaviour> shown = Program.Clickables();
        // Prefers an open word list, then an empty blank, then the front element. When nothing is
        // clickable, shown[0] throws.
        MonoBehaviour next = shown.OfType<WordSelection>().FirstOrDefault() ?? (MonoBehaviour)shown.OfType<BlankSelection>().FirstOrDefault(b => Program.TextOf(b).text == "") ?? shown[0];
        TextMeshProUGUI text = Program.TextOf(next);
        ClickOn(next);
        return text;
    }

    static void PlayUntil(Func<bool> reached)
    {
        for (int steps = 0; !reached(); steps++)
        {
            // A cap of 100 steps makes an unmet condition fail the test instead of looping.
            Assert.True(steps < 100);
            Step();
        }
    }

    static float FarthestFromHome(Image dancer, Vector3 home)
    {
        float farthest = 0;
        for (int frame = 0; frame < 120; frame++)
        {
            // Run(1f / 60) rounds to a single frame, so the loop samples 120 frames, two seconds
            // of movement, and keeps the largest distance from home.
            Program.Run(1f / 60);
            farthest = Math.Max(farthest, Vector3.Distance(dancer.transform.position, home));
        }
        return farthest;
    }
}
