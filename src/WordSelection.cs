/*
 * Unity UI handler that shows a Word in a TextMeshPro label, enlarges the text while hovered, and
 * passes the stored Word to the registered callbacks on click; clickable gates both the hover
 * growth and the click.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace IXMENIX
{
    public class WordSelection : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        public delegate void Callback(Word w);

        private TextMeshProUGUI text;
        private Word savedWord;
        private float base_size = 40;

        /// <summary>
        /// Starts as a no-op, so the delegate is never null when a click invokes it; AddClickEvent
        /// combines further handlers, and all of them run on each click.
        /// </summary>
        private System.Action<Word> clickAction = EmptyAction;
        public bool clickable = true;

        void Awake()
        {
            text = gameObject.GetComponent<TextMeshProUGUI>();
            // Read from the label so hover scales its real size, e.g. 40 becomes 44; exit restores
            // it even when clickable is false.
            base_size = text.fontSize;
        }

        void Update()
        {
        }

        public void AddClickEvent(System.Action<Word> c)
        {
            clickAction += c;
        }

        private static void EmptyAction(Word w)
        {
        }

        /// <summary>
        /// Requires Awake to have run, since text is assigned there.
        /// </summary>
        public void SetWord(Word w)
        {
            savedWord = w;
            text.text = w.wordName;
        }

        public void OnPointerEnter(PointerEventData ev)
        {
            if (clickable)
            {
                text.fontSize = base_size * 1.10f;
            }
        }

        public void OnPointerExit(PointerEventData ev)
        {
            text.fontSize = base_size;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (clickable)
            {
                clickAction(savedWord);
            }
        }
    }
}
