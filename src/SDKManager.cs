/*
 * Bridges the game to analytics, crash reporting and native Android ad calls, and applies ad
 * rewards. Awake keeps a single persistent instance, starts TalkingData and Bugly, asks the
 * Android activity to prepare interstitial and video ads, and caches reward sizes from
 * UpdateScore. Show requests pass through AdShowRequest_Unity to methods on the current activity.
 * The onAd and onShowMsg handlers change PlayerPrefs flags, lives, coins and time scale. Off
 * Android no native call is made, and a request goes straight to onAdClick with its ID.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine.UI;


public class SDKManager : MonoBehaviour {

	private static SDKManager instance;
	
    private string channel = "vivo";
    private TDGAAccount account;


	private float time = 0;

		private AndroidJavaClass ac;
	private AndroidJavaObject ao;
    int lifenum;
    int CoinNum;

    /// <summary>
    /// isShow and timer form a cooldown: after an interstitial is shown, further requests are
    /// ignored until Update has counted past 90 seconds.
    /// </summary>
    private bool isShow;
    private float timer;
    private int once=0;
    public static SDKManager GetInstance()
    {
	    if (null == instance)
	    {
		    instance = new SDKManager();
	    }

	    return instance;
    }

    void Awake()
    {
        gameObject.name = "SDKManager";

        // A second copy is destroyed immediately and sets up nothing, so only the first
        // SDKManager stays, survives scene loads and starts the SDKs and ads once.
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        if (Application.platform == RuntimePlatform.Android) {
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "xiaomi");
               account = TDGAAccount.SetAccount (TalkingDataGA.GetDeviceId ());
        }
        BuglyAgent.ConfigDebugMode(false);
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();

		if (Application.platform == RuntimePlatform.Android) {
			using (AndroidJavaClass jc2 = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				AndroidJavaObject ao2 = jc2.GetStatic<AndroidJavaObject> ("currentActivity");
				ao2.Call ("InitInterAD");
				ao2.Call ("InitVideoAD");
			}
		}
		// Reward sizes are read once here. Because this object survives scene loads, later changes
		// on UpdateScore are not picked up.
		UpdateScore m_Score = GameObject.Find ("ScriptsObject").GetComponent<UpdateScore> ();
		//脚本不为空，那么调用脚本的方法
		if (m_Score != null) {
			//调用方法并且赋值给参数
			lifenum = m_Score.GetMoreLife ();
			CoinNum = m_Score.GetMoreCoin ();
		}
	}

	
	void Start () 
    {

	}

	public bool isInterstitialAdHide(int id)
	{
		if (Application.platform == RuntimePlatform.Android) {
				using (AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				   AndroidJavaObject jc2 = jc1.GetStatic<AndroidJavaObject>("currentActivity"); 
				return jc2.Call<bool> ("isInterstitialAdHide",id);
				}
		}
	        // Off Android the ad is always reported as hidden.
	        return true;
	}

	void InitializeAds(string Method ,AndroidJavaObject ao,string adId,string openId, int gravity, int limit){
		
		if(Application.platform==RuntimePlatform.Android){
			print("WD++++"+Method+"----"+ao+"----"+adId+"----"+openId+"----"+gravity+"----"+limit);
			// The activity object itself is passed as the first argument, ahead of the ad
			// settings.
			ao.Call(Method,ao, adId, openId, gravity, limit);}
	}

    public void AdShowRequest_Unity(string Type, int ID = 0)
    {
	    if (Application.platform == RuntimePlatform.Android)
	    {
					using (AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
					{
				   AndroidJavaObject jc2 = jc1.GetStatic<AndroidJavaObject>("currentActivity");
				    if (jc2 != null)
	        {
	            if (Type == "Banner")
	            {
					    jc2.Call("UShowBanner");
	            }
	            else if (Type == "Ad")
	            {
		                ShowMIInterAD();
	            }
	            else if (Type == "CloseBanner")
	            {
					    jc2.Call("UCloseBanner");
	            }
	            else if (Type == "Reward")
	            {
		                ShowMIRewardVideoAD();
	            }
	        }
					}
	    }
	    else
	    {
		    // The ID is boxed, so onAdClick receives it as an object; for example, ID 6 matches
		    // its "6" string test.
		    onAdClick(ID);
	    }
    }

	public void UShowReward(string Type, int ID = 0)
	{
	}

	void Update()
	{
	time += Time.deltaTime;
		
		
		
		//判断是否按下返回键
		if (Input.GetKeyDown(KeyCode.Escape))
		{
}

		if (isShow)
		{
			timer = timer + Time.deltaTime;
			// timer only advances while isShow is true and restarts from zero, so each cooldown
			// lasts just over 90 seconds of scaled time. It does not advance while Time.timeScale
			// is 0.
			if (timer > 90)
			{
				isShow = false;
				timer = 0;
				Debug.Log("重置1分钟间隔的数据");

			}
		}

	}

		public void ShowMIInterAD()
		{
		if (Application.platform == RuntimePlatform.Android) {
			using (AndroidJavaClass jc1 = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			AndroidJavaObject jc2 = jc1.GetStatic<AndroidJavaObject> ("currentActivity");
				// Keeping the activity in ao lets InitMi reach it after this using block has
				// ended.
				this.ac=jc1;
				this.ao=jc2;
				if (isShow == false)
				{
					Debug.Log("我还没展示过插屏， once为1111111111时间为：" + timer);
					isShow = true;

					jc2.Call ("ShowInterAD");
					//没展示过插屏，那么报错后重新刷新
					StartCoroutine(InitMi());
				}
				else

				{
					Debug.Log("展示了插屏，上一次播放的时间在：" + timer + "::秒之前");
				}
			}
		}
		}

	public void ShowMIRewardVideoAD()
	{
		if (Application.platform == RuntimePlatform.Android) {
			using (AndroidJavaClass jc1 = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			AndroidJavaObject jc2 = jc1.GetStatic<AndroidJavaObject> ("currentActivity");
			this.ac = jc1;
			this.ao = jc2;
			jc2.Call ("ShowVideoAD");
			}
		}
	}
	/// <summary>
	/// One second after an interstitial is shown, asks the activity to prepare the next one. It
	/// relies on ShowMIInterAD having set ao first.
	/// </summary>
	IEnumerator InitMi()
	{
		yield return new WaitForSeconds(1);
		//初始化小米广告
		ao.Call("InitInterAD");
	}

	public void onAdReady (object obj)
	{

		

	}

	public void onAdClose (object obj)
	{
		// The ad ID saved under "ID" is copied into "OffClickAd" for values 1 to 7. ID 1 also
		// resumes time, and ID 2 restores the "Player" tag on the object named Player.
		switch (PlayerPrefs.GetInt("ID"))
		{
			case 1:
				PlayerPrefs.SetInt("OffClickAd", 1);
					Time.timeScale = 1;
				break;
			case 2:
				PlayerPrefs.SetInt("OffClickAd", 2);
				break;
			case 3:
				PlayerPrefs.SetInt("OffClickAd", 3);
				break;
			case 4:
				PlayerPrefs.SetInt("OffClickAd", 4);
				break;
			case 5:
				PlayerPrefs.SetInt("OffClickAd", 5);
				break;
			case 6:
				PlayerPrefs.SetInt("OffClickAd", 6);
				break;
			case 7:
				PlayerPrefs.SetInt("OffClickAd", 7);
				break;
			default:
				break;
		}

		if (PlayerPrefs.GetInt("ID") == 2)
		{
			GameObject.Find("Player").tag = "Player";
		}
	}

	public void onAdShow (object obj)
	{
	}

	public void onAdFailed (object obj)
	{
		print ("WD_LOG--onAdFailed:" + obj);
	}
	public void onAdClick (object obj)
	{
		print ("WD_LOG--onAdClick:" + obj);
		// Reward flags are checked in order: "44" for lives, then "55" for coins, then the ID "6".
		// At most one pays per call, and a set flag is cleared after paying. Example: 3 saved
		// lives, flag "44" set and lifenum 2 store 5 and unpause.
		if (PlayerPrefs.GetInt ("44") == 1) {
			int templf = PlayerPrefs.GetInt (Global.strkeyplayerlives, 0);
			templf += lifenum;
			PlayerPrefs.SetInt (Global.strkeyplayerlives, templf);
			UpdateScore m_Score = GameObject.Find ("ScriptsObject").GetComponent<UpdateScore> ();

			m_Score.updatePlayerlivescore ();
			Time.timeScale = 1;
			PlayerPrefs.SetInt ("44", 0);
		} else if (PlayerPrefs.GetInt ("55") == 1) {
			int tempconis = PlayerPrefs.GetInt (Global.strkeycoins, 0);
			tempconis += CoinNum;
			PlayerPrefs.SetInt (Global.strkeycoins, tempconis);
			UpdateScore m_Score = GameObject.Find ("ScriptsObject").GetComponent<UpdateScore> ();
			if (m_Score != null) {
				m_Score.updateCoinscore ();
			}
			PlayerPrefs.SetInt ("55", 0);

		} else if (obj.ToString () == "6") {
			print ("WD_LOG--66");
			// This branch needs EnvironmentApp.instance, which is set in that script's Start.
			EnvironmentApp.instance.setCoins = EnvironmentApp.instance.setCoins+20;
		}
		// Checked separately, so flag "66" unpauses even after one of the rewards above has paid.
		if (PlayerPrefs.GetInt ("66") == 1) {
			Time.timeScale = 1;
			PlayerPrefs.SetInt ("66", 0);
		}

	}
	public void onShowMsg (object obj)
	{
		print ("WD_LOG--onShowMsg:" + obj);
		if (obj == null) {
			return;
		}

		string msg = obj as string;
		// Messages have the form "<ad id>_<kind>", for example "5_2"; anything that does not split
		// into exactly two parts is ignored.
		string[] msgs = msg.Split (new char[]{'_'});
		if (msgs.Length != 2) {
			return;
		}

		AndroidJavaClass jc1 = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jc2 = jc1.GetStatic<AndroidJavaObject> ("currentActivity"); 
		if (jc2 != null) {
			print ("onShow调用++++++++++++++++++++++++++++++++");
			// Kind 1 shows a toast for ids 4 to 6, kind 2 for ids 1 to 6, and kind 3 only for ids
			// 4 to 6; other combinations show nothing. Example: "5_2" shows the kind 2 toast.
			if (msgs [1] == "1")//异常提示
			{
				switch (msgs [0]) {
				case "4":
					print ("case1+++++++++++++++++++++++++++");
					StartCoroutine(StartContext(jc2, "看完广告才能获得生命值"));
					break;
				case "5":
					print (">>>>>>>>>>");
					StartCoroutine (StartContext (jc2, "看完广告才可以获得金币"));
					break;
				case "6":
					StartCoroutine (StartContext (jc2, "点击广告才能获得金币"));
					break;
				default:
					break;
				}

			} else if (msgs [1] == "2")//广告未准备好
			{
				switch (msgs [0]) {
				case "1":
				case "2":	
				case "3":	
				case "4":	
				case "5":
				case "6":
					StartCoroutine (StartContext (jc2, "广告资源未准备好,请稍后再试"));
					break;
				default:
					break;	
				}
			} else if (msgs [1] == "3") { //广告观看成功
				switch (msgs [0]) {
				case "1":
				case "2":
				case "3":
					break;	
				case "4":	
				case "5":	
				case "6":	
					StartCoroutine (StartContext (jc2, "今日奖励已领取"));
					break;
				default:
					break;
				}
			}
		}

	}
	IEnumerator StartContext(AndroidJavaObject ao,string obj)
	{
		// Waiting for the end of the frame delays the native toast call until the current frame
		// has finished rendering.
		yield return new WaitForEndOfFrame();
		ao.Call("showToast", obj);
	}
}
