/*
 * Drives one gameplay scene. Start activates only the level object chosen by Har.currentLvl and
 * moves the player (and for levels 2–4 a duck house) onto that level's marker transforms, then
 * lays out GUI rectangles as fractions of the screen size. Update counts down the message timer,
 * sets Har.GameState to 1 when the level's finish condition holds, and on level 5 spawns stars and
 * ticks a once-per-second countdown. OnGUI draws the play HUD while GameState is 0 and a results
 * screen while it is 1, where Ok saves improved scores and stars to PlayerPrefs and loads the Men
 * scene.
 */
using System;
using UnityEngine;

[Serializable]
public class InGame : MonoBehaviour
{
    /// <summary>
    /// Ok button on the results screen, in the bottom fifth of the screen, shared by every level.
    /// </summary>
    private Rect OkayIn;

    private Rect PointsLvl;

    private Rect SmallStar5lvl;

    private Rect TimeLvl;

    /// <summary>
    /// Square in the top-left corner sized from screen height alone, so it stays square on any
    /// aspect ratio; clicking it flips SmallCamera.CamOff.
    /// </summary>
    private Rect SecondCamR;

    private Rect MessegeR;

    /// <summary>
    /// Frames left before the current message is cleared; Update subtracts one per frame and OnGUI
    /// blanks messD when it sees 1, so a value of 300 lasts about 300 frames.
    /// </summary>
    [NonSerialized]
    public static int messT;

    /// <summary>
    /// Message text, where a single space means no message; any other value starts the 300-frame
    /// timer in OnGUI.
    /// </summary>
    [NonSerialized]
    public static string messD = string.Empty;

    /// <summary>
    /// True while no message timer is running; it keeps OnGUI from resetting messT to 300 on every
    /// frame of the same message.
    /// </summary>
    private bool TimerOn = true;

    private Rect StarsCollL5;

    private Rect StarsCollL5N;

    private Rect TopScoreMsgL5;

    private GameObject Player;

    private Transform PlayerT;

    private Rect UpperMSG;

    private Rect Star1;

    private Rect Star2;

    private Rect Star3;

    private GameObject Lvl1Player;

    private Transform Lvl1PlayerT;

    private GameObject Lvl2Player;

    private Transform Lvl2PlayerT;

    private GameObject Lvl3Player;

    private Transform Lvl3PlayerT;

    private GameObject Lvl4Player;

    private Transform Lvl4PlayerT;

    private GameObject Lvl5Player;

    private Transform Lvl5PlayerT;

    public GUIStyle PlatButtonIn;

    public GUIStyle BWButtonIn;

    public Texture2D TButtonIn;

    public GUIStyle EButton;

    /// <summary>
    /// Time.time of the last level-5 countdown tick; Update subtracts from Har.currentTime only
    /// after a full second has passed since it.
    /// </summary>
    private float lastUpdate;

    public Texture2D StarTecture;

    private GameObject Lvl0O;

    private GameObject Lvl1O;

    private GameObject Lvl2O;

    private GameObject Lvl3O;

    private GameObject Lvl4O;

    private GameObject Lvl5O;

    public GameObject StarO;

    /// <summary>
    /// Update spawns a star only while this is false and then sets it true, so another star appears
    /// only after something sets it back to false.
    /// </summary>
    [NonSerialized]
    public static bool StarResp;

    /// <summary>
    /// Random X and Z of the latest star spawn; Y is fixed at -7.5.
    /// </summary>
    private float Sx;

    private float Sz;

    /// <summary>
    /// Order matters: the player and marker lookups must run before the level branches that copy
    /// marker transforms onto the player. GameObject.Find returns only active objects, so every
    /// Level_N and LvlNPlayer object must be active when Start runs; the branches then deactivate
    /// all but the current level.
    /// </summary>
    public virtual void Start()
    {
        // Hides the banner during play; Update shows it again once the level is finished.
        GoogleMobileAdsDemoScript.bannerView.Hide();
        StarResp = false;
        // Starts the level-5 countdown from now, so the first tick comes one second after Start.
        lastUpdate = Time.time;
        Player = GameObject.Find("Player");
        PlayerT = Player.transform;
        Lvl1Player = GameObject.Find("Lvl1Player");
        Lvl1PlayerT = Lvl1Player.transform;
        Lvl2Player = GameObject.Find("Lvl2Player");
        Lvl2PlayerT = Lvl2Player.transform;
        Lvl3Player = GameObject.Find("Lvl3Player");
        Lvl3PlayerT = Lvl3Player.transform;
        Lvl4Player = GameObject.Find("Lvl4Player");
        Lvl4PlayerT = Lvl4Player.transform;
        Lvl5Player = GameObject.Find("Lvl5Player");
        Lvl5PlayerT = Lvl5Player.transform;
        // Rects are fractions of the screen; on 1920x1080, OkayIn is at (384, 864) and is
        // 1152x216.
        OkayIn = new Rect(Screen.width * 0.2f, Screen.height * 0.8f, Screen.width * 0.6f, Screen.height * 0.2f);
        PointsLvl = new Rect(Screen.width * 0.7f, Screen.height * 0.01f, Screen.width * 0.25f, Screen.height * 0.1f);
        TimeLvl = new Rect(Screen.width * 0.7f, Screen.height * 0.11f, Screen.width * 0.25f, Screen.height * 0.1f);
        SecondCamR = new Rect(0f, 0f, Screen.height * 0.59f, Screen.height * 0.59f);
        MessegeR = new Rect(0f, Screen.height * 0.45f, Screen.height * 0.43f, Screen.height * 0.1f);
        UpperMSG = new Rect(Screen.width * 0.2f, Screen.height * 0.15f, Screen.width * 0.6f, Screen.height * 0.2f);
        // The star icon rects use width for both sides so they stay square; on a 1920-wide screen
        // SmallStar5lvl is 96x96, just left of the score at 0.7 width.
        SmallStar5lvl = new Rect(Screen.width * 0.65f, Screen.height * 0.01f, Screen.width * 0.05f, Screen.width * 0.05f);
        StarsCollL5 = new Rect(Screen.width * 0.45f, Screen.height * 0.45f, Screen.width * 0.05f, Screen.width * 0.05f);
        StarsCollL5N = new Rect(Screen.width * 0.5f, Screen.height * 0.45f, Screen.width * 0.1f, Screen.width * 0.05f);
        TopScoreMsgL5 = new Rect(Screen.width * 0.3f, Screen.height * 0.55f, Screen.width * 0.4f, Screen.width * 0.05f);
        // Three result stars side by side at 0.2, 0.4 and 0.6 of the width, each a square 0.2 of
        // the width across.
        Star1 = new Rect(Screen.width * 0.2f, Screen.height * 0.36f, Screen.width * 0.2f, Screen.width * 0.2f);
        Star2 = new Rect(Screen.width * 0.4f, Screen.height * 0.36f, Screen.width * 0.2f, Screen.width * 0.2f);
        Star3 = new Rect(Screen.width * 0.6f, Screen.height * 0.36f, Screen.width * 0.2f, Screen.width * 0.2f);
        // Font sizes follow screen height; 1080 gives 162 and 97, since the cast truncates 97.2.
        PlatButtonIn.fontSize = (int)(Screen.height * 0.15f);
        BWButtonIn.fontSize = (int)(Screen.height * 0.09f);
        // Each Level_N block activates its object only when Har.currentLvl equals N; level 0
        // leaves the player where the scene placed it.
        Lvl0O = GameObject.Find("Level_0");
        if (Har.currentLvl == 0)
        {
            Lvl0O.SetActive(true);
        }
        else
        {
            Lvl0O.SetActive(false);
        }
        Lvl1O = GameObject.Find("Level_1");
        if (Har.currentLvl == 1)
        {
            Lvl1O.SetActive(true);
            PlayerT.position = Lvl1PlayerT.position;
            PlayerT.rotation = Lvl1PlayerT.rotation;
        }
        else
        {
            Lvl1O.SetActive(false);
        }
        Lvl2O = GameObject.Find("Level_2");
        if (Har.currentLvl == 2)
        {
            Lvl2O.SetActive(true);
            // Levels 2, 3 and 4 each move the same Duck_house onto a different placement marker.
            GameObject.Find("Duck_house").transform.position = GameObject.Find("Duck_house_place").transform.position;
            GameObject.Find("Duck_house").transform.rotation = GameObject.Find("Duck_house_place").transform.rotation;
            PlayerT.position = Lvl2PlayerT.position;
            PlayerT.rotation = Lvl2PlayerT.rotation;
        }
        else
        {
            Lvl2O.SetActive(false);
        }
        Lvl3O = GameObject.Find("Level_3");
        if (Har.currentLvl == 3)
        {
            Lvl3O.SetActive(true);
            PlayerT.position = Lvl3PlayerT.position;
            PlayerT.rotation = Lvl3PlayerT.rotation;
            GameObject.Find("Duck_house").transform.position = GameObject.Find("Duck_house_place_1").transform.position;
            GameObject.Find("Duck_house").transform.rotation = GameObject.Find("Duck_house_place_1").transform.rotation;
        }
        else
        {
            Lvl3O.SetActive(false);
        }
        Lvl4O = GameObject.Find("Level_4");
        if (Har.currentLvl == 4)
        {
            Lvl4O.SetActive(true);
            PlayerT.position = Lvl4PlayerT.position;
            PlayerT.rotation = Lvl4PlayerT.rotation;
            GameObject.Find("Duck_house").transform.position = GameObject.Find("Duck_house_place_2").transform.position;
            GameObject.Find("Duck_house").transform.rotation = GameObject.Find("Duck_house_place_2").transform.rotation;
        }
        else
        {
            Lvl4O.SetActive(false);
        }
        Lvl5O = GameObject.Find("Level_5");
        if (Har.currentLvl == 5)
        {
            Lvl5O.SetActive(true);
            // Level 5 is timed from 20, counted down one per second in Update.
            Har.currentTime = 20;
            PlayerT.position = Lvl5PlayerT.position;
            PlayerT.rotation = Lvl5PlayerT.rotation;
        }
        else
        {
            Lvl5O.SetActive(false);
        }
    }
    public virtual void Update()
    {
        // Counted per frame, not per second, so a message's on-screen time depends on frame rate.
        if (messT != 0)
        {
            messT--;
        }
        // Levels 1–4 end when Har.ducksInPlase is exactly 4, and level 0 when Har.duckIsBig is
        // exactly 2; both checks repeat every frame while true, so Show is called again each
        // frame.
        if (Har.currentLvl == 1 || Har.currentLvl == 2 || Har.currentLvl == 3 || Har.currentLvl == 4)
        {
            if (Har.ducksInPlase == 4)
            {
                Har.GameState = 1;
                GoogleMobileAdsDemoScript.bannerView.Show();
            }
        }
        if (Har.currentLvl == 0 && Har.duckIsBig == 2)
        {
            Har.GameState = 1;
            GoogleMobileAdsDemoScript.bannerView.Show();
        }
        // Spawns one star at a random X between -7.7 and 50.1 and a Z between the two given
        // bounds, then blocks further spawns through StarResp.
        if (!StarResp && Har.currentLvl == 5)
        {
            StarResp = true;
            Sx = UnityEngine.Random.Range(-7.7f, 50.1f);
            Sz = UnityEngine.Random.Range(-1054.9f, -1083.47f);
            Instantiate(StarO, new Vector3(Sx, -7.5f, Sz), new Quaternion(0f, 0f, 0f, 0f));
        }
        // With currentTime 20, ticks come roughly once a second after Start; on the first frame
        // that finds it at 0, GameState becomes 1. Resetting lastUpdate to Time.time rather than
        // adding 1 lets long frames push later ticks back.
        if (Har.currentLvl == 5)
        {
            if (Har.currentTime > 0)
            {
                if (Time.time - lastUpdate >= 1f)
                {
                    Har.currentTime--;
                    lastUpdate = Time.time;
                }
            }
            else
            {
                Har.GameState = 1;
            }
        }
    }
    /// <summary>
    /// Unity can call OnGUI several times per frame, once per GUI event, which the message-timer
    /// steps below depend on.
    /// </summary>
    public virtual void OnGUI()
    {
        if (Har.GameState == 0)
        {
            if (Har.currentLvl != 5)
            {
                // Buttons with empty bodies serve as styled labels, so clicking them does nothing;
                // level 5 shows stars collected instead of points.
                if (GUI.Button(PointsLvl, Har.currentPoints + string.Empty, BWButtonIn))
                {
                }
            }
            else
            {
                if (GUI.Button(PointsLvl, Har.CurLStar + string.Empty, BWButtonIn))
                {
                }
            }
            if (Har.currentLvl == 5)
            {
                if (GUI.Button(TimeLvl, Har.currentTime + string.Empty, BWButtonIn))
                {
                }
                GUI.DrawTexture(SmallStar5lvl, StarTecture);
            }
            if (GUI.Button(SecondCamR, string.Empty, EButton))
            {
                if (!SmallCamera.CamOff)
                {
                    SmallCamera.CamOff = true;
                }
                else
                {
                    SmallCamera.CamOff = false;
                }
            }
            // While CamOff is false, the TButtonIn texture is drawn over the same corner square.
            if (!SmallCamera.CamOff)
            {
                GUI.DrawTexture(SecondCamR, TButtonIn);
            }
            // A new message sets messT to 300 once, and TimerOn blocks re-arming it; when Update
            // has counted messT down to 1, the message is blanked to a space and TimerOn is
            // re-armed. This relies on OnGUI running on the one frame where messT is 1.
            if (!string.Equals(messD, " ") && TimerOn)
            {
                messT = 300;
                TimerOn = false;
            }
            if (messT == 1)
            {
                messD = " ";
                TimerOn = true;
            }
        }
        if (Har.GameState == 1)
        {
            // Har.LvlVlear is the heading on every level's results screen.
            if (GUI.Button(UpperMSG, Har.LvlVlear, PlatButtonIn))
            {
            }
            // Stars are drawn cumulatively: with CurLStar at 2, Star1 and Star2 are drawn.
            if (Har.currentLvl != 5)
            {
                if (Har.CurLStar > 0)
                {
                    GUI.DrawTexture(Star1, StarTecture);
                }
                if (Har.CurLStar > 1)
                {
                    GUI.DrawTexture(Star2, StarTecture);
                }
                if (Har.CurLStar > 2)
                {
                    GUI.DrawTexture(Star3, StarTecture);
                }
            }
            else
            {
                GUI.DrawTexture(StarsCollL5, StarTecture);
                if (GUI.Button(StarsCollL5N, "x" + Har.CurLStar, BWButtonIn))
                {
                }
                // Writes the new level-5 record to PlayerPrefs and shows Har.TopScoreL5;
                // Har.MaxLStar itself is left unchanged here and is reloaded from PlayerPrefs by
                // Men.Start.
                if (Har.CurLStar > Har.MaxLStar)
                {
                    PlayerPrefs.SetFloat("MaxLStar", Har.CurLStar);
                    if (GUI.Button(TopScoreMsgL5, Har.TopScoreL5, BWButtonIn))
                    {
                    }
                }
            }
            // Levels 1–5 share this Ok handler; level 0 has its own below.
            if (Har.currentLvl == 1 || Har.currentLvl == 2 || Har.currentLvl == 3 || Har.currentLvl == 4 || Har.currentLvl == 5)
            {
                if (GUI.Button(OkayIn, "Ok", PlatButtonIn))
                {
                    // levelOpened holds the highest finished level from 1 to 4, and Men unlocks
                    // buttons from it; finishing level 1 sets it to 1, which makes Men show the
                    // level-2 button.
                    if (Har.currentLvl != 5 && Har.currentLvl > Har.levelOpened)
                    {
                        Har.levelOpened = Har.currentLvl;
                        PlayerPrefs.SetFloat("levelOpened", Har.levelOpened);
                    }
                    // Each level N from 1 to 4 stores its best points and stars under the L(N+1)
                    // keys, so level 1 uses L2Score and L2Star; Men reads the same keys.
                    if (Har.currentLvl == 1)
                    {
                        if (Har.L2Score < Har.currentPoints)
                        {
                            Har.L2Score = Har.currentPoints;
                            PlayerPrefs.SetFloat("L2Score", Har.L2Score);
                        }
                        if (Har.CurLStar > Har.L2Star)
                        {
                            Har.L2Star = Har.CurLStar;
                            PlayerPrefs.SetFloat("L2Star", Har.L2Star);
                        }
                    }
                    if (Har.currentLvl == 2)
                    {
                        if (Har.L3Score < Har.currentPoints)
                        {
                            Har.L3Score = Har.currentPoints;
                            PlayerPrefs.SetFloat("L3Score", Har.L3Score);
                        }
                        if (Har.CurLStar > Har.L3Star)
                        {
                            Har.L3Star = Har.CurLStar;
                            PlayerPrefs.SetFloat("L3Star", Har.L3Star);
                        }
                    }
                    if (Har.currentLvl == 3)
                    {
                        if (Har.L4Score < Har.currentPoints)
                        {
                            Har.L4Score = Har.currentPoints;
                            PlayerPrefs.SetFloat("L4Score", Har.L4Score);
                        }
                        if (Har.CurLStar > Har.L4Star)
                        {
                            Har.L4Star = Har.CurLStar;
                            PlayerPrefs.SetFloat("L4Star", Har.L4Star);
                        }
                    }
                    if (Har.currentLvl == 4)
                    {
                        if (Har.L5Score < Har.currentPoints)
                        {
                            Har.L5Score = Har.currentPoints;
                            PlayerPrefs.SetFloat("L5Score", Har.L5Score);
                        }
                        if (Har.CurLStar > Har.L5Star)
                        {
                            Har.L5Star = Har.CurLStar;
                            PlayerPrefs.SetFloat("L5Star", Har.L5Star);
                        }
                    }
                    // Loads the menu, whose Start reloads all saved values from PlayerPrefs.
                    Application.LoadLevel("Men");
                }
            }
            // Level 0 saves only its best points, under L1Score, and no stars.
            if (Har.currentLvl == 0)
            {
                if (GUI.Button(OkayIn, "Ok", PlatButtonIn))
                {
                    if (Har.L1Score < Har.currentPoints)
                    {
                        Har.L1Score = Har.currentPoints;
                        PlayerPrefs.SetFloat("L1Score", Har.L1Score);
                    }
                    Application.LoadLevel("Men");
                }
            }
        }
    }
}
