/*
 * Runs the main menu as a state machine on the static MenState, drawn with immediate-mode GUI.
 * Start loads saved progress, language and best scores from PlayerPrefs into Har's static fields
 * and shows the ad banner, going to language selection (2000) if no language has been saved. OnGUI
 * draws one screen per state: 0 title, 1 mode choice, 2 and 50 briefings for levels 0 and 5, 10
 * level grid, 11 briefing for levels 1–4, 1000 exit prompt. The Ok buttons set Har.currentLvl and
 * load the Duck scene. Update handles Escape, which goes back to the title or quits, and Space,
 * which sets Quack.QuackB.
 */
using System;
using UnityEngine;

[Serializable]
public class Men : MonoBehaviour
{
    public GUIStyle PlatButton;

    public GUIStyle BWButtonIn;

    public GUIStyle EmptyButton;

    public Texture2D DuckPic;

    public Texture2D StarPic;

    public Texture2D CannonPic;

    /// <summary>
    /// Current menu screen; the states used are 0, 1, 2, 10, 11, 50, 1000 and 2000.
    /// </summary>
    [NonSerialized]
    public static int MenState;

    /// <summary>
    /// Frames left before Escape can act again; each Escape action sets it to 30, so a held key
    /// does not fire every frame.
    /// </summary>
    private int dalay;

    /// <summary>
    /// Int Random.Range excludes its upper bound, so this is 1, 2 or 3; only 2 opens the exit
    /// prompt.
    /// </summary>
    private int randAd;

    /// <summary>
    /// Sum of the best scores for levels 1–4, computed in state 11; 0 means it is not yet computed,
    /// and opening the grid resets it.
    /// </summary>
    private int TotalBestScore;

    private Rect PlatB;

    private Rect Lvl1B;

    private Rect Lvl2B;

    private Rect Okay;

    private Rect PreLvlTextR;

    private Rect DuckR;

    private Rect ExitB;

    private Rect YesB;

    private Rect CannonB;

    private Rect CannonMsgB;

    private Rect TopScoreMsg;

    private Rect StarHuntB;

    public virtual void Start()
    {
        MenState = 0;
        // Layout rects are screen fractions; on 1920x1080, PlatB is at (672, 432) and is 576x216.
        PlatB = new Rect(Screen.width * 0.35f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.2f);
        Lvl1B = new Rect(Screen.width * 0.2f, Screen.height * 0.25f, Screen.width * 0.6f, Screen.height * 0.2f);
        Lvl2B = new Rect(Screen.width * 0.2f, Screen.height * 0.48f, Screen.width * 0.6f, Screen.height * 0.2f);
        StarHuntB = new Rect(Screen.width * 0.2f, Screen.height * 0.71f, Screen.width * 0.6f, Screen.height * 0.2f);
        Okay = new Rect(Screen.width * 0.2f, Screen.height * 0.8f, Screen.width * 0.6f, Screen.height * 0.2f);
        PreLvlTextR = new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.5f);
        TopScoreMsg = new Rect(Screen.width * 0.1f, Screen.height * 0.6f, Screen.width * 0.8f, Screen.height * 0.1f);
        DuckR = new Rect(Screen.width * 0.7f, 0f, Screen.width * 0.3f, Screen.height);
        ExitB = new Rect(Screen.width * 0.6f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.2f);
        YesB = new Rect(Screen.width * 0.2f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.2f);
        // CannonB is a square sized from screen height.
        CannonB = new Rect(Screen.width * 0.1f, Screen.height * 0.2f, Screen.height * 0.6f, Screen.height * 0.6f);
        CannonMsgB = new Rect(Screen.width * 0.5f, Screen.height * 0.2f, Screen.width * 0.5f, Screen.height * 0.6f);
        PlatButton.fontSize = (int)(Screen.height * 0.15f);
        BWButtonIn.fontSize = (int)(Screen.height * 0.09f);
        // Values are stored as floats and truncated to int; PlayerPrefs returns 0 for a missing
        // key, so on first run levelOpened is 0 and no language is chosen.
        Har.levelOpened = (int)PlayerPrefs.GetFloat("levelOpened");
        Har.CurLang = (int)PlayerPrefs.GetFloat("CurLang");
        Har.LangChoisen = (int)PlayerPrefs.GetFloat("LangChoisen");
        // LangChoisen is saved as 1 once a language is picked, so 0 sends the player to the
        // language screen.
        if (Har.LangChoisen == 0)
        {
            MenState = 2000;
        }
        Har.L1Score = (int)PlayerPrefs.GetFloat("L1Score");
        Har.L2Score = (int)PlayerPrefs.GetFloat("L2Score");
        Har.L3Score = (int)PlayerPrefs.GetFloat("L3Score");
        Har.L4Score = (int)PlayerPrefs.GetFloat("L4Score");
        Har.L5Score = (int)PlayerPrefs.GetFloat("L5Score");
        Har.L6Score = (int)PlayerPrefs.GetFloat("L6Score");
        Har.MaxLStar = (int)PlayerPrefs.GetFloat("MaxLStar");
        Har.L2Star = (int)PlayerPrefs.GetFloat("L2Star");
        Har.L3Star = (int)PlayerPrefs.GetFloat("L3Star");
        Har.L4Star = (int)PlayerPrefs.GetFloat("L4Star");
        Har.L5Star = (int)PlayerPrefs.GetFloat("L5Star");
        // InGame hides this banner during play and shows it again when a level ends.
        GoogleMobileAdsDemoScript.RequestBanner();
        GoogleMobileAdsDemoScript.bannerView.Show();
    }
    public virtual void Update()
    {
        if (dalay != 0)
        {
            dalay--;
        }
        // On any screen other than the title or the exit prompt, Escape returns to the title and
        // sets the 30-frame delay, which also blocks the quit branch below in the same frame.
        if (Input.GetKey(KeyCode.Escape) && MenState != 0 && MenState != 1000)
        {
            MenState = 0;
            dalay = 30;
        }
        // On the title or exit prompt, Escape quits two times in three (randAd 1 or 3) or opens
        // the exit prompt (randAd 2); from the prompt, another Escape after 30 frames rolls again.
        if (Input.GetKey(KeyCode.Escape) && dalay == 0)
        {
            randAd = UnityEngine.Random.Range(1, 4);
            dalay = 30;
            if (randAd != 2)
            {
                Application.Quit();
            }
            else
            {
                MenState = 1000;
            }
        }
        // Space sets the same Quack.QuackB flag as the duck area on the title screen.
        if (Input.GetKey(KeyCode.Space))
        {
            Quack.QuackB = true;
        }
    }
    public virtual void OnGUI()
    {
        // Both language buttons save LangChoisen as 1 and CurLang (0 for Har.Eng, 1 for Har.Rus),
        // then return to the title.
        if (MenState == 2000)
        {
            if (GUI.Button(Lvl1B, Har.Eng, PlatButton))
            {
                Har.CurLang = 0;
                MenState = 0;
                PlayerPrefs.SetFloat("LangChoisen", 1f);
                PlayerPrefs.SetFloat("CurLang", Har.CurLang);
            }
            if (GUI.Button(Lvl2B, Har.Rus, PlatButton))
            {
                Har.CurLang = 1;
                MenState = 0;
                PlayerPrefs.SetFloat("LangChoisen", 1f);
                PlayerPrefs.SetFloat("CurLang", Har.CurLang);
            }
        }
        // Exit prompt: ExitB quits, and YesB opens a fixed URL while the menu stays open.
        if (MenState == 1000)
        {
            if (GUI.Button(ExitB, Har.ExitT, PlatButton))
            {
                Application.Quit();
            }
            GUI.DrawTexture(CannonB, CannonPic);
            if (GUI.Button(CannonMsgB, Har.ArtMsg, BWButtonIn))
            {
            }
            if (GUI.Button(YesB, Har.YesT, PlatButton))
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.SyrofenAA.CannonTimeDemo");
            }
        }
        // Level-5 briefing showing the saved MaxLStar; Ok sets currentLvl to 5 before loading
        // Duck, so InGame.Start activates Level_5.
        if (MenState == 50)
        {
            if (GUI.Button(PreLvlTextR, Har.Lvl6T, BWButtonIn))
            {
            }
            if (GUI.Button(TopScoreMsg, Har.TopMsgT + Har.MaxLStar, BWButtonIn))
            {
            }
            if (GUI.Button(Okay, "Ok", PlatButton))
            {
                Har.currentLvl = 5;
                Application.LoadLevel("Duck");
            }
        }
        if (MenState == 0)
        {
            if (GUI.Button(PlatB, Har.PlayT, PlatButton))
            {
                MenState = 1;
            }
            // Borderless button covering the right 30% of the screen.
            if (GUI.Button(DuckR, string.Empty, EmptyButton))
            {
                Quack.QuackB = true;
            }
        }
        // The first button leads to the level-0 briefing, the second to the level grid (clearing
        // TotalBestScore so it is recomputed), and the third to the level-5 briefing.
        if (MenState == 1)
        {
            if (GUI.Button(Lvl1B, Har.Lvl1T, PlatButton))
            {
                MenState = 2;
            }
            if (GUI.Button(Lvl2B, Har.Lvl2_5T, PlatButton))
            {
                MenState = 10;
                TotalBestScore = 0;
            }
            if (GUI.Button(StarHuntB, Har.StarHuntT, PlatButton))
            {
                MenState = 50;
            }
        }
        if (MenState == 2)
        {
            if (GUI.Button(PreLvlTextR, Har.FeedTheDucks, BWButtonIn))
            {
            }
            if (GUI.Button(TopScoreMsg, Har.TopMsgT + Har.L1Score, BWButtonIn))
            {
            }
            // currentLvl must be set before LoadLevel, because InGame.Start reads it to choose the
            // level.
            if (GUI.Button(Okay, "Ok", PlatButton))
            {
                Har.currentLvl = 0;
                Application.LoadLevel("Duck");
            }
        }
        // Level N's button appears when levelOpened > N-2, so level 1 shows from the start and
        // each finished level unlocks the next. The stars beside it come from L(N+1)Star, one icon
        // per star, stacked 0.1 of the height apart.
        if (MenState == 10)
        {
            if (Har.levelOpened > -1)
            {
                // Levels 1 and 2 sit in the left column at 0.2 and 0.6 of the height, and levels 3
                // and 4 in a column at 0.32 of the width; each button is a square 0.2 of the width
                // across.
                if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.width * 0.2f), DuckPic, EmptyButton))
                {
                    Har.currentLvl = 1;
                    MenState = 11;
                }
                if (Har.L2Star > 0)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.17f, Screen.height * 0.2f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
                if (Har.L2Star > 1)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.17f, Screen.height * 0.3f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
                if (Har.L2Star > 2)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.17f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
            }
            if (Har.levelOpened > 0)
            {
                if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.width * 0.2f), DuckPic, EmptyButton))
                {
                    Har.currentLvl = 2;
                    MenState = 11;
                }
                if (Har.L3Star > 0)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.17f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
                if (Har.L3Star > 1)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.17f, Screen.height * 0.7f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
                if (Har.L3Star > 2)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.17f, Screen.height * 0.8f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
            }
            if (Har.levelOpened > 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.32f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.width * 0.2f), DuckPic, EmptyButton))
                {
                    Har.currentLvl = 3;
                    MenState = 11;
                }
                if (Har.L4Star > 0)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.47f, Screen.height * 0.2f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
                if (Har.L4Star > 1)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.47f, Screen.height * 0.3f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
                if (Har.L4Star > 2)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.47f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
            }
            if (Har.levelOpened > 2)
            {
                if (GUI.Button(new Rect(Screen.width * 0.32f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.width * 0.2f), DuckPic, EmptyButton))
                {
                    Har.currentLvl = 4;
                    MenState = 11;
                }
                if (Har.L5Star > 0)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.47f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
                if (Har.L5Star > 1)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.47f, Screen.height * 0.7f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
                if (Har.L5Star > 2)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.47f, Screen.height * 0.8f, Screen.width * 0.07f, Screen.width * 0.07f), StarPic);
                }
            }
        }
        if (MenState == 11)
        {
            // Summed once per visit from the grid; if all four scores are 0, the sum stays 0 and
            // is recomputed on each call.
            if (TotalBestScore == 0)
            {
                TotalBestScore = Har.L2Score + Har.L3Score + Har.L4Score + Har.L5Score;
            }
            if (GUI.Button(PreLvlTextR, Har.WayHome, BWButtonIn))
            {
            }
            if (GUI.Button(TopScoreMsg, Har.TotalMsgT + TotalBestScore, BWButtonIn))
            {
            }
            // Har.currentLvl was set by the grid button, so Duck loads with the chosen level from
            // 1 to 4.
            if (GUI.Button(Okay, "Ok", PlatButton))
            {
                Application.LoadLevel("Duck");
            }
        }
    }
}
