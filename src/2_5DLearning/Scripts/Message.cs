/*
 * A clickable UI message box that can hold up to two fill-in blanks, each offering four Word
 * choices. AddChoice fills in and places blank1, then blank2. When a blank reports a chosen word,
 * the word is stored through GM and the count of open blanks drops. Once none are open, a
 * coroutine plays "flee", runs the filled callbacks and adds the words' rawDamage to GM.points.
 * PickingWord is static, so every message shares it: a blank click sets it and a chosen word
 * clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

namespace IXMENIX
{
    public class Message : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private TextMeshProUGUI text;
        private Animator anim;
        [SerializeField]
        private TMP_FontAsset[] fonts;

        [SerializeField]
        private BlankSelection blank1;
        [SerializeField]
        private BlankSelection blank2;
        /// <summary>
        /// Counts up as AddChoice adds blanks and down as they are filled, so it is both the next
        /// blank's index and the number still open.
        /// </summary>
        private int choices = 0;

        public delegate void ClickDelegate();
        public delegate void RemovedDelegate();

        [SerializeField]
        private Image backgroundImage;

        private float invul = 0.5f;

        public bool removeWhenClicked = true;

        public static bool PickingWord = false;

        /// <summary>
        /// Each delegate starts with an empty method, so invoking it works even when no callback
        /// was added.
        /// </summary>
        private ClickDelegate whenClicked = EmptyFunction;
        private RemovedDelegate whenRemoved = EmptyFunction;
        private System.Action whenBlanksFilled = EmptyAction;

        private void Awake() 
        {
            anim = GetComponent<Animator>();

            blank1.gameObject.SetActive(false);
            blank2.gameObject.SetActive(false);
        }

        public void AddClickEvent( ClickDelegate cl)
        {
            whenClicked += cl;
        }

        public void AddRemoveEvent( RemovedDelegate removed)
        {
            whenRemoved += removed;
        }

        public void AddFilledEvent(System.Action fill)
        {
            whenBlanksFilled += fill;
        }

        static void EmptyAction()
        {

        }

        public void SetBackground( Sprite bg)
        {
            backgroundImage.sprite = bg;
        }

        /// <summary>
        /// Width replaces only sizeDelta.x. x replaces the horizontal anchored position, while y is
        /// added to the current vertical one: from (0, 20), x=100 and y=5 give (100, 25). A third
        /// call logs and changes nothing.
        /// </summary>
        public void AddChoice(Word c1, Word c2, Word c3, Word c4, float x, float y = 0, float width = 250f)
        {
            BlankSelection chosenBlank = null;
            if (choices == 0)
                chosenBlank = blank1;
            else if (choices == 1)
                chosenBlank = blank2;
            else
            {
                Debug.Log("Too many blanks!");
                return; 
            }

            chosenBlank.choice1 = c1;
            chosenBlank.choice2 = c2;
            chosenBlank.choice3 = c3;
            chosenBlank.choice4 = c4;
            

            chosenBlank.gameObject.SetActive(true);

            RectTransform rectTransform = chosenBlank.gameObject.GetComponent<RectTransform>();

            rectTransform.sizeDelta = new Vector2(width, rectTransform.sizeDelta.y);
            rectTransform.anchoredPosition = new Vector2(x, rectTransform.anchoredPosition.y) + new Vector2(0f, y);

            // choices still holds the value from before the increment, so the first blank reports
            // to BlankOneFilled and the second to BlankTwoFilled.
            if (choices == 0)
            {
                chosenBlank.AddMessageCallback(BlankOneFilled);
            }
            else
            {
                chosenBlank.AddMessageCallback(BlankTwoFilled);
            }

            chosenBlank.AddClickEvent(WhenBlankIsClicked);

            choices++;
        }

        void WhenBlankIsClicked()
        {
            Message.PickingWord = true;
        }

        void BlankOneFilled(Word w)
        {
            PickingWord = false;

            GM.SetLastWord1(w);

            // With two blanks, choices starts at 2. The first fill leaves 1 and shows the word in
            // its blank. The second reaches 0 and starts scoring instead of calling SetText.
            choices--;
            if (choices == 0)
            {
                StartCoroutine(BlanksFilled());
                return;
            }
            else
            {
                blank1.SetText(w);
            }
        }

        void BlankTwoFilled(Word w)
        {
            PickingWord = false;

            GM.SetLastWord2(w);

            choices--;
            if (choices == 0)
            {
                StartCoroutine(BlanksFilled());
                return;
            }
            else
            {
                blank2.SetText(w);
            }
        }

        IEnumerator BlanksFilled()
        {
            // Scoring and the flee trigger wait 0.3 seconds after the last blank is filled.
            yield return new WaitForSeconds(0.3f);

            anim.SetTrigger("flee");
            whenBlanksFilled();

            Word w1 = GM.GetLastWord1();
            Word w2 = GM.GetLastWord2();

            if (w1 != null)
            {
                GM.points += w1.rawDamage;

                // A rhymeGroup of -1 adds rawDamage twice, so rawDamage 3 scores 6.
                if (w1.rhymeGroup == -1) // SCHMOOE
                {
                    GM.points += w1.rawDamage;
                }
            }

            // Awake hides blank2 and only a second AddChoice call shows it, so the second word
            // scores only when there were two blanks. w1 has no such check.
            if (w2 != null && blank2.gameObject.activeSelf)
            {
                GM.points += w2.rawDamage;

                if (w2.rhymeGroup == -1) // SCHMOOE
                {
                    GM.points += w2.rawDamage;
                }
            }
        }

        static void EmptyFunction()
        {

        }

        // Update is called once per frame
        void Update()
        {
            invul -= Time.deltaTime;
        }

        public void SetFont(int id)
        {
            // Valid ids run from 0 to fonts.Length - 1. Any other id logs an error and keeps the
            // current font.
            if (id < 0 || id >= fonts.Length)
            {
                Debug.LogError("You goofed font id!");
                return;
            }

            text.font = fonts[id];
        }

        public void SetText(string msg)
        {
            
            text.text = msg;
        }
        public void OnPointerClick(PointerEventData eventData)
        {
            // This flag gates only the flee trigger; the click callbacks run either way.
            if (removeWhenClicked)
            {
                anim.SetTrigger("flee");
            }

            whenClicked();
        }

        public void RemoveMessage()
        {
            // Removal callbacks run before Destroy is requested on the object.
            whenRemoved();

            Destroy(gameObject);
        }
    }
}
