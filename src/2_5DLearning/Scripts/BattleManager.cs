/*
 * Runs a rap-battle scene as a chain of dialogue messages. Each message made through GM.Message
 * has its next step registered with AddRemoveEvent, so control moves in order: the intro lines
 * (PreBattle), the enemy's pre-battle lines, alternating enemy verses and player responses, the
 * after-battle lines, then ChangeEnemy, which loads the next opponent and starts the chain again.
 * Two Dancing components animate the enemy and player images: they slide them in and out with a
 * fade and bob whichever one holds the dancing flag. The verse and line counters are state shared
 * across these steps, and ChangeEnemy resets them between fights.
 */
using UnityEngine;
using UnityEngine.UI;
using IXMENIX;

// the editor was unhappy about making a new file for this
public class Dancing : MonoBehaviour
{
    /// <summary>
    /// Seconds elapsed since start; multiplied by BPM it gives the phase of the dance sine waves.
    /// </summary>
    float bopping = 0;

    /// <summary>
    /// Set by BattleManager to choose which character bobs; when false and not animating, the image
    /// eases back to home.
    /// </summary>
    public bool dancing;

    [SerializeField]
    private Image img;
    private RectTransform rect;

    /// <summary>
    /// Dance swing sizes in position units: ±75 sideways, 0 to 25 upward.
    /// </summary>
    private float x_range = 75;
    private float y_range = 25;
    /// <summary>
    /// Overwritten by SetBPM in Start, so it holds the converted phase multiplier rather than beats
    /// per minute.
    /// </summary>
    private float BPM = 70;

    /// <summary>
    /// Resting position captured in Start; dancing, entering and exiting all offset from it.
    /// </summary>
    Vector3 home = Vector3.zero;

    private void Start()
    {
        img = GetComponent<Image>();
        rect = GetComponent<RectTransform>();
        home = transform.position;

        SetBPM(70);
    }

    void Update()
    {
        // Enter and exit animations run first and block both the dance branch and the return-home
        // branch below.
        if (entering)
        {
            HandleEntering();
        }

        if (exiting)
        {
            HandleExiting();
        }

        bopping += Time.deltaTime;

        if (dancing && !entering && !exiting)
        {
            
            // With SetBPM(70) the phase is t × about 5.39, so one full sideways swing takes about
            // 1.17 s. The absolute cosine keeps the vertical offset between 0 and 25, giving two
            // upward bobs per swing.
            float bx = Mathf.Sin(bopping * BPM) * x_range;
            float by = Mathf.Abs(Mathf.Cos(bopping * BPM)) * y_range;

            Vector3 danceSpace = home + new Vector3(bx, by, 0);

            if (Vector3.Distance(transform.position, danceSpace) > 0.1f)
            {
                // Slerp by 0.5 moves halfway to the target each frame, so the image trails the
                // curve instead of snapping to it.
                transform.position = Vector3.Slerp(transform.position, danceSpace, 0.5f);
            }
        }

        if (!dancing && !entering && !exiting)
        {
            if (Vector3.Distance(transform.position, home) > 0.1f)
            {
                // Eases home by a frame-rate-scaled fraction (2.5 × deltaTime) and stops once
                // within 0.1 units.
                rect.position = Vector3.Slerp(transform.position, home, 5.0f * 0.5f * Time.deltaTime);
            }   
        }

    }

    private bool entering = false; // it's howllling time!
    private bool exiting = false; // heading back to the pack :()

    /// <summary>
    /// Progress values that rise from 0 to 1 over one second of deltaTime.
    /// </summary>
    private float exitAmount;
    private float enterAmount;

    public void EnterStage()
    {
        // A repeat call while already entering is ignored, so the animation is not restarted
        // midway.
        if (entering)
        {
            return;
        }

        entering = true;
        enterAmount = 0;

        Debug.Log("Joins the fray!");
    }

    public void FadeAway()
    {
        if (exiting)
        {
            return;
        }

        exiting = true;
        exitAmount = 0;
    }

    private void HandleEntering()
    {
        enterAmount += Time.deltaTime;

        // The offset shrinks linearly to zero: at enterAmount 0.5 the target is home + (-50, -300)
        // and alpha is 0.5.
        float bx = (1 - enterAmount) * -100;
        float by = (1 - enterAmount) * -600;

        Vector3 danceSpace = home + new Vector3(bx, by, 0);

        if (Vector3.Distance(transform.position, danceSpace) > 0.1f)
        {
            transform.position = Vector3.Slerp(transform.position, danceSpace, 0.5f);
        }

        SetAlpha(enterAmount);

        // Clamping and clearing the flag hands control back to the dance or return-home logic in
        // Update.
        if (enterAmount >= 1)
        {
            enterAmount = 1;
            entering = false;
        }
    }

    private void HandleExiting()
    {
        exitAmount += Time.deltaTime;

        // Mirror of entering: the offset grows from zero to (-100, -600) while alpha falls from 1
        // to 0.
        float bx = (exitAmount) * -100;
        float by = (exitAmount) * -600;

        Vector3 danceSpace = home + new Vector3(bx, by, 0);

        if (Vector3.Distance(transform.position, danceSpace) > 0.1f)
        {
            transform.position = Vector3.Slerp(transform.position, danceSpace, 0.5f);
        }

        SetAlpha(1 - exitAmount);

        if (exitAmount >= 1)
        {
            // Sets alpha to exactly 0, since the last step's 1 - exitAmount can overshoot below
            // zero; afterward Update's other branches move the still-invisible image again.
            SetAlpha(0);
            exitAmount = 1;
            exiting = false;
        }
    }

    public void SetAlpha(float a)
    {
        // Color is a struct, so it is copied, edited and written back.
        Color c = img.color;
        c.a = a;
        img.color = c;
    }

    public void SetBPM(float bpm)
    {
        // Computes seconds per beat times 2π: 70 gives (60/70) × 2π ≈ 5.39, which Update uses as
        // the multiplier on elapsed seconds.
        BPM = (1.0f / bpm) * 60 * Mathf.PI * 2;
    }
}

namespace IXMENIX
{
    public class BattleManager : MonoBehaviour
    {
        /// <summary>
        /// Opponents in fight order; ChangeEnemy uses currentFight to pick among the first three.
        /// </summary>
        [SerializeField]
        private Enemy firstEnemy;
        [SerializeField]
        private Enemy secondEnemy;
        [SerializeField]
        private Enemy thirdEnemy;
        [SerializeField]
        private Enemy fourthEnemy;

        /// <summary>
        /// Opponent whose lines are being shown; Start sets it to firstEnemy.
        /// </summary>
        private Enemy currentEnemy;

        [SerializeField]
        private Image enemyImage;

        [SerializeField]
        private Dancing dancingEnemy;

        [SerializeField]
        private Dancing dancingPlayer;

        [SerializeField]
        private Sprite neutralDialogueBG;

        /// <summary>
        /// Indexes of the next line to show from the enemy's verses, the player responses, and the
        /// pre-battle and after-battle arrays.
        /// </summary>
        private int currentEnemyVerse;
        private int currentPlayerVerse;
        private int beforeCount;
        private int afterCount;

        /// <summary>
        /// Counts completed fights: 1 and 2 select the second and third enemy, and any higher value
        /// ends the game.
        /// </summary>
        private int currentFight;

        [SerializeField]
        private AudioClip RecordScratch;

        private int BattleDelta = 0;

        private AudioSource audioSource;

        /// <summary>
        /// Step in the four intro messages; once it passes 3, PreBattle hands over to the first
        /// enemy.
        /// </summary>
        private int preBattle = 0;

        /// <summary>
        /// Shared by NextEnemyResponse and NextPlayerAction; flipping it on every line makes each
        /// side speak two lines before the turn passes.
        /// </summary>
        private bool firstLine = true;

        private void Start()
        {
            audioSource = this.gameObject.GetComponent<AudioSource>();
            currentEnemy = firstEnemy;
        }

        // Update is called once per frame
        void Update()
        {

        }

        // next fight
        void ChangeEnemy()
        {
            currentFight++;

            if (currentFight == 1)
            {
                currentEnemy = secondEnemy;
            }

            if (currentFight == 2)
            {
                currentEnemy = thirdEnemy;
            }

            if (currentFight > 2)
            {
                // The final screen passes false for removeOnClick and registers no follow-up, so
                // the message chain stops here.
                Message gameOverMessage = GM.Message("Thanks for playing!\nFinal score " + GM.points, 0, false);
                gameOverMessage.SetBackground(neutralDialogueBG);
                return; // NO MORE ENEMIES, USER WINS
            }

            // do some basic reset
            BattleDelta = 0;
            // firstLine is not among these resets, so the two-line turn pattern continues from
            // where the previous fight left it.
            currentEnemyVerse = 0;
            currentPlayerVerse = 0;
            beforeCount = 0;
            afterCount = 0;

            enemyImage.sprite = currentEnemy.graphic;

            audioSource.clip = currentEnemy.themeSong;
            audioSource.Play();
            // PlayOneShot layers the scratch over the new theme rather than replacing the clip.
            audioSource.PlayOneShot(RecordScratch);

            NextBeforeBattle();
        }

        public void StartBattle()
        {
            // Both dancers start invisible and appear only through EnterStage later in the
            // sequence.
            dancingEnemy.SetAlpha(0);
            dancingPlayer.SetAlpha(0);

            PreBattle();

            dancingPlayer.dancing = true;
            dancingEnemy.dancing = false;
        }

        void PreBattle()
        {
            string welcome =
            "Welcome to Beans n’ Beats, the underground meeting ground of coffee and rap!";         
            
            string commence =
            "We’re about to commence our weekly Rap Battle Open Mic night.";
            
            string we_have_lined_up =
            "We have quite a cast of characters lining up!";               
            
            string dog =
            "You there! Dog! You go on up!";    

            Message preBattleMessage = null;

            // Cases 0–3 show the intro lines in order; any later value leaves the message null.
            switch (preBattle)
            {
                case 0:
                preBattleMessage = GM.Message(welcome, 1);
                break;
                
                case 1:
                preBattleMessage = GM.Message(commence, 1);
                break;

                case 2:
                preBattleMessage = GM.Message(we_have_lined_up, 1);
                break;

                case 3:
                preBattleMessage = GM.Message(dog, 1);
                break;
            }

            if (preBattleMessage != null)
            {
                // PreBattle runs again from this message's remove event, so preBattle advances by
                // one for each intro line.
                preBattleMessage.AddRemoveEvent(PreBattle);
            }
            else
            {
                // After the fourth intro line, the first enemy's pre-battle lines start and the
                // player slides in.
                NextBeforeBattle();
                dancingPlayer.EnterStage();
            }

            preBattle++;
        }

        void NextBeforeBattle()
        {
            // The enemy enters as its last pre-battle line appears: with three lines, that is at
            // beforeCount 2. An empty array skips the entrance.
            if (beforeCount == currentEnemy.preBattleLines.Length - 1)
            {
                dancingEnemy.EnterStage();
            }

            // Once every pre-battle line has been shown, the verse exchange begins.
            if (beforeCount >= currentEnemy.preBattleLines.Length)
            {
                NextEnemyResponse();
                return;
            }

            Message message = GM.Message(currentEnemy.preBattleLines[beforeCount], 1); // font 1 screams real.
            // Registering itself makes each closed message show the next line.
            message.AddRemoveEvent(NextBeforeBattle);
            message.SetBackground(neutralDialogueBG);

            beforeCount++;
        }

        void NextAfterBattle()
        {
            // With all after-battle lines shown, the next fight is loaded.
            if (afterCount >= currentEnemy.afterBattleLines.Length)
            {
                ChangeEnemy();
                return; // NO NEXT LINE / BATTLE OVER
            }

            // The first after-battle line also starts an exit. The player fades if CheckGameOver
            // is true, and that branch returns before showing the line; otherwise the enemy fades.
            if (afterCount == 0)
            {
                //perform exit behavior
                if (CheckGameOver())
                {
                    dancingPlayer.FadeAway();
                    return;
                }
                else
                {
                    dancingEnemy.FadeAway();
                }

            }

            Message message = GM.Message(currentEnemy.afterBattleLines[afterCount], 1);
            message.AddRemoveEvent(NextAfterBattle);
            message.SetBackground(neutralDialogueBG);


            afterCount++;
        }

        bool CheckGameOver()
        {
            return false;
        }

        // Battle System
        void NextEnemyResponse()
        {
            // The enemy bops while its verse is on screen.
            dancingPlayer.dancing = false;
            dancingEnemy.dancing = true;

            if (currentEnemyVerse < currentEnemy.lines.Length)
            {
                string message = currentEnemy.lines[currentEnemyVerse];
                Message line = GM.Message(message, currentEnemy.fontID);
                currentEnemyVerse++;


                // Trace from firstLine true: enemy verse 1 chains another enemy verse and verse 2
                // chains the player. Player responses 1 and 2 then chain the player and then the
                // enemy, so turns alternate in pairs.
                if (firstLine)
                {
                    line.AddRemoveEvent(NextEnemyResponse);
                }
                else
                {
                    line.AddRemoveEvent(NextPlayerAction);
                }
                firstLine = !firstLine;

                // Without a windowBG the message keeps its default background.
                if (currentEnemy.windowBG != null)
                {
                    line.SetBackground(currentEnemy.windowBG);
                }
                return;
            }
            else
            {
                // Out of verses: both dancers stop and the after-battle lines take over.
                dancingPlayer.dancing = false;
                dancingEnemy.dancing = false;

                NextAfterBattle();
                return;
            }

            
        }

        void NextPlayerAction()
        {
            // A null response ends the battle, the same way running out of enemy verses does.
            Message responseMsg = PlayerResponses.RequestQuestion(currentPlayerVerse, currentEnemy);

            if (responseMsg == null)
            {
                //end battle
                NextAfterBattle();

                // The flags are cleared after NextAfterBattle returns, so they override anything
                // that call chain set.
                dancingPlayer.dancing = false;
                dancingEnemy.dancing = false;
            }
            else
            {
                if (firstLine)
                {
                    responseMsg.AddRemoveEvent(NextPlayerAction);
                }
                else
                {
                    responseMsg.AddRemoveEvent(NextEnemyResponse);
                }
                firstLine = !firstLine;

                currentPlayerVerse++;

                // The player bops while its response is up.
                dancingPlayer.dancing = true;
                dancingEnemy.dancing = false;
            }

        }
    }
}
