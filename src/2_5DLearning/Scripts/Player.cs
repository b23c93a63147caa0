/*
 * Tracks the player's recent words and a rhyme multiplier. checkRhymes compares a new word with
 * the stored ones, adjusts the multiplier, then records the word through addWord.
 */
using UnityEngine;


namespace IXMENIX
{
    public class Player : Character
    {

        [SerializeField]
        private Word[] words;
        [SerializeField]
        private Line[] lines;

        public int multiplier;

        public Word[] previousWord = new Word[3];

        int wordCount = 0;

        public void addWord(Word toAdd)
        {
            // Every third word (counts 0, 3, 6…) starts a fresh empty array, so stored words fill
            // slots 0–2 and then start over.
            if(wordCount%3 == 0)
            {
                previousWord = new Word[3];
            }

            for (int i = 0; i < 3; i++)
            {
                // The word goes into the first empty slot only.
                if(previousWord[i] == null)
                {
                    previousWord[i] = toAdd;
                    break;
                }
            }

            wordCount++;

        }

        public void checkRhymes(Word toRhyme)
        {
            for (int i = 0; i < 3; i++)
            {
                // Each stored word that rhymes adds one, and the reset to 1 happens only when slot
                // 2 is filled and does not rhyme. For example, with [A, B, empty] and a word that
                // rhymes only with A, the multiplier rises by one and is not reset.
                if(previousWord[i] != null)
                {
                    if (Word.rhymes(toRhyme, previousWord[i]))
                    {
                        multiplier++;
                    }
                    else
                    {
                        if(i == 2)
                        {
                            multiplier = 1;
                         
                        }
                    }

                }
            }
            addWord(toRhyme);

        }




    }
}
