/*
 * A spinning coin pays out once when touched: it is flung away, may play a sound, adds its price
 * to the saved coin total, refreshes the score display and destroys itself after a delay.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Coins : MonoBehaviour
{

    public AudioClip coinsound;
    private AudioSource audiognl;
    private Rigidbody rb;
    private int coinprice = 1;
    public float rotationcb = 100.0f;
    public float destroytime = 3.0f;
    private bool lockimpct = true;

    // Use this for initialization
    void Start()
    {
        audiognl = GetComponent<AudioSource>();
        // The price comes from the UpdateScore script on ScriptsObject; it stays 1 when that
        // object carries no UpdateScore.
        UpdateScore m_Score = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();

        //脚本不为空，那么调用脚本的方法
        if (m_Score != null)
        {
            //调用方法并且赋值给参数
         
            coinprice = m_Score.getCoinprice();
        }
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, rotationcb * Time.deltaTime, 0);
       
    }

    public void impactPlayer(float imptvalue)
    {
        // lockimpct turns false on the first hit, so later contacts during the destroy delay pay
        // nothing.
        if (lockimpct == true)
        {
            rb.isKinematic = false;
            rb.AddTorque(new Vector3(10, 5, 5));
            Vector3 velocityag = rb.velocity;
            // Horizontal speed is scaled 100 times and vertical speed set to 8, throwing the coin
            // up and away.
            rb.velocity = new Vector3(velocityag.x * 100.0f, 8.0f, velocityag.z * 100.0f);
            lockimpct = false;
            if (coinsound != null)
            {
                if (PlayerPrefs.GetInt(Global.strkeymusic, 1) == 1)
                {
                    audiognl.clip = coinsound;
                    audiognl.Play();
                }
            }
            int tempconis = PlayerPrefs.GetInt(Global.strkeycoins, 0);
            // Example: a saved total of 10 and a price of 1 store 11.
            tempconis = tempconis + coinprice;
            PlayerPrefs.SetInt(Global.strkeycoins, tempconis);

            UpdateScore m_Score = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();

            //脚本不为空，那么调用脚本的方法
            if (m_Score != null)
            {
                //调用方法并且赋值给参数
                m_Score.updateCoinscore();
            }

            Destroy(gameObject, destroytime);
        }
    }
}
