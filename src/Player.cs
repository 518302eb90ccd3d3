/*
 * Drives the auto-running character. Each physics step moves it forward along its facing at the
 * run speed, applies gravity and any requested jump, and pins one horizontal axis to the
 * checkpoint so it stays in its lane. Hazards call impactPlane, which takes a life from the count
 * stored in PlayerPrefs and then either ends the game or locks the player and starts a two-second
 * timer. When Update sees that timer expire, it puts the player back at the checkpoint and has
 * PlatformsObj re-arm the hazards. resetPlayer loads speeds and the checkpoint from IaGame and
 * leaves the player locked until playGame or disableCheckpoint unlocks it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]

public class Player : MonoBehaviour
{

    private Animator anim;
    private CharacterController playercontroller;

    public AudioClip screamsound;
    public AudioClip deathscreamsound;
    public AudioClip runnersound;
    /// <summary>
    /// Only the first source is used, for run, scream and death sounds alike, so a new clip cuts
    /// off the one playing.
    /// </summary>
    private AudioSource[] audiognl;
    /// <summary>
    /// Starting lives. Start replaces this with the value from UpdateScore, and resetPlayer copies
    /// it into playerlivestmp.
    /// </summary>
    private int playerlives = 5;
    private int playerlivestmp;
    private bool lockdeadth = false;

    public ParticleSystem partsystemcapsule;

    private GameObject[] checkpointplayer;
    /// <summary>
    /// While true the player stands still in the Grounded animation and impactPlane ignores hits.
    /// </summary>
    private bool lockcheckpplayer = true;

    private float timerunnerrest = 0.0f;
    /// <summary>
    /// Respawn delay in seconds, counted down in timerunnerrest.
    /// </summary>
    private float timesrunner = 2.0f;
    private bool enablerunner = false;

    /// <summary>
    /// Run speed in units per second along the facing, jump launch speed and gravity. resetPlayer
    /// overwrites the first two from IaGame.
    /// </summary>
    private float translation = 2.0f;
    private float speedjump = 5.0f;
    private float speedvertical = 0;
    private float gblgravity = 9.8f;

    private bool enablejumpply = false;
    private bool enablejumpanimation = false;
    /// <summary>
    /// Set on each airborne step, so the first grounded step after it plays the landing particles
    /// once.
    /// </summary>
    private bool effectground = false;

    private Vector3 positionglobal;
    private Quaternion rotationglobal;

    /// <summary>
    /// 0 pins x to the checkpoint and 1 pins z. Any other value leaves the position free.
    /// </summary>
    private int directionplyr = 0;
    public int retlifescore = 0;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        audiognl = GetComponents<AudioSource>();
        playercontroller = GetComponent<CharacterController>();

        // Clears the per-run score and takes the lives count from UpdateScore before resetPlayer
        // writes it to PlayerPrefs.
        UpdateScore ctupdatescr = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();
        if (ctupdatescr != null)
        {
            ctupdatescr.resetDestroyscore();
            playerlives = ctupdatescr.getPlayerlives();
        }

        resetPlayer();

    }

    // Update is called once per frame
    void Update()
    {
        if (enablerunner)
        {
            timerunnerrest -= Time.deltaTime;
            // Fires once when the countdown from enableRunnerplayer passes zero. Clearing
            // enablerunner first stops it from firing again.
            if (timerunnerrest < 0)
            {
                enablerunner = false;
                transform.rotation = rotationglobal;
                transform.position = positionglobal;
                // Unlocking here lets FixedUpdate resume running at once, and the hazards are
                // re-armed so they can hit again.
                lockcheckpplayer = false;
                enablejumpply = false;
                PlatformsObj objsplatform = GameObject.FindGameObjectWithTag("PlatformsObj").GetComponent<PlatformsObj>();
                if (objsplatform != null)
                {
                    objsplatform.resetObjs();
                }
            }
        }
    }

    void LateUpdate()
    {


    }

    void FixedUpdate()
    {

        // The dead and checkpoint states return before any movement, so gravity and Move are not
        // applied while the player is locked.
        if (lockdeadth)
        {
            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("crouchaction"))
                anim.Play("crouchaction");
            return;
        }

        if (lockcheckpplayer)
        {
            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Grounded"))
                anim.Play("Grounded");
            return;
        }

        if (effectground)
        {
            if (partsystemcapsule != null)
                partsystemcapsule.Play();
            effectground = false;
        }

        Vector3 vMovement = transform.forward * translation;
        if (playercontroller.isGrounded == true)
        {
            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("runaction"))
                anim.Play("runaction");

            // The run clip restarts whenever the source falls silent, unless music is switched
            // off. The default is 1, so an unset key counts as on.
            if (!audiognl[0].isPlaying)
                if (runnersound != null)
                    if (PlayerPrefs.GetInt(Global.strkeymusic, 1) == 1)
                    {
                        audiognl[0].clip = runnersound;
                        audiognl[0].Play();
                    }


            // Resetting to zero and then subtracting gravity below leaves a small downward speed
            // on each grounded step, which keeps the controller pressed against the floor.
            speedvertical = 0.0f;
            enablejumpanimation = false;
            if (enablejumpply)
            {
                // A request that arrives while the jump animation is still playing on landing is
                // dropped, so the player does not bounce straight up again.
                if (anim.GetCurrentAnimatorStateInfo(0).IsName("jumpaction"))
                    enablejumpply = false;
            }
            if (enablejumpply == true)
            {
                speedvertical = speedjump;
                enablejumpanimation = true;
                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("jumpaction"))
                    anim.Play("jumpaction");

                // Each jump adds one point to the stored score.
                int iscore = PlayerPrefs.GetInt(Global.strkeyscore, 0);
                iscore++;
                PlayerPrefs.SetInt(Global.strkeyscore, iscore);
                UpdateScore ctupdatescr = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();
                if (ctupdatescr != null)
                {
                    ctupdatescr.updateDestroyscore();
                }
                enablejumpply = false;
            }

        } else
        {

            effectground = true;
            RaycastHit hit;
            // Walking off an edge, rather than jumping, with nothing within 1 unit below switches
            // the run animation to the falling one.
            if (!enablejumpanimation)
                if (!Physics.Raycast(transform.position, -Vector3.up, out hit, 1f))
                {
                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("runaction"))
                        anim.Play("downaction");
                }
        }
        // With a 0.02 s step, a jump starts at 5 and loses 0.196 per step, so the rise ends after
        // about 26 steps (0.51 s).
        speedvertical -= (gblgravity * Time.deltaTime);
        vMovement.y = speedvertical;
        // vMovement is a velocity, so scaling it by the step time gives the distance moved this
        // step.
        playercontroller.Move(vMovement * Time.deltaTime);

        Vector3 verticesPosv = transform.position;
        Vector3 anglesMove = Vector3.zero;

        // Snaps the pinned axis back to the checkpoint after Move, undoing any sideways drift from
        // collisions.
        switch (directionplyr)
        {
            case 0:
                anglesMove = new Vector3(positionglobal.x, verticesPosv.y, verticesPosv.z);
                transform.position = anglesMove;
                break;
            case 1:
                anglesMove = new Vector3(verticesPosv.x, verticesPosv.y, positionglobal.z);
                transform.position = anglesMove;
                break;
            case 2:
                break;
            case 3:
                break;
            default:
                break;
        }

    }

    public void triggerContact(float valuesnd)
    {

    }
    public void enableSphereplayer(bool bvalue)
    {

    }
    public void enableRunnerplayer(bool bvalue)
    {
        // Both branches reload the timer, and disabling also cancels any pending respawn.
        timerunnerrest = timesrunner;
        if (bvalue == true)
        {
            enablerunner = true;
            
        }
        else
        {
            enablerunner = false;
        }
    }

    public void impactBullet(Vector3 colliderposobj)
    {
    }

    public void impactPlane()
    {

        // Hazards touched during the respawn pause cost nothing.
        if (lockcheckpplayer)
        {
            return;
        }

        // grave el sonido de scream
        if (screamsound != null)
            if (PlayerPrefs.GetInt(Global.strkeymusic, 1) == 1)
            {
                audiognl[0].clip = screamsound;
                audiognl[0].Play();
            }

        enablejumpply = false;

        // The stored value takes precedence over the local count, so a change written to
        // PlayerPrefs elsewhere is picked up before subtracting. Example: a stored 1 becomes 0,
        // which sets the dead state.
        retlifescore = PlayerPrefs.GetInt(Global.strkeyplayerlives, 0);
        if(playerlivestmp != retlifescore)
        {
            playerlivestmp = retlifescore;
        }
        playerlivestmp--;
        if (playerlivestmp <= 0)
        {
            playerlivestmp = 0;
            lockdeadth = true;
            stopWalksound();
        }
        enablejumpanimation = false;

        PlayerPrefs.SetInt(Global.strkeyplayerlives, playerlivestmp);
        UpdateScore ctupdatescr = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();
        if (ctupdatescr != null)
        {
            ctupdatescr.updatePlayerlivescore();
        }

        // On death the player stays locked in the crouch animation and the game-over menu replaces
        // the pause button. Otherwise the respawn timer starts.
        if (lockdeadth)
        {
            if (deathscreamsound != null)
                if (PlayerPrefs.GetInt(Global.strkeymusic, 1) == 1)
                {
                    audiognl[0].clip = deathscreamsound;
                    audiognl[0].Play();
                }
            ToolsGame toolsObjs = GameObject.Find("ScriptsObject").GetComponent<ToolsGame>();
            if (toolsObjs != null)
            {
                toolsObjs.gameoverMenu();
                toolsObjs.enableButtonpauselevel(false);
            }
        }
        else
        {
            lockcheckpplayer = true;
            enableRunnerplayer(true);
        }
    }

    public void resetPlayer()
    {
        // Lives go back to the starting count both locally and in PlayerPrefs, and the display is
        // refreshed from there.
        playerlivestmp = playerlives;
        PlayerPrefs.SetInt(Global.strkeyplayerlives, playerlivestmp);
        UpdateScore ctupdatescr = GameObject.Find("ScriptsObject").GetComponent<UpdateScore>();
        if (ctupdatescr != null)
        {
            ctupdatescr.updatePlayerlivescore();
        }

        ToolsGame toolsObjs = GameObject.Find("ScriptsObject").GetComponent<ToolsGame>();
        if (toolsObjs != null)
        {
            toolsObjs.enableSpherebutton(false);
            toolsObjs.enableRunnerbutton(false);
            toolsObjs.resetStars();
        }

        // carga los datos iniciales del juego de las instrucciones.
        IaGame iagame = GameObject.Find("ScriptsObject").GetComponent<IaGame>();
        if (iagame != null)
        {
            // Speeds, facing and checkpoint come from IaGame. Without it, the player keeps its
            // current values.
            Global.stglobalplayer resulobbal = iagame.getglobalPlayer();
            translation = resulobbal.speedrunner;
            speedjump = resulobbal.speedjump;
            rotationglobal = resulobbal.rotationply;
            positionglobal = resulobbal.positionply;
            transform.rotation = rotationglobal;
            transform.position = positionglobal;
        }

        directionplyr = 0;
        enablejumpply = false;
        // The player starts locked at the checkpoint, enabled, alive and with no respawn pending.
        lockcheckpplayer = true;
        lockdeadth = false;
        this.enabled = true;
        enableSphereplayer(false);
        enableRunnerplayer(false);
        setRaindarkness();
    }

    public void playGame()
    {
        lockcheckpplayer = false;
    }

    public void disableCheckpoint()
    {
        lockcheckpplayer = false;
    }

    public void stopWalksound()
    {
        if (runnersound != null)
            if (audiognl[0].isPlaying)
                audiognl[0].Stop();
    }

    void setRaindarkness()
    {
        // Counts each reset as a play in PlayerPrefs.
        int numplay = PlayerPrefs.GetInt(Global.strkeynumberplays, 0);
        if (numplay > 2)
        {
            float valueramd = Random.Range(0.0f, 1f);
            if (valueramd >= 0.3f && valueramd <= 0.6f)
            {
            }
            else if (valueramd > 0.6f && valueramd <= 1f)
            {
            }
        }
        numplay++;
        PlayerPrefs.SetInt(Global.strkeynumberplays, numplay);
    }


    public void setrotationposPlayer(Quaternion rotationply, Vector3 positionply, int idirection)
    {
        // Only the rotation is applied now. The position becomes the respawn point, and for
        // direction 0 or 1 the next physics step snaps the pinned axis to it.
        transform.rotation = rotationply;
        rotationglobal = rotationply;
        positionglobal = positionply;
        directionplyr = idirection;
    }

    public void downButtonjump()
    {
        // The jump is taken on the next grounded physics step, not here.
        enablejumpply = true;
    }

}
