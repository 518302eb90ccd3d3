/*
 * Each createObjs call places one life pickup at the marker's position and rotation, unless the
 * marker or prefab is unset.
 */
using UnityEngine;

public class LifePlatform : MonoBehaviour
{
    // Use this for initialization

    public GameObject lifecube;
    public GameObject lifeprefap;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }



    public void createObjs()
    {

        if (lifecube != null)
        {
            if (lifeprefap != null)
            {
                GameObject bonusclone = (GameObject)Instantiate(lifeprefap, lifecube.transform.position, lifecube.transform.rotation);
            }
        }
    }
}
