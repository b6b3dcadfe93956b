/*
 * Keeps game-wide state in static fields that other scripts read and write directly: level,
 * points, star counts, the number of docked ducks and UI text. Start resets the counters for a
 * run. Update rewrites every UI string each frame from CurLang, where 0 gives English and 1
 * Russian; any other value leaves the strings unchanged.
 */
using UnityEngine;

[System.Serializable]
public class Har : MonoBehaviour
{
	[System.NonSerialized]
	public static int 		L1Score;
	[System.NonSerialized]
	public static int 		L2Score;
	[System.NonSerialized]
	public static int 		L3Score;
	[System.NonSerialized]
	public static int 		L4Score;
	[System.NonSerialized]
	public static int 		L5Score;
	[System.NonSerialized]
	public static int 		L6Score;
	[System.NonSerialized]
	public static int 		L7Score;
	[System.NonSerialized]
	public static int 		L8Score;
	[System.NonSerialized]
	public static int 		L9Score;
	[System.NonSerialized]
	public static int 		L10Score;
	[System.NonSerialized]
	public static int 		L11Score;
		
	// L 2 5
		
	[System.NonSerialized]
	public static int 		CurLStar;
	
	[System.NonSerialized]
	public static int 		MaxLStar;
	
	[System.NonSerialized]
	public static int 		L2Star;
	
	[System.NonSerialized]
	public static int 		L3Star;
	
	[System.NonSerialized]
	public static int 		L4Star;
	
	[System.NonSerialized]
	public static int 		L5Star;
	
	/// <summary>
	/// Level 5 star pickups add 10 to it.
	/// </summary>
	[System.NonSerialized]
	public static int 		currentTime;
	
	// L 6
	
	[System.NonSerialized]
	public static int			L6StarMax;
	[System.NonSerialized]
	public static int			L6StarCur;

	
	/// <summary>
	/// Selects duck behaviour: 0 is free feeding, 1 to 4 use the duck house and three fixed stars,
	/// and 5 uses one respawning star.
	/// </summary>
	[System.NonSerialized]
	public static int 		currentLvl;
	
	[System.NonSerialized]
	public static int 		currentPoints;
	/// <summary>
	/// ArrowsJS handles input and draws its controls only while this is 0.
	/// </summary>
	[System.NonSerialized]
	public static int 		GameState;
	
	/// <summary>
	/// Number of ducks docked in the house, from 0 to 4, filled in order by DuckBehavor.
	/// </summary>
	[System.NonSerialized]
	public static int 		ducksInPlase;
	
	[System.NonSerialized]
	public static int 		levelOpened;
	
	/// <summary>
	/// Counts level 0 ducks that have eaten nine times; each duck adds to it once.
	/// </summary>
	[System.NonSerialized]
	public static int		duckIsBig;
	
	[System.NonSerialized]
	public static string 	LvlVlear = "";
	[System.NonSerialized]
	public static string 	WayHome = "";
	[System.NonSerialized]
	public static string 	FeedTheDucks = "";
	[System.NonSerialized]
	public static string 	ExitT = "";
	[System.NonSerialized]
	public static string 	YesT = "";
	[System.NonSerialized]
	public static string 	ArtMsg = "";
	[System.NonSerialized]
	public static string 	TopMsgT = "";
	[System.NonSerialized]
	public static string 	TotalMsgT = "";
	[System.NonSerialized]
	public static string 	StarHuntT = "";

	
	[System.NonSerialized]
	public static	int 	CurLang;
	
	/// <summary>
	/// Rus and Eng are set once in Start and stay the same whatever the current language.
	/// </summary>
	[System.NonSerialized]
	public static string 	Rus = "";
	
	[System.NonSerialized]
	public static string 	Eng = "";
	
	[System.NonSerialized]
	public static string 	PlayT = "";

	[System.NonSerialized]
	public static string 	Lvl1T = "";
	
	[System.NonSerialized]
	public static string 	Lvl2_5T = "";
	
	[System.NonSerialized]
	public static string 	Lvl6T = "";
	
	[System.NonSerialized]
	public static int 	LangChoisen;
	
	[System.NonSerialized]
	public static string 	MaxStarT = "";
	
	[System.NonSerialized]
	public static string 	TopScoreL5 = "";
	
	/// <summary>
	/// Resets only these counters; currentLvl, GameState and CurLang keep their values.
	/// </summary>
	public void  Start (){
		Rus					= "Русский";
		Eng					= "English";
		ducksInPlase 		= 0;
		currentPoints 		= 0;
		duckIsBig			= 0;
		CurLStar			= 0;
	}
	
	public void  Update (){
		
		// Runs every frame, so a change to CurLang shows up in all strings on the next frame.
		if(CurLang==0){
			
			LvlVlear 			= "Level clear!";
			WayHome 			= "Help ducks find a way home.";
			FeedTheDucks 		= "Feed the ducks in the pond. The game is over when two ducks get too big.";
			ExitT 				= "Exit";
			YesT 				= "Yes!";
			ArtMsg				= "Want to play a cool artillery game?";
			TopMsgT				= "Best score:";
			StarHuntT				= "Star Hunt";
			Lvl1T 				= "Free feedeng";
			TotalMsgT			= "Best total score:";
			PlayT				= "Play";

			Lvl6T				= "Help ducks to collect stars. Watch the time!";
			Lvl2_5T				= "Duck house";
			
			TopScoreL5 			= "Top Score!";
		}
		
		if(CurLang==1){
			
			LvlVlear 			= "Победа!";
			WayHome 			= "Помогите уткам попасть в домик.";
			FeedTheDucks 		= "Кормите уток в пруду. Игра кончится, когда две утки станут слишком большими.";
			ExitT 				= "Выход";
			YesT 				= "Да!";
			ArtMsg				= "Хотите поиграть в классную игру с пушкой?";
			TopMsgT				= "Лучший счет:";
			StarHuntT				= "Звезды";
			PlayT				= "Играть";
			Lvl1T 				= "Кормить уток";
			TotalMsgT			= "Лучший общий счет:";
			

			Lvl6T				= "Помогите уткам собрать звезды. Время ограничено!";
			Lvl2_5T				= "Утиный дом";
			
			TopScoreL5 			= "Лучший счет!";
		}
	}
}
