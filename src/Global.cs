/*
 * Holds shared PlayerPrefs key names and a struct of runner settings used across the game's
 * scripts; nothing here stores data itself.
 */
using UnityEngine;

public class Global : MonoBehaviour 
{	
	public static string strkeygamefirsttime="KeyGamefirsttime";
	public static int ikeycodefirsttime=8371625;
	
	
	/// <summary>
	/// Music flag: 1 means sound on and 0 off; readers default to 1.
	/// </summary>
	public static string strkeymusic="KeyMusicONOFF";
	/// <summary>
	/// Saved coin total, raised by Coins pickups and by ad rewards.
	/// </summary>
	public static string strkeycoins="KeyCoinsScore";
	public static string strkeyslideshow="KeySlideShow";

	 public static string strkeyplayer1="KeyPlayer1";
	 public static string strkeyplayer2="KeyPlayer2";
	 public static string strkeyplayer3="KeyPlayer3";
	 public static string strkeyplayer4="KeyPlayer4";
	 public static string strkeyplayer5="KeyPlayer5";
	 public static string strkeyplayer6="KeyPlayer6";
	 public static string strkeyplayer7="KeyPlayer7";
	 public static string strkeyplayer8="KeyPlayer8";
	 public static string strkeyplayer9="KeyPlayer9";
	 public static string strkeyplayer10="KeyPlayer10";
	 public static string strkeyplayer11="KeyPlayer11";
	 public static string strkeyplayer12="KeyPlayer12";
									
	 public static string strkeycurrentplayer="KeyCurrentPlayer";
    /// <summary>
    /// Saved life count, raised by Lifes pickups and by ad rewards.
    /// </summary>
    public static string strkeyplayerlives = "KeyPlayerLives";
    public static string strkeyscore = "KeyScore";
	public static string strkeybestscore="KeyBestScore";
	public static string strkeyallstarts="KeyAllStarts";
	public static string strkeynumberplays="KeyNumberPlays";



    /// <summary>
    /// Bundle of runner speeds, timing, jump strength and a start pose, filled by
    /// IaGame.getglobalPlayer from its inspector values.
    /// </summary>
    public struct stglobalplayer
    {
        public float speedrunner;
        public float speedmultiplyrunner;
        public float timesrunner;
        public float speedjump;
		public Vector3 positionply;
		public Quaternion  rotationply;
    }

}
