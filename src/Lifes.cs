/*
 * A spinning life pickup that pays out once when touched: it may play a sound, adds its prize to
 * the saved life count, refreshes the lives display and destroys itself after destroytime.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Lifes : MonoBehaviour
{
    public AudioClip lifesound;
    private AudioSource audiognl;
    private int lifeprize = 1;
    public float rotationcb = 100.0f;
    public float destroytime = 0.5f;
    private bool lockimpct = true;
    // Use this for initialization
    void Start()
    {
        audiognl = GetComponent<AudioSource>();
        // The prize comes from UpdateScore.getLife on ScriptsObject; it stays 1 if that object has
        // no UpdateScore.
        UpdateScore m_Score = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();

        //脚本不为空，那么调用脚本的方法
        if (m_Score != null)
        {
            //调用方法并且赋值给参数

            lifeprize = m_Score.getLife();
		}
	}

    // Update is called once per frame
    void Update()
    {

       
        transform.Rotate(0, rotationcb * Time.deltaTime, 0);

    }
    public void impactPlayer(float imptvalue)
    {
        if (lockimpct == true)
        {
           
       

        // Cleared before anything else so repeat contacts during the destroy delay add nothing.
        lockimpct = false;
        if (lifesound != null)
        {
            if (PlayerPrefs.GetInt(Global.strkeymusic, 1) == 1)
            {
                audiognl.clip = lifesound;
                audiognl.Play();
            }
        }
        int templf = PlayerPrefs.GetInt(Global.strkeyplayerlives, 0);
        // Example: 2 saved lives and a prize of 1 store 3.
        templf = templf + lifeprize;
        PlayerPrefs.SetInt(Global.strkeyplayerlives, templf);

        UpdateScore m_Score = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();
        //脚本不为空，那么调用脚本的方法
        if (m_Score != null)
        {
            //调用方法并且赋值给参数
       
            m_Score.updatePlayerlivescore();
        }
        Destroy(gameObject, destroytime);
        }
    }
}
