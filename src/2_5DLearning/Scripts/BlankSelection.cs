/*
 * A clickable blank whose first accepted click runs its click delegate, which includes SetChoices,
 * added in Start. SetChoices opens a GM.Choice panel with the blank's four words. The chosen word
 * goes to every callback added through AddMessageCallback, and SetText shows that word's name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

namespace IXMENIX
{
    public class BlankSelection : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Both delegates start from empty static methods, so they can be invoked even when nothing
        /// else was added.
        /// </summary>
        System.Action whenClicked = EmptyFunction;
        private bool clicked = false;

        public System.Action<Word> messageCallback = EmptyAction;

        public Word choice1;

        public Word choice2;

        public Word choice3;

        public Word choice4;
    
        [SerializeField]
        TextMeshProUGUI text;

        // Start is called before the first frame update
        void Start()
        {
            whenClicked += SetChoices;
            text.text = string.Empty;
        }


        public void AddClickEvent(System.Action click)
        {
            whenClicked += click;
        }

        void SetChoices()
        {
            GM.Choice(choice1, choice2, choice3, choice4, ActionTake);
        }

        public void AddMessageCallback(System.Action<Word> callback)
        {
            messageCallback += callback;
        }

        static void EmptyAction(Word w)
        {

        }

        void ActionTake(Word result)
        {
            messageCallback(result);
        }

        public void SetText(Word w)
        {
            text.text = w.wordName;
        }


        // Update is called once per frame
        void Update()
        {

        }

        static void EmptyFunction()
        {

        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Clicks made while Message.PickingWord is set are ignored and do not use up the
            // single allowed click.
            if (!clicked && !Message.PickingWord) // only do this ONCE
            {
                whenClicked();

                clicked = true;
            }
        }
    }
}
