/*
 * A coin-only floor spawner: each createObjs call places a coin at the marker with roughly 60
 * percent probability, and does nothing if the marker or prefab is unset.
 */
using UnityEngine;

public class FloorcapsuleObj : MonoBehaviour
{
    public GameObject coincube;
    public GameObject coinprefap;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }



    public void createObjs()
    {

        float prob = Random.Range(0.0f, 1.0f);
        if (prob <= 0.6f)
        {
            if (coincube != null)
            {
                if (coinprefap != null)
                {
                    GameObject bonusclone = (GameObject)Instantiate(coinprefap, coincube.transform.position, coincube.transform.rotation);
                }
            }
        }



    }


    
}
