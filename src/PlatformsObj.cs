/*
 * Manages the level's spawned pickups and hazards as a group. At Start it caches the tagged floor
 * and life platforms. createObjs then clears every object tagged as coin, life or one of the three
 * hazard kinds, asks each platform's own generator components to spawn new ones, and caches the
 * new hazards by tag. resetObjs later walks those cached hazard lists to re-arm them, which Player
 * does after each respawn, so createObjs must run before any resetObjs.
 */
using UnityEngine;

public class PlatformsObj : MonoBehaviour
{

    /// <summary>
    /// Tagged platforms are captured once in Start, so a platform tagged later is not seen by
    /// createObjs.
    /// </summary>
    private GameObject[] floorplatforms;
    private GameObject[] lifesplatforms;
    /// <summary>
    /// Hazard lists are filled by listObjs at the end of createObjs and read only by resetObjs.
    /// </summary>
    private GameObject[] listboxspikes;
    private GameObject[] listgear;
    private GameObject[] listpropeller;

    // Use this for initialization
    void Start()
    {
        getPlatforms();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void getPlatforms()
    {
        floorplatforms = GameObject.FindGameObjectsWithTag("Floor");
        lifesplatforms = GameObject.FindGameObjectsWithTag("LifePlatform");
    }

    public void createObjs()
    {
        // With no floors the method stops before clearing or listing anything, so the hazard lists
        // keep what they held before, or stay null on a first call. It also relies on Start having
        // already filled floorplatforms.
        if (floorplatforms.Length <= 0)
            return;
        int i = 0;
        // Clearing comes first so the generators below start from an empty set instead of adding
        // to the old pickups and hazards.
        destroyObjs();
        i = 0;
        for (; i < floorplatforms.Length; i++)
        {
            // A floor may carry either generator, both or neither, and every one present is run.
            FloorcapsuleObj Checkfloorgenerate = floorplatforms[i].GetComponent<FloorcapsuleObj>();
            if (Checkfloorgenerate)
                Checkfloorgenerate.createObjs();
            FloorObj Checkfloorsstars = floorplatforms[i].GetComponent<FloorObj>();
            if (Checkfloorsstars)
                Checkfloorsstars.createObjs();
        }
        i = 0;
        for (; i < lifesplatforms.Length; i++)
        {
            LifePlatform Checkfloorgenerate = lifesplatforms[i].GetComponent<LifePlatform>();
            if (Checkfloorgenerate)
                Checkfloorgenerate.createObjs();
        }
        // Listing runs after the generators so the arrays include the hazards just made.
        listObjs();
    }

    private void listObjs()
    {
        listboxspikes = GameObject.FindGameObjectsWithTag("BoxSpikesA0");
        listgear = GameObject.FindGameObjectsWithTag("Gear");
        listpropeller = GameObject.FindGameObjectsWithTag("Propeller");
    }

    /// <summary>
    /// Destroys every object found under each of five tags in turn. A tag with no objects gives an
    /// empty array and its loop is skipped.
    /// </summary>
    public void destroyObjs()
    {
        int i = 0;
        GameObject[] objlist = GameObject.FindGameObjectsWithTag("Coin");
        if (objlist.Length > 0)
        {
            i = 0;
            for (; i < objlist.Length; i++)
            {
                Object.Destroy(objlist[i]);
            }
        }
        objlist = GameObject.FindGameObjectsWithTag("BoxSpikesA0");
        if (objlist.Length > 0)
        {
            i = 0;
            for (; i < objlist.Length; i++)
            {
                Object.Destroy(objlist[i]);
            }
        }
        
        objlist = GameObject.FindGameObjectsWithTag("Gear");
        if (objlist.Length > 0)
        {
            i = 0;
            for (; i < objlist.Length; i++)
            {
                Object.Destroy(objlist[i]);
            }
        }
        
        objlist = GameObject.FindGameObjectsWithTag("Propeller");
        if (objlist.Length > 0)
        {
            i = 0;
            for (; i < objlist.Length; i++)
            {
                Object.Destroy(objlist[i]);
            }
        }
        
        objlist = GameObject.FindGameObjectsWithTag("Life");
        if (objlist.Length > 0)
        {
            i = 0;
            for (; i < objlist.Length; i++)
            {
                Object.Destroy(objlist[i]);
            }
        }
    }

    /// <summary>
    /// Re-arms each hazard so it can cost a life again, since a hazard disarms itself after one
    /// hit. The component is looked up in children, so the tag may sit on a parent object. This
    /// needs createObjs to have run at least once. The old hazards that createObjs destroyed are
    /// still listed, since Destroy takes effect at the end of the frame, so they are skipped.
    /// </summary>
    public void resetObjs()
    {
        int i = 0;
        if (listboxspikes.Length > 0)
        {
            i = 0;
            for (; i < listboxspikes.Length; i++) {
                if (!listboxspikes[i])
                    continue;
                RotateBoxspikes objblock = listboxspikes[i].GetComponentInChildren<RotateBoxspikes>();
                if (objblock != null)
                    objblock.resetBlocking();
            }
        }
        if (listgear.Length > 0)
        {
            i = 0;
            for (; i < listgear.Length; i++)
            {
                if (!listgear[i])
                    continue;
                RotateGear objblock = listgear[i].GetComponentInChildren<RotateGear>();
                if (objblock != null)
                    objblock.resetBlocking();
            }
        }
        if (listpropeller.Length > 0)
        {
            i = 0;
            for (; i < listpropeller.Length; i++)
            {
                if (!listpropeller[i])
                    continue;
                RotatePropeller objblock = listpropeller[i].GetComponentInChildren<RotatePropeller>();
                if (objblock != null)
                    objblock.resetBlocking();
            }
        }
    }

}
