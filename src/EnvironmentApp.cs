using UnityEngine;

public class EnvironmentApp : MonoBehaviour
{

    /// <summary>
    /// Set in Start, so it stays null until an instance has run Start; onAdClick branch "6" relies
    /// on it.
    /// </summary>
    public static EnvironmentApp instance;

    public bool unlockCharacters;
    public int setCoins;
     

    // Use this for initialization
    void Start()
    {
        
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
