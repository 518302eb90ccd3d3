/*
 * Randomly fills a floor segment with pickups and hazards at the positions of marker objects
 * whenever createObjs is called. Two independent draws are made: one decides a coin, the other
 * picks at most one hazard.
 */
using UnityEngine;

public class FloorObj : MonoBehaviour
{
    public GameObject coincube;
    public GameObject boxspikescube;
    public GameObject gearcube;
    public GameObject propellercube;
    public GameObject coinprefap;
    public GameObject boxspikesprefap;
    public GameObject gearprefap;
    public GameObject propellerprefap;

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
        // About 60 percent of calls spawn a coin, regardless of the hazard roll below.
        if (prob <= 0.6f)
        {
            if (coincube != null)
            {
                if (coinprefap != null)
                {
                   // A missing marker or prefab skips that spawn without error.
                   GameObject bonusclone=  (GameObject) Instantiate(coinprefap, coincube.transform.position, coincube.transform.rotation);
                }
            }
        }

        // A fresh draw is split into bands: up to 0.3 box spikes, up to 0.6 gear, up to 0.9
        // propeller, above that nothing. Example: 0.45 spawns a gear, 0.95 spawns no hazard.
        prob = Random.Range(0.0f, 1.0f);
        if (prob <= 0.3f)
        {
            if (boxspikescube != null)
            {
                if (boxspikesprefap != null)
                {
                    GameObject bonusclone = (GameObject)Instantiate(boxspikesprefap, boxspikescube.transform.position, boxspikescube.transform.rotation);
                }
            }
        }
        else if (prob > 0.3f && prob <= 0.6f)
        {

            if (gearcube != null)
            {
                if (gearprefap != null)
                {
                    GameObject bonusclone = (GameObject)Instantiate(gearprefap, gearcube.transform.position, gearcube.transform.rotation);
                }
            }
        }
        else if (prob > 0.6f && prob <= 0.9f)
        {
            if (propellercube != null)
            {
                if (propellerprefap != null)
                {
                    GameObject bonusclone = (GameObject)Instantiate(propellerprefap, propellercube.transform.position, propellercube.transform.rotation);
                }
            }
        }
        else if (prob > 0.9f && prob <= 1f)
        {
        }
    }
}
