using UnityEngine;



public class jixv : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Requests an "Ad" type show with ID 11; on non-Android platforms the ID is passed straight to
	/// onAdClick instead.
	/// </summary>
	public void ShowAD_11()
	{
		SDKManager.GetInstance().AdShowRequest_Unity("Ad",11);
	}

	/// <summary>
	/// Same request with ID 22, which reaches onAdClick only off Android.
	/// </summary>
	public void ShowAD_22()
	{
		SDKManager.GetInstance().AdShowRequest_Unity("Ad",22);
	}

	public void Quit()
	{
		Application.Quit();
	}
}
