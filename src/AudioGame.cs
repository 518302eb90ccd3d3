/*
 * Keeps every AudioSource in the scene muted or unmuted to match the saved music preference, and
 * shows the matching on/off buttons. Start collects the sources and applies the stored setting.
 * enableAudio and disableAudio set the mute state and save the preference, and updateSoundstatus
 * reads the preference back and calls one of them.
 */
using UnityEngine;

public class AudioGame : MonoBehaviour
{
    private AudioSource[] audiosrc;
    public GameObject soundon;
    public GameObject soundoff;
    public GameObject soundonpause;
    public GameObject soundoffpause;

    // Use this for initialization
    void Start()
    {
        getSounds();
		
        updateSoundstatus();

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void getSounds()
    {
        // The array is a snapshot, so sources created later are missed; each toggle refetches it
        // before looping.
        audiosrc = (AudioSource[]) FindObjectsOfType(typeof(AudioSource));
    }
	
	public void enableAudio()
	{
		// Off Android this request goes straight to SDKManager.onAdClick with 11.
		SDKManager.GetInstance().AdShowRequest_Unity("Ad",11);
		getSounds();
		for(int i =0;i<audiosrc.Length;i++)
		{
			audiosrc[i].mute = true;
		}
		// Stores 0, which updateSoundstatus and the Coins and Lifes scripts read as sound off.
		PlayerPrefs.SetInt(Global.strkeymusic,0);
	}
	
	public void disableAudio()
	{
		getSounds();
		for(int i =0;i<audiosrc.Length;i++)
		{
			audiosrc[i].mute = false;
		}
		PlayerPrefs.SetInt(Global.strkeymusic,1);	
	}

	

	public void updateSoundstatus()
	{
		// A missing key defaults to 1, so a first launch starts with sound on.
		int ion = PlayerPrefs.GetInt(Global.strkeymusic,1);
		
		if(ion==1)
        {
            if (soundon != null)
            {
                soundon.SetActive(true);
            }
            if (soundoff != null)
            {
                soundoff.SetActive(false);
            }
            if (soundonpause != null)
            {
                soundonpause.SetActive(true);
            }
            if (soundoffpause != null)
            {
                soundoffpause.SetActive(false);
            }
            disableAudio();
        }
        else
        {
            if (soundon != null)
            {
                soundon.SetActive(false);
            }
            if (soundoff != null)
            {
                soundoff.SetActive(true);
            }
            if (soundonpause != null)
            {
                soundonpause.SetActive(false);
            }
            if (soundoffpause != null)
            {
                soundoffpause.SetActive(true);
            }
            enableAudio();
		}
        	
	}

	
}
