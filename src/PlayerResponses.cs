/*
 * Builds the player's fill-in-the-blank rap verses for the battles against the enemies named
 * Asher, Ryker and Dean. RequestQuestion picks a per-enemy list of verse factories by the enemy's
 * name and invokes the one at the requested index. Each factory gets a Message from GM and fills
 * one or two Word pools through AddWord. FillChoices then draws four words from each pool, and
 * they are handed to Message.AddChoice. Verses that must rhyme first call getRhyme, so the rhyming
 * line they offer depends on the words GM holds at that moment. All randomness comes from
 * UnityEngine.Random.
 */
using System.Collections.Generic;
using System;
using IXMENIX;
using UnityEngine;

namespace IXMENIX
{
	/// <summary>
	/// Every member is static and there are no fields, so each call builds fresh pools and a fresh
	/// Message; nothing carries over between calls except what GM stores.
	/// </summary>
	public class PlayerResponses
	{
	    /// <summary>
	    /// Returns a freshly built seventh Asher verse directly, without RequestQuestion's enemy
	    /// lookup.
	    /// </summary>
	    public static Message TestMessage()
	    {
	        return AsherSeventhQuestion();
	    }

	    /// <summary>
	    /// Returns the verse at zero-based index verse for the enemy. It returns null when the name
	    /// matches none of the three enemies, because the list stays empty, or when verse is past
	    /// the last entry: verse 8 for Asher gives null, since indices run 0 to 7. Names are
	    /// compared exactly, including case. verse must not be negative, because the List indexer
	    /// throws for it.
	    /// </summary>
	    public static Message RequestQuestion(int verse, Enemy enemy)
    	{
	        Word lastWord1 = GM.GetLastWord1();
	        Word lastWord2 = GM.GetLastWord2();
    	    Message newMessage = null;
    	    // Method groups are stored as delegates, so no verse is built until the chosen one is
    	    // invoked below; only that one touches GM and Random.
    	    List<Func<Message>> messages = new List<Func<Message>>();

    	    // List order is verse order. Index 0 has two choice sets. The entry at index 7 for
    	    // Asher, and at index 6 for Dean and Ryker, builds its message with true and adds no
    	    // choices.
    	    if (enemy.name == "Asher")
    	    {
            
    	        messages.Add(AsherFirstQuestion);
                messages.Add(AsherSecondQuestion);
                messages.Add(AsherThirdQuestion);
                messages.Add(AsherFourthQuestion);
                messages.Add(AsherFifthQuestion);
                messages.Add(AsherSixthQuestion);
                messages.Add(AsherSeventhQuestion);
                messages.Add(AsherEighthQuestion);
    	    }
            if (enemy.name == "Ryker")
            {

                messages.Add(RykerFirstQuestion);
                messages.Add(RykerSecondQuestion);
                messages.Add(RykerThreeQuestion);
                messages.Add(RykerFourQuestion);
                messages.Add(RykerFiveQuestion);
                messages.Add(RykerSixQuestion);
                messages.Add(RykerSevenQuestion);
                messages.Add(RykerEightQuestion);
            }
            if (enemy.name == "Dean")
            {

                messages.Add(DeanFirstQuestion);
                messages.Add(DeanSecondQuestion);
                messages.Add(DeanThreeQuestion);
                messages.Add(DeanFourQuestion);
                messages.Add(DeanFiveQuestion);
                messages.Add(DeanSixQuestion);
                messages.Add(DeanSevenQuestion);
                messages.Add(DeanEightQuestion);
            }

            // Count is 8 for a known enemy and 0 otherwise, so an unknown enemy always ends here
            // with null.
            if (verse < messages.Count)
    	    {
    	        newMessage = messages[verse]();
    	    }
    
    	    return newMessage;
    	}

        /// <summary>
        /// Builds two choice sets, each from a pool of exactly four words, so every word is always
        /// offered. The first pool is all group -1 and is drawn without a rhymer. In the second
        /// pool, groups 0 to 3 sit at indices 0 to 3.
        /// </summary>
        public static Message DeanFirstQuestion()
        { 
            Message myMessage = GM.Message("You think you can take me, you<u>" + "                                   " + "?<u>", 1, false);
            List<Word> pool = new List<Word>();
            AddWord(pool, "Real nice", -1, 2);
            AddWord(pool, "Tweed-clothed", -1, 3);
            AddWord(pool, "Uptight", -1, 4);
            AddWord(pool, "Inept", -1, 5);
            Word[] fillers = new Word[4];
            FillChoices(pool, fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 285f, 0f, 300f);


            // A new list is needed because FillChoices removes the four words it draws, leaving
            // the previous list empty.
            pool = new List<Word>();
            AddWord(pool, "Dean", 0, 2);
            AddWord(pool, "Teach", 1, 3);
            AddWord(pool, "Slob", 2, 4);
            AddWord(pool, "Scum", 3, 6);
            fillers = new Word[4];
            FillChoices(pool, fillers);
            shuffleChoices(fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 600f, 0f, 250f);

            return myMessage;
        }

        /// <summary>
        /// This verse rhymes with the last word. Its pool has groups 0 to 3 at indices 0 to 3,
        /// followed by two group -1 lines. FillChoices always includes pool[rhyme.rhymeGroup] and
        /// then draws three of the remaining five, so the -1 lines may or may not appear. For
        /// example, a rhyme of group 1 guarantees the line at index 1. A null rhyme gives four
        /// random lines out of six.
        /// </summary>
        public static Message DeanSecondQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + "_<u>", 1, false);
            List<Word> pool = new List<Word>();

            // Insertion order matters here: entry i must be rhyme group i, because FillChoices
            // uses the group number as a list index.
            AddWord(pool, "You can't even keep your office clean", 0, 3);
            AddWord(pool, "Your 'talent' makes me want to drink bleach", 1, 5);
            AddWord(pool, "Your rhymes are as weak as you doing your job", 2, 4);
            AddWord(pool, "You're hated by the current and the alum", 3, 6);
            AddWord(pool, "I'm all that and you ain't S$!&", -1, 3);
            AddWord(pool, "You'r m0m lul xD", -1, 3);

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }

        /// <summary>
        /// Its pool has exactly four lines, in groups 0 to 3, so all four are always offered and
        /// the rhyme only fixes which one FillChoices takes first.
        /// </summary>
        public static Message DeanThreeQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("You think that you're " +  "<u>" + "                       " + "_</u>", 1, false);
            List<Word> pool = new List<Word>();

            AddWord(pool, "A real cool dude", 0, 3);
            AddWord(pool, "Young and spry", 1, 5);
            AddWord(pool, "Greatness-born", 2, 4);
            AddWord(pool, "Sir Godd Howard", 3, 6);
            

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 32f, 0f, 400f);

            return myMessage;
        }
        /// <summary>
        /// Same shape as DeanSecondQuestion: groups 0 to 3 at matching indices, plus two group -1
        /// lines.
        /// </summary>
        public static Message DeanFourQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + "_<u>", 1, false);
            List<Word> pool = new List<Word>();

            AddWord(pool, "But you're too strict and way too rude", 0, 3);
            AddWord(pool, "But you're so old and your end is nigh", 1, 5);
            AddWord(pool, "You're just and ugly Unicorn", 2, 4);
            AddWord(pool, "Sorry to say that you're Todd Coward", 3, 6);
            AddWord(pool, "Your peewee is small" , -1, 3);
            AddWord(pool, "Your horns are so sharp they would puncture a tennis ball", -1, 3);

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }

        /// <summary>
        /// Four lines in groups 0 to 3, so all are offered whatever the rhyme.
        /// </summary>
        public static Message DeanFiveQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + "_<u>", 1, false);
            List<Word> pool = new List<Word>();

            AddWord(pool, "You're in your sixties, but I'm Xander Cage", 0, 3);
            AddWord(pool, "Your're way too old and out of touch", 1, 5);
            AddWord(pool, "Your rhymes are bad, your horns are dumb", 2, 4);
            AddWord(pool, "If you're too old to laugh when I 'YEET'", 3, 6);

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }

        /// <summary>
        /// Six-line rhyming pool, as in DeanSecondQuestion.
        /// </summary>
        public static Message DeanSixQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + "_<u>", 1, false);
            List<Word> pool = new List<Word>();

            AddWord(pool, "Unike wine you get worse with age", 0, 3);
            AddWord(pool, "This rap is easy, it'll be clutch", 1, 5);
            AddWord(pool, "At you good sir, I'd bite my thumb", 2, 4);
            AddWord(pool, "How can I expect you to follow the beat?", 3, 6);
            AddWord(pool, "You think you're iconic like Marcus Brody, but in reality your rhymes are grody", -1, 3);
            AddWord(pool, "You are as forgettable as Dean Yager, drop me now, and I'll clean up your ghost later", -1, 3);

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }
        /// <summary>
        /// Built with true as GM.Message's last argument and with no choice set, unlike the verses
        /// that have blanks.
        /// </summary>
        public static Message DeanSevenQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("You're losing now, you weak, old fool", 1, true);

            return myMessage;
        }
        /// <summary>
        /// Four lines in groups 0 to 3, all offered in random order.
        /// </summary>
        public static Message DeanEightQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + ".<u>", 1, false);
            List<Word> pool = new List<Word>();

            AddWord(pool, "Close your mouth, you'll start to drool", 0, 3);
            AddWord(pool, "Hate to say it, you'll never be cool", 1, 5);
            AddWord(pool, "In the end, you're just a tool", 2, 4);
            AddWord(pool, "Now pack your bags and get out of school", 3, 6);

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }
        /// <summary>
        /// Same two-set shape as DeanFirstQuestion: an all -1 pool first, then groups 0 to 3.
        /// </summary>
        public static Message RykerFirstQuestion()
        {
            Message myMessage = GM.Message("You think you can take me, you<u>" + "                                   " + "?<u>", 1, false);
            List<Word> pool = new List<Word>();
            AddWord(pool, "Rowdy", -1, 2);
            AddWord(pool, "Edgy", -1, 3);
            AddWord(pool, "Stupid", -1, 4);
            AddWord(pool, "Softie", -1, 5);
            Word[] fillers = new Word[4];
            FillChoices(pool, fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 285f, 0f, 300f);


            pool = new List<Word>();
            AddWord(pool, "Brute", 0, 2);
            AddWord(pool, "Punk", 1, 3);
            AddWord(pool, "Goon", 2, 4);
            AddWord(pool, "Kid", 3, 6);
            fillers = new Word[4];
            FillChoices(pool, fillers);
            shuffleChoices(fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 600f, 0f, 250f);

            return myMessage;
        }

        /// <summary>
        /// Six-line rhyming pool: groups 0 to 3 at matching indices, then two -1 lines.
        /// </summary>
        public static Message RykerSecondQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + ".<u>", 1, false);
            List<Word> pool = new List<Word>();

            AddWord(pool, "Then I'll just take my aim and shoot", 0, 3);
            AddWord(pool, "This'll be easy, you piece of junk", 1, 5);
            AddWord(pool, "Then this will be over very soon", 2, 4);
            AddWord(pool, "Your painful rhymes I'll try to rid", 3, 6);
            AddWord(pool, "You won't even feel the pain", -1, 3);
            AddWord(pool, "There's nothing here for you to take", -1, 3);

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }

        /// <summary>
        /// Two choice sets drawn without a rhymer, each from exactly four words.
        /// </summary>
        public static Message RykerThreeQuestion()
        {
            Message myMessage = GM.Message("I don't have time for " + "<u>" + "                                   " + "_</u>", 1, false);
            List<Word> pool = new List<Word>();
            AddWord(pool, "Hardcore", -1, 2);
            AddWord(pool, "Straight-up", -1, 3);
            AddWord(pool, "Tactless", -1, 4);
            AddWord(pool, "Squishy", -1, 5);
            Word[] fillers = new Word[4];
            FillChoices(pool, fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -51f, 0f, 300f);


            pool = new List<Word>();
            AddWord(pool, "Fights", 0, 2);
            AddWord(pool, "Spiels", 1, 3);
            AddWord(pool, "Gab", 2, 4);
            AddWord(pool, "Trash", 3, 6);
            fillers = new Word[4];
            FillChoices(pool, fillers);
            shuffleChoices(fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 303f, 0f, 250f);

            return myMessage;
        }

        /// <summary>
        /// One set drawn without a rhymer from six words: four in groups 0 to 3 and two in -1. Any
        /// four of the six can appear, and which groups are offered is left to chance.
        /// </summary>
        public static Message RykerFourQuestion()
        {

            Message myMessage = GM.Message("And qiite frankly, stop talkin' 'bout" + "<u>"+ "                                   " + "_</u>", 1, false);
            List<Word> pool = new List<Word>();
            AddWord(pool, "Shooting the lights", 0, 2);
            AddWord(pool, "Your darkest 'feels'", 1, 3);
            AddWord(pool, "Wanting to stab", 2, 4);
            AddWord(pool, "Burning to ash", 3, 5);
            AddWord(pool, "Your motorbike" , -1, 3);
            AddWord(pool, "Your cocaine stash", -1, 3);
            Word[] fillers = new Word[4];
            FillChoices(pool, fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 356f, 0f, 300f);

            return myMessage;
        }

        /// <summary>
        /// Four rhyming lines in groups 0 to 3, all offered.
        /// </summary>
        public static Message RykerFiveQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + "_</u>", 1, false);
            List<Word> pool = new List<Word>();

            AddWord(pool, "Y'think you're young Rick from Rick and Morty", 0, 3);
            AddWord(pool, "I bet you love Breaking Bad", 1, 5);
            AddWord(pool, "Okay, Hot Topic bargin bin", 2, 4);
            AddWord(pool, "Do you know Shadow the Hedgehog?", 3, 6);

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }


        /// <summary>
        /// Six-line rhyming pool, as in RykerSecondQuestion.
        /// </summary>
        public static Message RykerSixQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + ".</u>", 1, false);
            List<Word> pool = new List<Word>();

            AddWord(pool, "But in reality, you look forty", 0, 3);
            AddWord(pool, "But your rapping 'skills' just make me sad", 1, 5);
            AddWord(pool, "You really though that YOU could win?", 2, 4);
            AddWord(pool, "You're lookin' like you RP him, dog", 3, 6);
            AddWord(pool, "You won't even feel the pain", -1, 3);
            AddWord(pool, "There's nothing here for you to take", -1, 3);

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }

        /// <summary>
        /// No choice set; built with true like the other closing messages.
        /// </summary>
        public static Message RykerSevenQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("You're losing dude. What, getting teary?", 1, true);

            return myMessage;
        }
        /// <summary>
        /// Four lines in groups 0 to 3, all offered in random order.
        /// </summary>
        public static Message RykerEightQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + ".</u>", 1, false);
            List<Word> pool = new List<Word>();

            AddWord(pool, "'Cause I'll tell you this, I'M pretty cheery!", 0, 3);
            AddWord(pool, "Need a nap? You're looking weary", 1, 5);
            AddWord(pool, "You never stood a chance, deary", 2, 4);
            AddWord(pool, "Get out of my face, you're like from Ninja Theory", 3, 6);

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }


        /// <summary>
        /// Same two-set shape as the other opening verses; here some words carry damage 0.
        /// </summary>
        public static Message AsherFirstQuestion()
        {
            Message myMessage = GM.Message("You think you can take me, you, " + "<u>" + "                                   " + "?</u>", 1, false);
            List<Word> pool = new List<Word>();
            AddWord(pool, "Way cool", -1, 0);
            AddWord(pool, "Fussy", -1, 3);
            AddWord(pool, "Boring", -1, 5);
            AddWord(pool, "Mainstream", -1, 7);
            Word[] fillers = new Word[4];
            FillChoices(pool, fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 306f, 0f, 300f);


            pool = new List<Word>();
            AddWord(pool, "Dude", 0, 0);
            AddWord(pool, "Tot", 1, 3);
            AddWord(pool, "Clown", 2, 4);
            AddWord(pool, "Fake", 3, 6);
            fillers = new Word[4];
            FillChoices(pool, fillers);
            shuffleChoices(fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 620f, 0f, 250f);

            return myMessage;
        }

        /// <summary>
        /// Six-line rhyming pool with groups 0 to 3 first, so group numbers match indices.
        /// </summary>
        public static Message AsherSecondQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + ".</u>", 1, false);
            List<Word> pool = new List<Word>();
          
            AddWord(pool, "I’ll win this whole battle, don’t mean to be rude", 0, 3);
            AddWord(pool, "I’ll take you down with skills I brought", 1, 5);
            AddWord(pool, "I’ll just have to knock you down", 2, 4);
            AddWord(pool, "I’ll shut you up, you walking headache", 3, 6);
            AddWord(pool, "I’ll ruffle your feathers and hightail it out", -1, 3);
            AddWord(pool, "I’ll kick your beak in and win this round", -1, 3);
            
            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }

        /// <summary>
        /// Two choice sets drawn without a rhymer, each from exactly four words.
        /// </summary>
        public static Message AsherThirdQuestion()
        {
            Message myMessage = GM.Message("I don't have time for " + "<u>" + "                                   " + ".</u>", 1, false);
            List<Word> pool = new List<Word>();
            AddWord(pool, "Ambitious", -1, 2);
            AddWord(pool, "Persistent", -1, 3);
            AddWord(pool, "Tactless", -1, 4);
            AddWord(pool, "Intolerant", -1, 5);
            Word[] fillers = new Word[4];
            FillChoices(pool, fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -50f, 0f, 300f);


            pool = new List<Word>();
            AddWord(pool, "Talking", 0, 2);
            AddWord(pool, "Reports", 1, 3);
            AddWord(pool, "Chit-chat", 2, 4);
            AddWord(pool, "Diction", 3, 6);
            fillers = new Word[4];
            FillChoices(pool, fillers);
            shuffleChoices(fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 264f, 0f, 250f);

            return myMessage;
        }

        /// <summary>
        /// A single rhyming set from six entries, with groups 0 to 3 at indices 0 to 3.
        /// </summary>
        public static Message AsherFourthQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("And quite frankly, stop talkin’ ‘bout " + "<u>"+ "                       " + ".</u>", 1, false);
            List<Word> pool = new List<Word>();
            AddWord(pool, "your Insta-stalking", 0, 3);
            AddWord(pool, "Lindsay in court", 1, 5);
            AddWord(pool, "your purebred cats", 2, 4);
            AddWord(pool, "freakin’ Pulp Fiction", 3, 6);
            AddWord(pool, "rolling your blunts", -1, 3);
            AddWord(pool, "your real typewriter", -1, 3);

            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 441f, 0f, 400f);

            return myMessage;
        }

        /// <summary>
        /// Two blanks inside one sentence, each filled by its own choice set; both pools have four
        /// words and are drawn without a rhymer.
        /// </summary>
        public static Message AsherFifthQuestion()
        {
            Message myMessage = GM.Message("You're a "+ "<u>_" + "          " + "<u> and I'm a " + "<u>          </u>.", 1, false);
            List<Word> pool = new List<Word>();
            AddWord(pool, "Gem", -1, 2);
            AddWord(pool, "Kid", -1, 3);
            AddWord(pool, "Dunce", -1, 4);
            AddWord(pool, "Sheep", -1, 5);
            Word[] fillers = new Word[4];
            FillChoices(pool, fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -460f, 0f, 214f);


            pool = new List<Word>();
            AddWord(pool, "Man", 0, 2);
            AddWord(pool, "Boss", 1, 3);
            AddWord(pool, "Beast", 2, 4);
            AddWord(pool, "Storm", 3, 6);
            fillers = new Word[4];
            FillChoices(pool, fillers);
            shuffleChoices(fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], 24f, 0f, 177f);

            return myMessage;
        }

        /// <summary>
        /// Six-line rhyming pool, groups 0 to 3 first.
        /// </summary>
        public static Message AsherSixthQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("<u>" + "                                                 " + ".</u>", 1, false);
            List<Word> pool = new List<Word>();
            
            AddWord(pool, "I've been wiping the floor with you since we began", 0, 3);
            AddWord(pool, "I'm Revved up and your're at a loss", 1, 5);
            AddWord(pool, "I'm Killing this, to say in the very least", 2, 4);
            AddWord(pool, "I'll send you back crying to your dorm", 3, 6);
            AddWord(pool, "I'll take my win and be on my way", -1, 3);
            AddWord(pool, "I'll let you get back to your fresh kale", -1, 3);
            
            Word[] fillers = new Word[4];
            FillChoices(pool, fillers, rhyme);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -450f, 0f, 1000f);

            return myMessage;
        }

        /// <summary>
        /// The four entries hold groups 0, 2, 3 and -1, so group numbers do not match indices
        /// (index 1 holds group 2). No rhymer is passed, so FillChoices never indexes by group here
        /// and simply shows all four in random order.
        /// </summary>
        public static Message AsherSeventhQuestion()
        {
            Message myMessage = GM.Message("You talk and talk, but " + "<u>" + "                " + ".</u>", 1, false);
            List<Word> pool = new List<Word>();
            AddWord(pool, "I gotta run", 0, 3);
            AddWord(pool, "I'd rather be done", 2, 4);
            AddWord(pool, "It never begun", 3, 6);
            AddWord(pool, "Style- you have none", -1, 3);
            Word[] fillers = new Word[4];
            FillChoices(pool, fillers);
            myMessage.AddChoice(fillers[0], fillers[1], fillers[2], fillers[3], -34f, 0f, 270f);

            return myMessage;
        }

        /// <summary>
        /// Closing message with no choice set, built with true.
        /// </summary>
        public static Message AsherEighthQuestion()
        {
            Word rhyme = getRhyme();
            Message myMessage = GM.Message("It's over man I've already won.", 1, true);

            return myMessage;
        }

        /// <summary>
        /// Returns GetLastWord1 unless it is in group -1; in that case it returns GetLastWord2 as
        /// is. For example, if GetLastWord1 is a group -1 word and GetLastWord2 is a group-2 word,
        /// the group-2 word is returned. The result is null only when GetLastWord1 is null, and a
        /// null rhymer makes FillChoices draw at random.
        /// </summary>
        public static Word getRhyme()
        {
            if (GM.GetLastWord1() == null)
            {
                return null;
            }
            else if (GM.GetLastWord1().rhymeGroup == -1)
            {
                return GM.GetLastWord2();
            }
            else
            {
                return GM.GetLastWord1();
            }
        }

        /// <summary>
        /// Fills all four slots of words with distinct pool entries and removes each one from pool,
        /// so the caller's list loses four entries; pool must hold at least four. With a rhymer,
        /// slot 0 is pool[rhymer.rhymeGroup], so that group must be an in-range index. For example,
        /// a six-entry pool and rhymer group 2 gives entry 2 plus three of the remaining five. The
        /// final shuffle moves the rhyming word out of slot 0.
        /// </summary>
        public static void FillChoices(List<Word> pool, Word[] words, Word rhymer = null)
        {
            if(rhymer != null)
            {
                words[0] = pool[rhymer.rhymeGroup];
            }
            else
            {
                // Random.Range with int arguments excludes the maximum, so this yields 0 to
                // Count-1.
                words[0] = pool[UnityEngine.Random.Range(0, pool.Count)];
            }
            // Word does not override Equals, so removal is by reference; taking the drawn instance
            // out keeps it from being drawn again.
            pool.Remove(words[0]);

            // Each draw uses the shrunken Count: from a six-entry pool the next three draws choose
            // among 5, then 4, then 3.
            words[1] = pool[UnityEngine.Random.Range(0, pool.Count)];
            pool.Remove(words[1]);

            words[2] = pool[UnityEngine.Random.Range(0, pool.Count)];
            pool.Remove(words[2]);

            words[3] = pool[UnityEngine.Random.Range(0, pool.Count)];
            pool.Remove(words[3]);

            shuffleChoices(words);
        }

        /// <summary>
        /// Uses the single-damage Word constructor, so the same damage value applies against every
        /// enemy.
        /// </summary>
        public static void AddWord(List<Word> pool, string word, int rhymeGroup, int damage)
        {
            pool.Add(new Word(word, rhymeGroup, damage));
        }

        /// <summary>
        /// Fisher-Yates shuffle, done in place. Range(0, i--) reads i before the decrement, so
        /// index lies between 0 and the new i, inclusive, and slot i is swapped with it. For four
        /// words, slot 3 gets a pick from 0-3, slot 2 from 0-2 and slot 1 from 0-1, then the loop
        /// stops at i == 1. Length 0 or 1 is left unchanged.
        /// </summary>
        public static void shuffleChoices(Word[] words)
        {
            int i = words.Length;
            while (i > 1)
            {

                int index = UnityEngine.Random.Range(0, i--);


                Word temp = words[i];
                words[i] = words[index];
                words[index] = temp;
            }
        }
	}
}
