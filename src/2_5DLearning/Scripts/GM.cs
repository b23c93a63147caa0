/*
 * Acts as a static entry point to one scene object. Start stores the instance and then starts the
 * battle, and the static Message, Choice and last-word methods all go through that stored
 * instance. Messages and choice panels are instantiated from prefabs and parented under
 * messageDad.
 */
using UnityEngine;

namespace IXMENIX
{
    public class GM : MonoBehaviour
    {
        private static GM instance;

        private BattleManager battleManager;

        public GameObject messageDad;
        [SerializeField]
        private GameObject messagePrefab;

        [SerializeField]
        private GameObject choicesPrefab;

        public static float points = 0;

        private Word lastWord_1;
        private Word lastWord_2;

        /// <summary>
        /// These static accessors need Start to have run, since they dereference instance.
        /// </summary>
        public static void SetLastWord1(Word w)
        {
            instance.lastWord_1 = w;
        }

        public static void SetLastWord2(Word w)
        {
            instance.lastWord_2 = w;
        }

        public static Word GetLastWord1()
        {
            return instance.lastWord_1;
        }

        public static Word GetLastWord2()
        {
            return instance.lastWord_2;
        }

        // Start is called before the first frame update
        void Start()
        {
            battleManager = GetComponent<BattleManager>();
            // The instance must be set before StartBattle, because the battle immediately calls
            // GM.Message, which reads it.
            instance = this;

            battleManager.StartBattle();

            // points is static, so it keeps its value across scene loads and is zeroed here.
            points = 0;
        }

        public static Message Message(string text, int font_id, bool removeOnClick = true)
        {
            return instance.NewMessage(text, font_id, removeOnClick);
        }

        private Message NewMessage(string text, int font_id, bool removeOnClick = true)
        {
            GameObject instantiated = Instantiate(messagePrefab); 
            // Parented under messageDad, so each new message appears in that container.
            instantiated.transform.SetParent(messageDad.transform);
            Message message = instantiated.GetComponent<Message>();
            //sets text and font
            message.SetText(text);
            message.SetFont(font_id);

            // false keeps the message on screen after a click, as ChangeEnemy's final message
            // uses.
            message.removeWhenClicked = removeOnClick;

            return message;
        }

        // ALWAYS choice 1 FIRST then choice 2
        public static Choices Choice(Word c1, Word c2, Word c3, Word c4, System.Action<Word> callback)
        {
            return instance.NewChoices(c1, c2, c3, c4, callback);
        }

        private Choices NewChoices(Word c1, Word c2, Word c3, Word c4, System.Action<Word> callback)
        {
            GameObject instantiated = Instantiate(choicesPrefab); 
            instantiated.transform.SetParent(messageDad.transform);

            Choices c = instantiated.GetComponent<Choices>();
            // The four words are forwarded to Choices.SetChoices in the order given.
            c.SetChoices(c1, c2, c3, c4, callback);

            return c;
        }


        // Update is called once per frame
        void Update()
        {

        }
    }
}
