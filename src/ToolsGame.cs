/*
 * Runs the menus, the character store and the game-over screen, and keeps progress in PlayerPrefs
 * under keys from Global. Start sets up first-run data, opens the carousel page that holds the
 * saved character and activates that character's in-game object. Carousel input passes from
 * selectPlayer through updateSlideshow to selectbuttonPlayer and updateCurrentplayer, and
 * buyPlayer and playGame act on the selection those leave behind. Update counts down a delay that
 * gameoverMenu starts, then pauses and fills the game-over menu with its buy, gift, video and star
 * rewards. Update also routes the Escape key between menus, and Time.timeScale, set through
 * enableGame, is the shared pause switch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

/// <summary>
/// The AudioSource this attribute guarantees is the one Start caches in audiognl and every sound of
/// the class plays through.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class ToolsGame : MonoBehaviour
{
    // Buttons slide show players
    public int countslideshow;
    /// <summary>
    /// Page indicator images, one on/off pair per page. Only the pair of the page shown has its
    /// "on" image active.
    /// </summary>
    public GameObject[] selectonimg;
    public GameObject[] selectoffimg;
	/// <summary>
	/// One overlay per character, indexed like availableplayers. updateSlideshow uses its alpha to
	/// mark whether the character is owned.
	/// </summary>
	public GameObject[] selectplayerstore;
	/// <summary>
	/// Carousel models, split into three pages of one third each. resetscalePlayers indexes 0 to 11
	/// directly, so at least 12 entries are expected.
	/// </summary>
	public GameObject[] availableplayers;
	public string[] playername;
	public GameObject playbutton;
	public Text titleplayer;
	/// <summary>
	/// Index of the owned character last picked in the carousel. playGame activates this character
	/// and saves it as current.
	/// </summary>
	private int currentplayer = 0;
	/// <summary>
	/// In-game character objects, indexed like availableplayers. One is active at a time, and its
	/// first child carries the Player component that playGame, mainMenu and downbuttonPlayer reach.
	/// </summary>
	public GameObject[] playersgame;

	// Buy player
	public int[] playersprice;
	public GameObject buyobj;
	public Text pricebuy;
	public GameObject buybutton;
	/// <summary>
	/// Character last tapped in the carousel, owned or not. buyPlayer buys whatever index this
	/// holds.
	/// </summary>
	private int buyslectplayer = 0;
	/// <summary>
	/// Carousel page, mirrored in PlayerPrefs under Global.strkeyslideshow. selectPlayer reloads it
	/// from there before stepping.
	/// </summary>
	private int numslideshow = 0;
	/// <summary>
	/// Character in use before the latest purchase, kept so maingameoverMenu can switch back to it.
	/// -1 means none has been recorded.
	/// </summary>
	private int lastplayer = -1;

	// Game Audio
	public AudioClip coinsound;
    public AudioClip mixcoinsound;
	/// <summary>
	/// Shared by every sound. Each play swaps the clip, so a new sound cuts off the one before.
	/// </summary>
	private AudioSource audiognl;

	// Game Over Menu
	private float timedeath = 0f;
	private float timedeathref = 3f;
	/// <summary>
	/// Set by gameoverMenu to start the countdown and never cleared afterwards. lockgameover alone
	/// keeps one death from opening the menu twice.
	/// </summary>
	private bool lockdeadth = false;
	public GameObject gameovermenu;
    public GameObject levelmenu;
	private bool lockgameover = false;

    // Buttons all
    public GameObject buttonpauselevel;

	// Power
	public AudioClip runnersound;
	public GameObject[] starsobj;
	public AudioClip startssound;

	// Menu controls
	public GameObject mainmenu;
	public GameObject exitmenu;
	public GameObject storemenu;
	public GameObject store3dmenu;
	public GameObject infomenu;
	public GameObject pausemenu;
	/// <summary>
	/// Menu that backtypeMenu returns to: 0 is the main menu, 1 is the game-over menu. It is set
	/// through setbackMenu.
	/// </summary>
	private int typebackmenu = 0;

    // Gameover Gifts

    //Buy
    public GameObject buyglowimggameovermenu;
    public GameObject buybtngameovermenu;
    /// <summary>
    /// True after a purchase until playGame or setbackMenu clears it. While true, maingameoverMenu
    /// restores lastplayer.
    /// </summary>
    private bool bbuyplayer = false;
    // Gift
    //   Free Gift
    public int prizemincoins = 20;
    public int prizeinitcoins = 100;
    /// <summary>
    /// Coins paid when the gift is accepted. checkpricebuttonGameover and checkallstarsGameover set
    /// it to prizemincoins or prizeinitcoins.
    /// </summary>
    private int prizecoins = 20;
    public GameObject giftglowimggameovermenu;
    public GameObject giftbtngameovermenu;
    public GameObject gifthoursimggameovermenu;
    public Text gifthourstxtgameovermenu;
    public Text wingifttxt;
    public Text wingiftoriginaltxt;
    // Earnings
    public GameObject earningsimggameovermenu;
    public Text earningstxt;
    /// <summary>
    /// Compared with Time.time, which counts seconds since the app started, so the timed gift opens
    /// this many seconds into the session.
    /// </summary>
    public float timegift = 900f;
    /// <summary>
    /// Set by randomGifts at Start for sessions that get a timed gift. It is cleared once that gift
    /// has been offered.
    /// </summary>
    private bool brandomgift = false;
    // Earned videos
    public GameObject earnedvideoglowimggameovermenu;
    public GameObject earnedvideobtngameovermenu;
    public GameObject earningsvideogameovermenu;
    public Text earningsvideotxt;
    public int prizecoinsvideo = 20;
    public int countearnedvideo = 3;
    /// <summary>
    /// Game overs counted since the video button last showed.
    /// </summary>
    private int countearnedvideotmp = 0;

    // URL
    public Text urlrate;
	public Image[] imgstars;
	public Text urlinfo;

    public GameObject storeObj;
    public GameObject mainmenuObj;
    public GameObject store3Dobj;
    public GameObject PoseMenu;
    public GameObject gameOverMenu;
    public GameObject ShortOfCoinTip;
    // Start is called before the first frame update
    void Start()
    {
		audiognl = GetComponent<AudioSource>();
        // Must run before anything reads PlayerPrefs, so that a fresh install already has the
        // first character owned and current index 0.
        firsttimeData();

        timedeath = timedeathref;

        // Picks the carousel page holding the saved character, using the thirds of
        // availableplayers that updateSlideshow shows. With 12 players, indices 0 to 3 give page 0,
        // 4 to 7 page 1 and 8 to 11 page 2.
        int tmp = getcurrentPlayer();
        if(tmp < (availableplayers.Length/3))
        {
            numslideshow = 0;
        } else if(tmp >= (availableplayers.Length / 3) && tmp < (availableplayers.Length / 3 * 2))
        {
            numslideshow = 1;
        } else
        {
            numslideshow = 2;
        }
        
        // Stores the page so that selectPlayer, which reads it back, steps from the page shown
        // here.
        PlayerPrefs.SetInt(Global.strkeyslideshow, numslideshow);
        for (int i= 0; i < selectonimg.Length; ++i)
        {
            selectonimg[i].SetActive(false);
        }
        for (int i = 0; i < selectoffimg.Length; ++i)
        {
            selectoffimg[i].SetActive(true);
        }
        selectoffimg[numslideshow].SetActive(false);
        selectonimg[numslideshow].SetActive(true);
        // The reset comes before updateSlideshow, which enlarges the selected character on top of
        // the base scale.
        resetscalePlayers();
        updateSlideshow(numslideshow);

        // Only the saved character's in-game object stays active. If that character is owned,
        // updateSlideshow has by now also set currentplayer to it.
        for (int i = 0; i < playersgame.Length; ++i)
        {
            playersgame[i].SetActive(false);
        }
        playersgame[getcurrentPlayer()].SetActive(true);

        // The IaGame component on ScriptsObject refreshes its agents once the player object is in
        // place.
        IaGame iaplyr = GameObject.Find("ScriptsObject").GetComponent<IaGame>();
        if (iaplyr != null)
        {
            iaplyr.updatePlayeragents();
        }
        // Both power-up buttons start off. powerButtons offers one of them during play.
        enableRunnerbutton(false);
        enableSpherebutton(false);
        // Decides once per session whether the timed gift applies.
        randomGifts();
    } // END Start()

    // Update is called once per frame
    void Update()
    {
        // The countdown runs only after gameoverMenu. Time.deltaTime is scaled, so a pause with
        // timeScale 0 also freezes the countdown.
        if(lockdeadth)
        {
            if(!lockgameover)
            {
                timedeath -= Time.deltaTime;
                if(timedeath < 0f)
                {
                    // Time stops before the menu appears, which halts movement and the walk sound.
                    enableGame(false);
                    if (gameovermenu != null)
                    {
                        // Buttons are checked before stars because three stars in
                        // checkallstarsGameover override the gift state that
                        // checkpricebuttonGameover chose.
                        checkallbuttonsGameover();
                        checkallstarsGameover();
                        gameovermenu.SetActive(true);
                        SDKManager.GetInstance().AdShowRequest_Unity("Ad", 22);
                        showAdmobinterstitial(0);
                    }
                    if(levelmenu != null)
                    {
                        levelmenu.SetActive(false);
                    }
                    enableButtonpauselevel(true);
                    // Stops the menu from being shown again on later frames. Only gameoverMenu
                    // clears this lock.
                    lockgameover = true;
                }
            }
        }
        // Escape is polled every frame, after the game-over check.
        backButtonevent();
    } // END Update

    /// <summary>
    /// true resumes at normal speed. false first stops the walk sound of the Player found in the
    /// scene, then freezes scaled time with timeScale 0.
    /// </summary>
    public void enableGame(bool valueb)
    {
		if(valueb)
        {
            Time.timeScale = 1f;
        } else
        {
            Player tmpply = GameObject.FindObjectOfType<Player>();
            if(tmpply!= null)
            {
                tmpply.stopWalksound();
            }
            Time.timeScale = 0f;
        }        
    } // END 

    // Select slideshow players
    public void selectPlayer(bool valueb)
	{
        // Reloaded from PlayerPrefs because Start and buyPlayer also write the page.
        numslideshow = PlayerPrefs.GetInt(Global.strkeyslideshow, 0);
        int i = 0;
        if (valueb)
        {
            // Next page, with wrap-around: with countslideshow 3, page 2 goes to 0.
            numslideshow++;
            if (numslideshow > (countslideshow - 1))
            {
                numslideshow = 0;
            }
            for (i = 0; i < selectonimg.Length; ++i)
            {
                selectonimg[i].SetActive(false);
            }
            for (i = 0; i < selectoffimg.Length; ++i)
            {
                selectoffimg[i].SetActive(true);
            }
            selectoffimg[numslideshow].SetActive(false);
            selectonimg[numslideshow].SetActive(true);
            PlayerPrefs.SetInt(Global.strkeyslideshow, numslideshow);
        } else
        {
            // Previous page, with wrap-around: with countslideshow 3, page 0 goes to 2.
            numslideshow--;
            if (numslideshow < 0)
            {
                numslideshow = (countslideshow - 1);
            }
            for (i = 0; i < selectonimg.Length; ++i)
            {
                selectonimg[i].SetActive(false);
            }
            for (i = 0; i < selectoffimg.Length; ++i)
            {
                selectoffimg[i].SetActive(true);
            }
            selectoffimg[numslideshow].SetActive(false);
            selectonimg[numslideshow].SetActive(true);
            PlayerPrefs.SetInt(Global.strkeyslideshow, numslideshow);
        }
        
        if (numslideshow >= 0)
        {
            updateSlideshow(numslideshow);
        }
    } // END selectPlayer()

    /// <summary>
    /// Hides every overlay and model, then shows only the third of availableplayers that page
    /// numslid covers. With 12 entries, page 1 shows indices 4 to 7. Any other page number shows
    /// nothing, but the play-button check at the end still runs.
    /// </summary>
    private void updateSlideshow(int numslid)
    {
        int i;
        bool tmpstore = false;
        for (i = 0; i < selectplayerstore.Length; ++i)
        {
			selectplayerstore[i].SetActive(false);
        }
		for (i = 0; i < availableplayers.Length; ++i)
		{
			availableplayers[i].SetActive(false);
		}
        switch (numslid)
        {
            case 0:
                for (i = 0; i < (availableplayers.Length/3); ++i)
                {
                    tmpstore = getstorePlayer(i);
                    selectplayerstore[i].SetActive(true);
                    // Alpha 0 makes the overlay invisible on owned characters. Unowned characters
                    // get a 0.3 alpha tint.
                    Color tmpcolor = selectplayerstore[i].GetComponent<Image>().color;
                    if (tmpstore)
                    {
                        tmpcolor.a = 0f;
                    } else
                    {
                        tmpcolor.a = 0.3f;
                    }
                    selectplayerstore[i].GetComponent<Image>().color = tmpcolor;
                    availableplayers[i].SetActive(true);
                    // Refreshes title, scale and buttons for the saved character, not for the loop
                    // index, so the saved character stays highlighted while paging.
                    selectbuttonPlayer(getcurrentPlayer());
                }
                break;
            case 1:
                for (i = (availableplayers.Length / 3); i < (availableplayers.Length / 3*2); ++i)
                {
                    tmpstore = getstorePlayer(i);
                    selectplayerstore[i].SetActive(true);
                    Color tmpcolor = selectplayerstore[i].GetComponent<Image>().color;
                    if (tmpstore)
                    {
                        tmpcolor.a = 0f;
                    }
                    else
                    {
                        tmpcolor.a = 0.3f;
                    }
                    selectplayerstore[i].GetComponent<Image>().color = tmpcolor;
                    availableplayers[i].SetActive(true);
                    selectbuttonPlayer(getcurrentPlayer());
                }
                break;
            case 2:
                for (i = (availableplayers.Length / 3 * 2); i < (availableplayers.Length); ++i)
                {
                    tmpstore = getstorePlayer(i);
                    selectplayerstore[i].SetActive(true);
                    Color tmpcolor = selectplayerstore[i].GetComponent<Image>().color;
                    if (tmpstore)
                    {
                        tmpcolor.a = 0f;
                    }
                    else
                    {
                        tmpcolor.a = 0.3f;
                    }
                    selectplayerstore[i].GetComponent<Image>().color = tmpcolor;
                    availableplayers[i].SetActive(true);
                    selectbuttonPlayer(getcurrentPlayer());
                }
                break;
                
        
            default:
                break;
        }
        // Runs last so its play-button check overrides what selectbuttonPlayer just set, hiding
        // Play when the saved character sits on another page.
        updateCurrentplayer(numslid);
    } // END updateSlideshow()

    /// <summary>
    /// Opens both store layers. BackMenuCtrl closes them again and brings back the main menu.
    /// </summary>
    public void StoreObjCtrl()
    {
        storeObj.SetActive(true);
        store3Dobj.SetActive(true);
    }

    public void BackMenuCtrl()
    {
        storeObj.SetActive(false);
        store3Dobj.SetActive(false);
        mainmenuObj.SetActive(true);
    }

    public void PoseMenuCtrl()
    {
        PoseMenu.SetActive(true);
    }

    public void HomeBtnCtrl()
    {
        mainmenuObj.SetActive(true);
        PoseMenu.SetActive(false);
    }

    /// <summary>
    /// Only swaps menus. Time scale and level objects are handled by mainMenu, which the Escape
    /// route calls.
    /// </summary>
    public void GameOverHomeBtnCtrl()
    {
        gameOverMenu.SetActive(false);
        mainmenuObj.SetActive(true);
    }

    /// <summary>
    /// Writes two flags under fixed keys and requests a reward ad from SDKManager. No coins are
    /// added in this method.
    /// </summary>
    public void AddGold()
    {
        PlayerPrefs.SetInt("55", 1);
        PlayerPrefs.SetInt("66", 1);
        SDKManager.GetInstance().AdShowRequest_Unity("Reward", 44);
    }

    public void exitGame()
    {
        Application.Quit();
    } // END exitGame()

    /// <summary>
    /// Compares the stored marker with Global.ikeycodefirsttime, where a missing key reads as 0.
    /// Whenever they differ, it resets all saved progress: the first character owned and the rest
    /// locked, current character and page 0, and coins, scores, lives and play count 0. Changing
    /// the constant therefore resets saves on the next start.
    /// </summary>
    private void firsttimeData()
    {
        int tmpvalue = PlayerPrefs.GetInt(Global.strkeygamefirsttime, 0);
        if (Global.ikeycodefirsttime != tmpvalue)
        {
            PlayerPrefs.SetInt(Global.strkeygamefirsttime, Global.ikeycodefirsttime);
            PlayerPrefs.SetInt(Global.strkeyplayer1, 1);
            PlayerPrefs.SetInt(Global.strkeyplayer2, 0);
            PlayerPrefs.SetInt(Global.strkeyplayer3, 0);
            PlayerPrefs.SetInt(Global.strkeyplayer4, 0);
            PlayerPrefs.SetInt(Global.strkeyplayer5, 0);
            PlayerPrefs.SetInt(Global.strkeyplayer6, 0);
            PlayerPrefs.SetInt(Global.strkeyplayer7, 0);
            PlayerPrefs.SetInt(Global.strkeyplayer8, 0);
            PlayerPrefs.SetInt(Global.strkeyplayer9, 0);
            PlayerPrefs.SetInt(Global.strkeyplayer10, 0);
            PlayerPrefs.SetInt(Global.strkeyplayer11, 0);
            PlayerPrefs.SetInt(Global.strkeyplayer12, 0);
            PlayerPrefs.SetInt(Global.strkeycurrentplayer, 0);

            PlayerPrefs.SetInt(Global.strkeyslideshow, 0);
            PlayerPrefs.SetInt(Global.strkeycoins, 0);
            PlayerPrefs.SetInt(Global.strkeyscore, 0);
            PlayerPrefs.SetInt(Global.strkeybestscore, 0);
            PlayerPrefs.SetInt(Global.strkeyplayerlives, 0);
            PlayerPrefs.SetInt(Global.strkeynumberplays, 0);
        }
    } // END firsttimeData()

    /// <summary>
    /// Maps indexes 0 to 11 to their ownership keys. Only a stored value of exactly 1 counts as
    /// owned, and any other index returns false.
    /// </summary>
    private bool getstorePlayer(int numply)
	{
        int itmpvalue = 0;
		switch (numply)
		{
			case 0:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer1, 0);
				break;
			case 1:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer2, 0);
				break;
			case 2:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer3, 0);
				break;
			case 3:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer4, 0);
				break;
			case 4:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer5, 0);
				break;
			case 5:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer6, 0);
				break;
			case 6:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer7, 0);
				break;
			case 7:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer8, 0);
				break;
			case 8:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer9, 0);
				break;
			case 9:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer10, 0);
				break;
			case 10:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer11, 0);
				break;
			case 11:
                itmpvalue = PlayerPrefs.GetInt(Global.strkeyplayer12, 0);
				break;
			default:
				itmpvalue = 0;
				break;
		}
        if (itmpvalue == 1)
        {
			return true;
		} else
        {
			return false;
		}
	} // END getstorePlayer()

	private int getcurrentPlayer()
    {
        return PlayerPrefs.GetInt(Global.strkeycurrentplayer, 0);
    } // END getcurrentPlayer()

    /// <summary>
    /// Records the tapped index for buyPlayer, restores base scales and sets the title. When all
    /// four button references exist, it chooses between three states: owned shows Play, affordable
    /// shows Buy with the price, and otherwise the coin-shortage tip appears.
    /// </summary>
    public void selectbuttonPlayer(int numply)
	{
		bool tmp = getstorePlayer(numply);
		buyslectplayer = numply;
		resetscalePlayers();
        if (titleplayer != null)
        {
            titleplayer.text = playername[numply];
        }        
		if (playbutton != null && buybutton != null && buyobj != null && pricebuy != null)
        {
			if (tmp)
			{
				playbutton.SetActive(true);
				buybutton.SetActive(false);
				buyobj.SetActive(false);
                // Enlarged scale over the base that resetscalePlayers sets: 70 over 57 for indexes
                // 0 to 7, and 17 over 13 for the rest.
                if (numply < 8)
                {
                    availableplayers[numply].transform.localScale = new Vector3(70f, 70f, 70f);
                } else
                {
                    availableplayers[numply].transform.localScale = new Vector3(17f, 17f, 17f);
                }
                
                // Only owned characters become currentplayer, so playGame starts an owned one.
                currentplayer = numply;
            }
			else
			{
                int coins = PlayerPrefs.GetInt(Global.strkeycoins, 0);
                // Example: with 150 coins and a price of 100, Buy shows with "100". With 80 coins,
                // all three controls hide and the shortage tip opens.
                if (coins >= playersprice[numply])
                {
                    playbutton.SetActive(false);
                    buybutton.SetActive(true);
                    buyobj.SetActive(true);
                    pricebuy.text = playersprice[numply].ToString();
                }
                else
                {
                    buyobj.SetActive(false);
                    playbutton.SetActive(false);
                    buybutton.SetActive(false);   
                    ShortOfCoinTip.SetActive(true);
                }
			}
		}
	} // END selectbuttonPlayer()

    public void CloseShortCoinTip()
    {
        ShortOfCoinTip.SetActive(false);
    }

	/// <summary>
	/// Turns Play off, then back on only if the saved character falls in the third that page numply
	/// shows. With 12 characters and saved index 5, only page 1 shows Play.
	/// </summary>
	private void updateCurrentplayer(int numply)
	{
		int icurrplyr = getcurrentPlayer();
        if(playbutton != null)
        {
            playbutton.SetActive(false);
        }
		// The pages are the thirds that updateSlideshow shows; the play button shows on the page
		// that holds the saved character.
		switch (numply)
		{
			case 0:
                if (icurrplyr >= 0 && icurrplyr < (availableplayers.Length / 3))
                {
                    if (playbutton != null)
                    {
                        playbutton.SetActive(true);
                    }
                }
				break;
			case 1:
                if (icurrplyr >= (availableplayers.Length / 3) && icurrplyr < (availableplayers.Length / 3 * 2))
                {
                    if (playbutton != null)
                    {
                        playbutton.SetActive(true);
                    }
                }
				break;
			case 2:
                if (icurrplyr >= (availableplayers.Length / 3 * 2) && icurrplyr < availableplayers.Length)
                {
                    if (playbutton != null)
                    {
                        playbutton.SetActive(true);
                    }
                }
				break;
		}
	} // END updateCurrentplayer()

	/// <summary>
	/// Base scale for the carousel models: 57 for indexes 0 to 7 and 13 for 8 to 11.
	/// selectbuttonPlayer enlarges one model from here.
	/// </summary>
	private void resetscalePlayers()
	{
		availableplayers[0].transform.localScale = new Vector3(57f, 57f, 57f);
		availableplayers[1].transform.localScale = new Vector3(57f, 57f, 57f);
		availableplayers[2].transform.localScale = new Vector3(57f, 57f, 57f);
		availableplayers[3].transform.localScale = new Vector3(57f, 57f, 57f);
		availableplayers[4].transform.localScale = new Vector3(57f, 57f, 57f);
		availableplayers[5].transform.localScale = new Vector3(57f, 57f, 57f);
		availableplayers[6].transform.localScale = new Vector3(57f, 57f, 57f);
		availableplayers[7].transform.localScale = new Vector3(57f, 57f, 57f);
		availableplayers[8].transform.localScale = new Vector3(13f, 13f, 13f);
		availableplayers[9].transform.localScale = new Vector3(13f, 13f, 13f);
		availableplayers[10].transform.localScale = new Vector3(13f, 13f, 13f);
		availableplayers[11].transform.localScale = new Vector3(13f, 13f, 13f);
	} // END resetscalePlayers()

    /// <summary>
    /// Activates only the selected character's in-game object, saves it as current, clears score
    /// and level objects, resets the Player and resumes time.
    /// </summary>
    public void playGame()
    {
        for (int i = 0; i < playersgame.Length; ++i)
        {
            playersgame[i].SetActive(false);
        }
        playersgame[currentplayer].SetActive(true);
        // Saved so that Start and getcurrentPlayer pick this character next time.
        PlayerPrefs.SetInt(Global.strkeycurrentplayer, currentplayer);

        UpdateScore tmpupdate = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();
        if (tmpupdate != null)
        {
            tmpupdate.resetDestroyscore();
        }

        PlatformsObj tmpply = GameObject.FindGameObjectWithTag("PlatformsObj").GetComponent<PlatformsObj>();
        if (tmpply != null)
        {
            tmpply.destroyObjs();
        }

        // GetChild(0) needs the object to have at least one child, and the Player found there is
        // reset for a new run.
        Transform child = playersgame[currentplayer].transform.transform.GetChild(0);
        if (child)
        {
            Player tmpplayer = child.GetComponent<Player>();
            if (tmpplayer != null)
            {
                tmpplayer.resetPlayer();
            }
        }
        // Clears the purchase flag so maingameoverMenu no longer switches back after a run has
        // started.
        bbuyplayer = false;

        enableGame(true);
    } // END playGame()

    /// <summary>
    /// Deducts the price of buyslectplayer, marks it owned, refreshes the coin display, makes it
    /// current and redraws the carousel page.
    /// </summary>
    public void buyPlayer()
	{
		int coins = PlayerPrefs.GetInt(Global.strkeycoins, 0);
		// The buy button only shows when coins cover the price, so from there this equals the
		// coins left. With 150 coins and a price of 100, 50 is stored.
		int tmpdiff = Mathf.Abs(playersprice[buyslectplayer] - coins);
        PlayerPrefs.SetInt(Global.strkeycoins, tmpdiff);
       
        switch (buyslectplayer)
		{
			case 0:
                PlayerPrefs.SetInt(Global.strkeyplayer1, 1);
				break;
			case 1:
                PlayerPrefs.SetInt(Global.strkeyplayer2, 1);
				break;
			case 2:
                PlayerPrefs.SetInt(Global.strkeyplayer3, 1);
				break;
			case 3:
                PlayerPrefs.SetInt(Global.strkeyplayer4, 1);
				break;
			case 4:
                PlayerPrefs.SetInt(Global.strkeyplayer5, 1);
				break;
			case 5:
                PlayerPrefs.SetInt(Global.strkeyplayer6, 1);
				break;
			case 6:
                PlayerPrefs.SetInt(Global.strkeyplayer7, 1);
				break;
			case 7:
                PlayerPrefs.SetInt(Global.strkeyplayer8, 1);
				break;
			case 8:
                PlayerPrefs.SetInt(Global.strkeyplayer9, 1);
				break;
			case 9:
                PlayerPrefs.SetInt(Global.strkeyplayer10, 1);
				break;
			case 10:
                PlayerPrefs.SetInt(Global.strkeyplayer11, 1);
				break;
			case 11:
                PlayerPrefs.SetInt(Global.strkeyplayer12, 1);
				break;
			default:
				break;
		}

        UpdateScore tmpupdate = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();
        if (tmpupdate != null)
        {
            tmpupdate.updateCoinscore();
        }

        if (playbutton!= null && buybutton != null && buyobj != null)
        {
            buyobj.SetActive(false);
            playbutton.SetActive(true);
            buybutton.SetActive(false);
        } 

        // Keeps the character in use before the purchase for maingameoverMenu.
        lastplayer = currentplayer;
        bbuyplayer = true;
        // Makes the bought character current. updateSlideshow then calls selectbuttonPlayer with
        // it, which now finds it owned and sets currentplayer, its scale and the Play button.
        PlayerPrefs.SetInt(Global.strkeycurrentplayer, buyslectplayer);
		PlayerPrefs.SetInt(Global.strkeyslideshow, numslideshow);
		updateSlideshow(numslideshow);
        if (coinsound != null)
        {
            if (PlayerPrefs.GetInt(Global.strkeymusic, 1) == 1)
            {
                audiognl.clip = coinsound;
                audiognl.Play();
            }
        }
        // Coins dropped, so the game-over buy button is checked again.
        checkbuybuttonGameover();
    } // END buyPlayer()

    /// <summary>
    /// Clears level objects and score, and resets the current Player only when ScriptsObject has an
    /// IaGame. It then shows the pause button and resumes time.
    /// </summary>
    public void mainMenu()
    {
        PlatformsObj tmpply = GameObject.FindGameObjectWithTag("PlatformsObj").GetComponent<PlatformsObj>();
        if (tmpply != null)
        {
            tmpply.destroyObjs();
        }        

        UpdateScore tmpupdate = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();
        if (tmpupdate != null)
        {
            tmpupdate.resetDestroyscore();
        }

        IaGame iaplyr = GameObject.Find("ScriptsObject").GetComponent<IaGame>();
        if (iaplyr != null)
        {
            Transform child = playersgame[currentplayer].transform.transform.GetChild(0);
            if (child)
            {
                Player tmpplayer = child.GetComponent<Player>();
                if (tmpplayer != null)
                {
                    tmpplayer.resetPlayer();
                }
            }
        }

        enableButtonpauselevel(true);
        enableGame(true);
    } // END mainMenu()

    /// <summary>
    /// If a purchase happened and no run followed, switches back to the character used before it.
    /// That restores the saved index, currentplayer, the active in-game object and the enlarged
    /// carousel model.
    /// </summary>
    public void maingameoverMenu()
    {
        if (bbuyplayer)
        {
            bbuyplayer = false;
            if (playersgame.Length > 0 && lastplayer >= 0)
            {
                for (int i = 0; i < playersgame.Length; ++i)
                {
                    playersgame[i].SetActive(false);
                }
                playersgame[lastplayer].SetActive(true);
                PlayerPrefs.SetInt(Global.strkeycurrentplayer, lastplayer);
                currentplayer = lastplayer;
                resetscalePlayers();
                // The enlarged scale of selectbuttonPlayer, by the size class of resetscalePlayers.
                if (currentplayer < 8)
                {
                    availableplayers[currentplayer].transform.localScale = new Vector3(70f, 70f, 70f);
                } else
                {
                    availableplayers[currentplayer].transform.localScale = new Vector3(17f, 17f, 17f);
                }
            }
        }
        
    } // END maingameoverMenu()

    /// <summary>
    /// Starts the delay before the game-over menu. Update opens the menu timedeathref seconds
    /// later, 3 by default, counted in scaled time.
    /// </summary>
    public void gameoverMenu()
    {
        timedeath = timedeathref;
        lockdeadth = true;
        lockgameover = false;
    } // END gameoverMenu()

    public void enableButtonpauselevel(bool bvalue)
    {
        if(buttonpauselevel != null)
        {
            buttonpauselevel.SetActive(bvalue);
        }
    } // END enableButtonpauselevel()

    public void enableSpherebutton(bool bsphpt)
    {
    } // END enableSpherebutton()

    /// <summary>
    /// Turns on sphere protection on the Player of the object tagged "Player", if both are found.
    /// </summary>
    public void enableSphereprotection()
    {
        GameObject tmpobj = GameObject.FindGameObjectWithTag("Player");
        if(tmpobj != null)
        {
            Player tmpplayer = tmpobj.GetComponent<Player>();
            if(tmpplayer)
            {
                tmpplayer.enableSphereplayer(true);
            }
        }
        enableSpherebutton(false);
    } // END enableSphereprotection()

    public void enableRunnerbutton(bool bsphpt)
    {
    } // END enableRunnerbutton()

    /// <summary>
    /// Turns on the runner power of the Player on the object tagged "Player", if both are found.
    /// </summary>
    public void runnerPlayer()
    {
        enableRunnerbutton(false);
        GameObject tmpobj = GameObject.FindGameObjectWithTag("Player");
        if (tmpobj != null)
        {
            Player tmpplayer = tmpobj.GetComponent<Player>();
            if (tmpplayer)
            {
                tmpplayer.enableRunnerplayer(true);
            }
        }
    } // END runnerPlayer()

    /// <summary>
    /// No power-up is offered when the stored lives are 0. Otherwise a uniform draw below 0.5 picks
    /// the sphere button and the rest picks the runner button, an even split.
    /// </summary>
    public void powerButtons()
    {
        int iplayerlives = PlayerPrefs.GetInt(Global.strkeyplayerlives, 0);
        if(iplayerlives == 0) // Gameover
        {
            return;
        }

        float valuepower = UnityEngine.Random.Range(0f, 1f);
        if (valuepower < 0.5f)
        {
            enableSpherebutton(true);
        }
        else
        {
            enableRunnerbutton(true);
        }
        // Sound plays only when the flag under Global.strkeymusic is 1, and a missing flag counts
        // as 1.
        if (runnersound != null)
        {
            if (PlayerPrefs.GetInt(Global.strkeymusic, 1) == 1)
            {
                audiognl.clip = runnersound;
                audiognl.Play();
            }
        }
    } // END powerButtons()

    /// <summary>
    /// Hides the star objects and stores a count of 0, which checkallstarsGameover later reads.
    /// </summary>
    public void resetStars()
    {
        for (int i = 0; i < starsobj.Length; ++i)
        {
            starsobj[i].SetActive(false);
        }
        PlayerPrefs.SetInt(Global.strkeyallstarts, 0);
    }

    /// <summary>
    /// iresttotaldsty picks star 0, 1 or 2. An already lit star returns silently, except that a lit
    /// third star still makes PlatformsObj create objects. A newly lit star plays the sound and
    /// stores the stars lit so far as 1, 2 or 3. Other values only play the sound.
    /// </summary>
    public void addStar(int itotaldsty, int iresttotaldsty)
    {
        if(iresttotaldsty == 0)
        {
            if(starsobj[0].activeSelf == true)
            {
                return;
            }
        } else if (iresttotaldsty == 1)
        {
            if(starsobj[1].activeSelf == true)
            {
                return;
            }
        } else if (iresttotaldsty == 2)
        {
            if(starsobj[2].activeSelf == true)
            {
                PlatformsObj tmpply = GameObject.FindGameObjectWithTag("PlatformsObj").GetComponent<PlatformsObj>();
                if (tmpply != null)
                {
                    tmpply.createObjs();
                }
                return;
            }
        }

        if (startssound != null)
        {
            if (PlayerPrefs.GetInt(Global.strkeymusic, 1) == 1)
            {
                audiognl.clip = startssound;
                audiognl.Play();
            }
        }
        if (iresttotaldsty == 0)
        {
            starsobj[0].SetActive(true);
            PlayerPrefs.SetInt(Global.strkeyallstarts, 1);
        } else if (iresttotaldsty == 1)
        {
            starsobj[1].SetActive(true);
            PlayerPrefs.SetInt(Global.strkeyallstarts, 2);
        } else if (iresttotaldsty == 2)
        {
            // The third star also makes PlatformsObj create objects.
            starsobj[2].SetActive(true);
            PlayerPrefs.SetInt(Global.strkeyallstarts, 3);
            PlatformsObj tmpobj = GameObject.FindGameObjectWithTag("PlatformsObj").GetComponent<PlatformsObj>();
            if (tmpobj != null)
            {
                tmpobj.createObjs();
            }
        }
    } // END addStar()

    public void createStreetscity()
    {
    } // END createStreetscity();

    public void getGift()
    {
    } // END getGift()

    /// <summary>
    /// Plays the mixed-coin clip when one is assigned and the stored sound flag is 1.
    /// </summary>
    public void playMixcoins()
    {
        if (mixcoinsound)
        {
            if (PlayerPrefs.GetInt(Global.strkeymusic, 1) == 1)
            {
                audiognl.clip = mixcoinsound;
                audiognl.Play();
            }
            
        }
    } // END playMixcoins()

    /// <summary>
    /// All eight menu references must be assigned, or Escape does nothing. The first matching
    /// branch wins: the main menu pauses and shows an interstitial, the store and the info menu
    /// close, a running level opens pause, pause resumes, and game over returns to the main menu.
    /// </summary>
    private void backButtonevent()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (mainmenu != null && exitmenu != null && storemenu != null 
                && store3dmenu!= null && infomenu != null && levelmenu != null
                && pausemenu != null && gameovermenu != null)
            {
                if (mainmenu.activeSelf == true && infomenu.activeSelf == false)
                {
                    enableGame(false);
                    showAdmobinterstitial(1);
                } else if (mainmenu.activeSelf == true && infomenu.activeSelf == false)
                {
                    enableGame(true);
                } else if (storemenu.activeSelf == true)
                {
                    mainmenu.SetActive(true);
                    storemenu.SetActive(false);
                    store3dmenu.SetActive(false);
                    enableGame(true);
                } else if (infomenu.activeSelf == true)
                {
                    infomenu.SetActive(false);
                    enableGame(true);
                } else if (levelmenu.activeSelf == true && pausemenu.activeSelf == false)
                {
                    pausemenu.SetActive(true);
                    enableGame(false);
                    AudioGame tmpmr = GameObject.Find("ScriptsObject").GetComponent<AudioGame>();
                    if (tmpmr != null)
                    {
                        tmpmr.updateSoundstatus();
                    }
                } else if (pausemenu.activeSelf == true)
                {
                    mainmenu.SetActive(false);
                    storemenu.SetActive(false);
                    enableGame(true);
                    levelmenu.SetActive(true);
                    pausemenu.SetActive(false);
                } else if (gameovermenu.activeSelf == true)
                {
                    mainmenu.SetActive(true);
                    levelmenu.SetActive(false);
                    gameovermenu.SetActive(false);
                    mainMenu();
                    createStreetscity();
                }
            }
        }
    } // END backButtonevent()

    /// <summary>
    /// Also clears the purchase flag, so maingameoverMenu keeps a character bought before this
    /// point.
    /// </summary>
    public void setbackMenu(int ibvalue)
    {
        typebackmenu = ibvalue;
        bbuyplayer = false;
    }

    /// <summary>
    /// 0 reopens the main menu and resumes time. 1 reopens the game-over menu, rechecks its buy
    /// button and keeps time frozen. Other values do nothing.
    /// </summary>
    public void backtypeMenu()
    {
        switch (typebackmenu)
        {
        case 0:
            if (mainmenu != null)
            {
                mainmenu.SetActive(true);
            }
            enableGame(true);
            break;
        case 1:
            if(gameovermenu != null)
            {
                gameovermenu.SetActive(true);
            }
            checkbuybuttonGameover();
            enableGame(false);
            break;    
        default:
            break;
        }
    }

    /// <summary>
    /// Shows the game-over buy button only while some character is unowned and affordable. It
    /// returns early when prices or button objects are missing.
    /// </summary>
    public void checkbuybuttonGameover()
    {
        if (playersprice.Length <= 0
            || buybtngameovermenu == null
            || buyglowimggameovermenu == null)
        {
            return;
        }

        // Each ownership flag is 0 or 1, so the sum counts owned characters. With 12 characters
        // and 11 owned, 11 < 12 and the price check runs.
        int buyallbool = 0;
        for (int i = 0; i < availableplayers.Length; ++i)
        {
            switch (i)
            {
                case 0:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer1, 0);
                    break;
                case 1:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer2, 0);
                    break;
                case 2:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer3, 0);
                    break;
                case 3:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer4, 0);
                    break;
                case 4:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer5, 0);
                    break;
                case 5:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer6, 0);
                    break;
                case 6:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer7, 0);
                    break;
                case 7:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer8, 0);
                    break;
                case 8:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer9, 0);
                    break;
                case 9:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer10, 0);
                    break;
                case 10:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer11, 0);
                    break;
                case 11:
                    buyallbool += PlayerPrefs.GetInt(Global.strkeyplayer12, 0);
                    break;
                default:
                    break;
            }
        }

        buyglowimggameovermenu.SetActive(false);
        buybtngameovermenu.SetActive(false);

        // With everything owned, the button stays hidden.
        if(buyallbool >= availableplayers.Length)
        {
            return;
        }

        bool bb = false;
        int tmpcoin = PlayerPrefs.GetInt(Global.strkeycoins, 0);
        // Lights the button if the coins cover the price of a character not yet owned.
        for (int i = 0; i < playersprice.Length; ++i)
        {
            if (tmpcoin >= playersprice[i] && !getstorePlayer(i))
            {
                bb = true;
            }
        }
        if (bb)
        {
            buyglowimggameovermenu.SetActive(true);
            buybtngameovermenu.SetActive(true);
        } 
    }

    /// <summary>
    /// Picks the gift state for game over. A first play offers prizeinitcoins. A timed-gift session
    /// shows the minutes left or, once the time has passed, offers prizemincoins. Otherwise no gift
    /// shows. It returns early if any gift widget is missing.
    /// </summary>
    public void checkpricebuttonGameover()
    {
        if (giftglowimggameovermenu == null     // Gameover Score
            || giftbtngameovermenu == null
            || gifthoursimggameovermenu == null
            || gifthourstxtgameovermenu == null
            || earningsimggameovermenu == null
            || earningstxt == null)     // Gameover Gifts Icon and Text
        {
            return;
        }

        prizecoins = prizemincoins;

        // The gift is hidden first, so a gift offered by the last game over does not stay.
        giftglowimggameovermenu.SetActive(false);
        giftbtngameovermenu.SetActive(false);
        earningsimggameovermenu.SetActive(false);
        earningstxt.gameObject.SetActive(false);
        int numplays = PlayerPrefs.GetInt(Global.strkeynumberplays, 0);

        if(numplays == 1)
        {
            prizecoins = prizeinitcoins;
            giftglowimggameovermenu.SetActive(true);
            giftbtngameovermenu.SetActive(true);
            gifthoursimggameovermenu.SetActive(false);
            gifthourstxtgameovermenu.gameObject.SetActive(false);
        }
        else if (brandomgift)
        {
            // Integer division truncates to minutes. With timegift 900 and Time.time 300 it shows
            // "10 min". At Time.time 870 the 30 seconds left give 0, so the gift opens.
            int rTime = (int)(timegift - Time.time);
            rTime = rTime / 60;
            if(rTime > 0)
            {
                giftglowimggameovermenu.SetActive(false);
                giftbtngameovermenu.SetActive(false);
                gifthoursimggameovermenu.SetActive(true);
                gifthourstxtgameovermenu.gameObject.SetActive(true);
                gifthourstxtgameovermenu.text = rTime.ToString() + " min";
            }
            else
            {
                prizecoins = prizemincoins;
                giftglowimggameovermenu.SetActive(true);
                giftbtngameovermenu.SetActive(true);
                gifthoursimggameovermenu.SetActive(false);
                gifthourstxtgameovermenu.gameObject.SetActive(false);
                // Cleared so the timed gift is offered once per session.
                brandomgift = false;
            }             
        }
    }

    private void randomGifts()
    {
        brandomgift = false;
        // Range 0.4 to 0.6 of a uniform draw on 0 to 1, about one session in five.
        float rmoney = UnityEngine.Random.Range(0f, 1f);
        if (rmoney >= 0.4f && rmoney <= 0.6f)
        {
            brandomgift = true;
        }
    }

    /// <summary>
    /// Needs both result texts to be assigned. It fills the message, pays prizecoins, refreshes the
    /// coin display and earnings text, then rechecks the buy button because coins rose.
    /// </summary>
    public void acceptGift()
    {
        if (wingifttxt != null && wingiftoriginaltxt != null)
        {
            wingifttxt.gameObject.SetActive(true);
            string tmp1 = wingiftoriginaltxt.text;
            // Each "#" in the template text becomes the prize. With a template of "Won # coins"
            // and prizecoins 100, the message reads "Won 100 coins".
            string url = tmp1.Replace("#", prizecoins.ToString());
            wingifttxt.text = url;

            int tmpvalue = PlayerPrefs.GetInt(Global.strkeycoins, 0);
            tmpvalue += prizecoins;
            PlayerPrefs.SetInt(Global.strkeycoins, tmpvalue);
            // The gift is taken once: its button and glow stay off until a game over offers it again.
            giftglowimggameovermenu.SetActive(false);
            giftbtngameovermenu.SetActive(false);
            UpdateScore tmpupdate = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();
            if (tmpupdate != null)
            {
                tmpupdate.updateCoinscore();
            }
            if (earningstxt != null)
            {
                earningstxt.text = prizecoins.ToString();
            }
        }
        checkbuybuttonGameover();
    }

    /// <summary>
    /// Hides the video reward widgets, then shows the button on every countearnedvideo-th game over
    /// with a rewarded video ready. With countearnedvideo 3 the counter goes 0 to 1 to 2, and at 2
    /// the button shows and the counter resets to 0. Without an Advertising component the count
    /// goes on without the ready check.
    /// </summary>
    private void checkearnedvideobuttonGameover()
    {
        if (earnedvideoglowimggameovermenu == null
            || earnedvideobtngameovermenu == null
            || earningsvideogameovermenu == null
            || earningsvideotxt == null
            || countearnedvideo <= 0)
        {
            return;
        }

        earnedvideoglowimggameovermenu.SetActive(false);
        earnedvideobtngameovermenu.SetActive(false);
        earningsvideogameovermenu.SetActive(false);
        earningsvideotxt.gameObject.SetActive(false);

        Advertising tmprv = GameObject.Find("ScriptsObject").GetComponent<Advertising>();
        if (tmprv != null)
        {
            if (tmprv.isRewardedvideo() == false)
            {
                return;
            }
        }

        if (countearnedvideotmp >= (countearnedvideo - 1))
        {
            earnedvideoglowimggameovermenu.SetActive(true);
            earnedvideobtngameovermenu.SetActive(true);
            countearnedvideotmp = 0;
        }
        else
        {
            countearnedvideotmp += 1;
        }
    }

    /// <summary>
    /// Asks Advertising on ScriptsObject to show the rewarded video.
    /// </summary>
    public void acceptEarnedvideo()
    {
        Advertising tmprv = GameObject.Find("ScriptsObject").GetComponent<Advertising>();
        if (tmprv != null)
        {
            tmprv.showRewardedvideo();
        }
    }

    /// <summary>
    /// Shows and pays prizecoinsvideo coins (20 by default), refreshes the coin display and the buy
    /// button, then plays the coin sound if the sound flag allows it.
    /// </summary>
    public void getEarningscoins()
    {
        if (earningsvideogameovermenu == null
            || earningsvideotxt == null)
        {
            return;
        }

        earningsvideogameovermenu.SetActive(true);
        earningsvideotxt.gameObject.SetActive(true);

        earningsvideotxt.text = prizecoinsvideo.ToString();
        int tmpvalue = PlayerPrefs.GetInt(Global.strkeycoins, 0);
        tmpvalue += prizecoinsvideo;
        PlayerPrefs.SetInt(Global.strkeycoins, tmpvalue);
        UpdateScore tmpupdate = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();
        if (tmpupdate != null)
        {
            tmpupdate.updateCoinscore();
        }
        checkbuybuttonGameover(); // Update store

        if (coinsound != null)
        {
            if (PlayerPrefs.GetInt(Global.strkeymusic, 1) == 1)
            {
                audiognl.clip = coinsound;
                audiognl.Play();
            }
        }
    }

    /// <summary>
    /// This order matters: checkallstarsGameover, run after this, may override the gift state that
    /// checkpricebuttonGameover leaves.
    /// </summary>
    public void checkallbuttonsGameover()
    {
        checkbuybuttonGameover();
        checkpricebuttonGameover();
        checkearnedvideobuttonGameover();
    }

    /// <summary>
    /// Colours the game-over stars from the stored count: black for unlit and white for lit, with
    /// entries 0 to 2 read. A count of 3 also offers the prizeinitcoins gift with the timer hidden,
    /// regardless of the timed-gift state.
    /// </summary>
    public void checkallstarsGameover()
    {
        // Defaults to 1 when no count has ever been stored.
        int allstarts = PlayerPrefs.GetInt(Global.strkeyallstarts, 1);
        if (imgstars.Length > 0)
        {
            Color colordisable = new Color(0f, 0f, 0f, 1f);
            Color colorenable = new Color(1f, 1f, 1f, 1f);
            switch (allstarts)
            {
                case 0:
                    Color tmp = imgstars[0].color;
                    imgstars[0].color = colordisable;
                    tmp = imgstars[1].color;
                    imgstars[1].color = colordisable;
                    tmp = imgstars[2].color;
                    imgstars[2].color = colordisable;
                    break;
                case 1:
                    tmp = imgstars[0].color;
                    imgstars[0].color = colorenable;
                    tmp = imgstars[1].color;
                    imgstars[1].color = colordisable;
                    tmp = imgstars[2].color;
                    imgstars[2].color = colordisable;
                    break;
                case 2:
                    tmp = imgstars[0].color;
                    imgstars[0].color = colorenable;
                    tmp = imgstars[1].color;
                    imgstars[1].color = colorenable;
                    tmp = imgstars[2].color;
                    imgstars[2].color = colordisable;
                    break;
                case 3:
                    tmp = imgstars[0].color;
                    imgstars[0].color = colorenable;
                    tmp = imgstars[1].color;
                    imgstars[1].color = colorenable;
                    tmp = imgstars[2].color;
                    imgstars[2].color = colorenable;
                    prizecoins = prizeinitcoins;
                    giftglowimggameovermenu.SetActive(true);
                    giftbtngameovermenu.SetActive(true);
                    gifthoursimggameovermenu.SetActive(false);
                    gifthourstxtgameovermenu.gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Resumes time, builds level objects, swaps the main menu for the level menu, starts the
    /// Player on the object tagged "Player", and prepares a rewarded video for the game-over
    /// button.
    /// </summary>
    public void playmainmenuGame()
    {
        Time.timeScale = 1f;
        PlatformsObj tmpply = GameObject.FindGameObjectWithTag("PlatformsObj").GetComponent<PlatformsObj>();
        if (tmpply != null)
        {
            tmpply.createObjs();
        }
        if (mainmenu != null)
        {
            mainmenu.SetActive(false);
        }
        if (levelmenu != null)
        {
            levelmenu.SetActive(true);
        }
        Player tmpplayer = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        if (tmpplayer != null)
        {
            tmpplayer.playGame();
        }
        Advertising tmpav = GameObject.Find("ScriptsObject").GetComponent<Advertising>();
        if (tmpav != null)
        {
            tmpav.createRewardedvideo();
        }
    } // END 

    /// <summary>
    /// Forwards the down button to the Player on the first child of the current in-game character.
    /// </summary>
    public void downbuttonPlayer()
    {
        Transform child = playersgame[currentplayer].transform.transform.GetChild(0);
        if (child)
        {
            Player tmpplayer = child.GetComponent<Player>();
            if (tmpplayer != null)
            {
                tmpplayer.downButtonjump();
            }
        }
    } // END 

    /// <summary>
    /// 0 shows the game-over interstitial and 1 shows the other interstitial. Other values show
    /// nothing.
    /// </summary>
    private void showAdmobinterstitial(int ivalueadb)
    {
        Advertising tmprv = GameObject.Find("ScriptsObject").GetComponent<Advertising>();
        if (ivalueadb == 0)
        {
            if (tmprv != null)
            {
                tmprv.showIntertialgameoveradmob();
            }
        }
        if (ivalueadb == 1)
        {
            if (tmprv != null)
            {
                tmprv.showIntertialadmob();
            }
        }
    }

    public void rateButton()
    {
        if (urlrate != null)
        {
            // The text of urlrate is used as the full address.
            Application.OpenURL(urlrate.text);
        }
    }

    public void urlInfo()
    {
        if (urlinfo != null)
        {
            string tmpurl = "http://" + urlinfo.text;
            Application.OpenURL(tmpurl);
        }
    }
}
