/*
 * Shows coin, score, best-score and lives values, read from PlayerPrefs under Global keys, in UI
 * Text fields, and saves a new best score when the current score exceeds it. Awake publishes the
 * component as the static instance, and Start then fills the coin and score texts. The public
 * update and reset methods re-read storage each time, so they can be called again after stored
 * values change. The getters expose the inspector-set prices and reward amounts.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateScore : MonoBehaviour {
	public UnityEngine.UI.Text[] coinmenuscore;
	public UnityEngine.UI.Text[] scoreplayer;
	public UnityEngine.UI.Text[] bestscoreplayer;
	public UnityEngine.UI.Text playerlivescore;
	public int playerlives = 5;
  
  public int CurLife;       //当前生命值
  public int AdCoin;         //广告获得的　金币量
  public int coinprice  = 1; //购买一个砖头的花费
  public int lifeprize  = 1;
  public int AdLife     = 5;
  public GameObject LifeBtn; //加命按钮
  public GameObject AddCoinBtn; //加币按钮
	/// <summary>
	/// Overwritten by each Awake, so it refers to the last component that woke.
	/// </summary>
	public static UpdateScore instance;
	void Awake(){
		instance = this;
	}

	void Start () {
		updateCoinscore();
		updateDestroyscore();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void updateCoinscore(){
		int score = PlayerPrefs.GetInt (Global.strkeycoins, 0);
		for (int i=0; i<coinmenuscore.Length; i++) {
			coinmenuscore[i].text = score.ToString();
		}
	}
	public void updateDestroyscore(){
		int score = PlayerPrefs.GetInt (Global.strkeyscore, 0);
		if (scoreplayer.Length > 0) {
			for(int a=0;a<scoreplayer.Length;a++){
				scoreplayer[a].text = score.ToString("0");
			}
			
		}
		
		int bestscore = PlayerPrefs.GetInt (Global.strkeybestscore, 0);
		// Best only rises: with a stored score of 120 and a best of 90, best becomes 120 and is
		// saved; equal scores write nothing.
		if (score > bestscore) {
			bestscore = score;
			PlayerPrefs.SetInt(Global.strkeybestscore, bestscore);
		}
		if (bestscoreplayer.Length > 0) {
			for(int a=0;a<bestscoreplayer.Length;a++){
				bestscoreplayer[a].text = bestscore.ToString("0");;
			}
			
		}
	}
	public void resetDestroyscore(){
		PlayerPrefs.SetInt (Global.strkeyscore, 0);
		// Re-reading the key just set to 0 makes every score text show 0.
		int score = PlayerPrefs.GetInt (Global.strkeyscore, 0);
		if (scoreplayer.Length > 0) {
			for(int a=0;a<scoreplayer.Length;a++){
				scoreplayer[a].text = score.ToString("0");
			}
			
		}
		// The best score is only displayed here, never compared or lowered.
		int bestscore = PlayerPrefs.GetInt (Global.strkeybestscore, 0);
		if (bestscoreplayer.Length > 0) {
			for(int a=0;a<bestscoreplayer.Length;a++){
				bestscoreplayer[a].text = bestscore.ToString("0");
			}
			
		}
	}

	
	public void updatePlayerlivescore(){
		if (playerlivescore != null) {
            // Reads the stored lives key, not the playerlives field; a missing key shows 0.
            int lives = PlayerPrefs.GetInt(Global.strkeyplayerlives, 0);
            playerlivescore.text = lives.ToString("0");
        }
	}


    /// <summary>
    /// Stores a flag, freezes play with time scale 0 and requests a rewarded ad; the ad's answer
    /// (onAdClick) adds the lives and restores the time scale.
    /// </summary>
    public void AddLife()
    {
        PlayerPrefs.SetInt("44", 1);
        Time.timeScale = 0;
        SDKManager.GetInstance().AdShowRequest_Unity("Reward", 44);
    }

    public int getPlayerlives(){
		return playerlives;
	}
    public int getCoinprice()
    {
        return coinprice;
    }
    public int GetMoreCoin()
    {
        return AdCoin;
    }
    public int getLife()
    {
        return lifeprize;
    }

    public int GetMoreLife()
    {
        return AdLife;
    }
}
