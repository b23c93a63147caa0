/*
 * Holds the four word slots of one list. SetChoices fills each slot and routes its click to
 * WordPicked, which turns off all four, hands the picked word to the stored callback and then
 * destroys the list.
 */
using UnityEngine;

namespace IXMENIX
{
    public class Choices : MonoBehaviour
    {
        [SerializeField]
        private WordSelection word1;
        [SerializeField]
        private WordSelection word2;
        [SerializeField]
        private WordSelection word3;
        [SerializeField]
        private WordSelection word4;

        /// <summary>
        /// Stored by SetChoices and called once by WordPicked, so SetChoices must run before any
        /// word can be picked.
        /// </summary>
        private System.Action<Word> callback;

        public void SetChoices(Word c1, Word c2, Word c3, Word c4, System.Action<Word> callback)
        {
            this.callback = callback;

            word1.SetWord(c1);
            word2.SetWord(c2);
            word3.SetWord(c3);
            word4.SetWord(c4);

            word1.AddClickEvent(WordPicked);
            word2.AddClickEvent(WordPicked);
            word3.AddClickEvent(WordPicked);
            word4.AddClickEvent(WordPicked);
        }

        void WordPicked(Word w)
        {
            // only one pick per list
            word1.clickable = false;
            word2.clickable = false;
            word3.clickable = false;
            word4.clickable = false;

            // The callback runs before Destroy, so it still sees this list in the scene.
            callback(w);

            Destroy(gameObject);
        }
    }
}
