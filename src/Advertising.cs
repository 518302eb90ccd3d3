using UnityEngine;

/// <summary>
/// Holds ad unit IDs and an interstitial counter; the init methods only check that IDs are set.
/// </summary>
public class Advertising : MonoBehaviour {
		
	public string							  AdmobAppId;
	public string							  bannerUnitid;
	public string							  interstialUnitid;
	private int								  interstialcountoccurrences = 0;
	public  int                               interstialoccurrences = 3;
	public string								rewardvideoUnitid;
	bool 										rewardeventhandlersset = false;
	private bool 								brewardvideo;
	// Use this for initialization
	void Start () 
	{
		initAdMob();
		createBanneradmob();
		createInterstialadmob();
		initRewardedvideo();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/**initial admob*/
	void initAdMob()
	{
		// An IsNullOrEmpty check alone would also cover null.
		if( AdmobAppId == null)
		{
			return ;
		}
		if( string.IsNullOrEmpty(AdmobAppId))
		{
			return ;
		}
	}
	

	/**create banner*/
	void createBanneradmob()
	{
		if( bannerUnitid == null)
		{
			return ;
		}
		if( string.IsNullOrEmpty(bannerUnitid))
		{
			return ;
		}
	}

	/**create interstial*/
	void createInterstialadmob()
	{
		if( interstialUnitid == null)
		{
			return ;
		}

		if( string.IsNullOrEmpty(interstialUnitid))
		{
			return ;
		}
		
	}

	/**show interstitial on reset */
	public void showIntertialadmob()
	{
	}

	/**show interstitial on game over */
	public void showIntertialgameoveradmob()
	{
		// a little trick to just show the interstitial one time from occurrences...
		if(interstialcountoccurrences >= (interstialoccurrences-1) && interstialoccurrences > 0)
		{
			// reset
			interstialcountoccurrences = 0;
		}else
		{
			//++interstial
			interstialcountoccurrences += 1;
		}
	}
	public void interstitialClosed(object sender, System.EventArgs args)
	{
	}

	// ********************* REWARDED VIDEO ******************* //
	/**initial rewarded video*/
	void initRewardedvideo()
	{
	}

	/**create rewared video*/
	public void createRewardedvideo()
	{
	}
	/**show rewarded video*/
	public void showRewardedvideo()
	{
		// No ad network in this build: an available video counts as watched and closed at once.
		if (isRewardedvideo())
		{
			brewardvideo = true;
			HandleRewardBasedVideoClosed(this, System.EventArgs.Empty);
		}
	}

	/**pays the reward once for a watched video*/
	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{
		if (brewardvideo)
		{
			brewardvideo = false;
			ToolsGame tools = GameObject.Find("ScriptsObject").GetComponent<ToolsGame>();
			if (tools != null)
			{
				tools.getEarningscoins();
			}
		}
	}
	
	public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
	{
	}
	
	
	// check if rewarded video is available
	public bool isRewardedvideo()
	{
		// Reports available only if rewardvideoUnitid is non-empty; the ad's load state is not
		// checked.
		bool b = true;
		if( rewardvideoUnitid == null)
		{
			b = false;
		}
		if( string.IsNullOrEmpty(rewardvideoUnitid))
		{
			b =  false;
		}
		return b;
	}
}
