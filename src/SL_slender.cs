/*
 * Drives the stalking figure. Each physics step it faces the player, snaps to the ground, scales
 * camera noise with distance and decides when to start or end a chase. Seeing the figure within 30
 * units starts countToChase. Losing sight of it stops that count, may end the chase and may start
 * a backStab that teleports it behind the player. haunt(type) carries out single moves, haunt()
 * picks one at random, and hauntLottery, when run, rolls for a haunt once per second. The DFCT
 * pref sets agro and the timers, while SL_Game and SL_Player supply the alive and insideBuilding
 * state.
 */
using UnityEngine;
using System.Collections;

public class SL_slender : MonoBehaviour {
    public static SL_slender instance;
    public GameObject pawn;
    public Camera mainCameraObject;
    bool chasing = false;
    bool tricking = false;
    GameObject playerObject;
    Transform playerGround;
    DistortionAndNoise noise;
    public GameObject[] spotRoots;

    bool chasingCoroutine = false;
    public Collider deathCollider;

    /// <summary>
    /// Chase length is counted in physics steps where the ground raycast hits, not in seconds. It
    /// resets to basicChasingTime after each ended chase.
    /// </summary>
    int chasingTime;
    int basicChasingTime;

    bool backStabing = false;
    public int nextHauntTimerBase;

    /// <summary>
    /// Steps left before another backStab may start; set to 100 when one starts.
    /// </summary>
    int backStabCooldown;

    /// <summary>
    /// hauntLottery fires with about agro percent chance per roll. SPY, FACE and the indoor spot
    /// search need agro of at least 10, 30 and 20.
    /// </summary>
    public int agro = 10;

    /// <summary>
    /// Starts large so haunt treats the player as far away until FixedUpdate first measures the
    /// distance.
    /// </summary>
    float playerDistance = 9999;	
	void Start () {
        instance = this;        
        noise = Camera.main.GetComponent<DistortionAndNoise>();        
        playerObject = GameObject.Find("PLAYER");
        playerGround = playerObject.transform.Find("playerGround");
        // Easy and normal share one setting. Any other DFCT value leaves agro at its field value
        // and both timers at 0.
        if (PlayerPrefs.GetString("DFCT") == "easy" || PlayerPrefs.GetString("DFCT") == "normal")
        {
            agro = 1;
            basicChasingTime = 15;
            nextHauntTimerBase = 10;
        }
        if (PlayerPrefs.GetString("DFCT") == "hard")
        {
            agro = 5;
            basicChasingTime = 30;
            nextHauntTimerBase = 5;
        }
        chasingTime = basicChasingTime;
    }
    void FixedUpdate()
    {
        gameObject.transform.LookAt(playerGround, Vector3.up);
        if (Input.GetButtonUp("SLENDER"))
        {
            haunt();
        }
        if (chasing && SL_Game.instance.alive)
        {
            // The sideways term is always 0. The forward step is an integer from 0 to 4 times 0.1,
            // so the figure creeps 0 to 0.4 units per step towards the player it faces.
            gameObject.transform.Translate(Random.Range(-1, 1) * 0f, 0, Random.Range(0, 5) * 0.1f);            
        }

        if (playerObject != null && SL_Game.instance.alive)
        {            
            playerDistance = Vector3.Distance(gameObject.transform.position, playerObject.transform.position);
            if (playerDistance < 30 && !tricking)
            {
                // Noise grows as the player nears: at 5 units grain is (1.5 - 0.5) * 1.7 = 1.7 and
                // distortion is 0.05; at 10 units grain is 0.85.
                noise.grainIntensityMax = (1.5f - (playerDistance * 0.1f)) * 1.7f;
                noise.distortionAmplitudeScale = (1.5f - (playerDistance * 0.1f)) * 0.05f;
            }
            else
            {
                noise.grainIntensityMax = 0.05f; noise.distortionAmplitudeScale = 0.002f;
            }
            // Losing sight during the count cancels it. The chase ends and the figure hides only
            // once chasingTime has run out; otherwise chasing continues and only the count is
            // dropped.
            if (!pawn.renderer.isVisible && chasingCoroutine) {
                StopCoroutine("countToChase");
                if (chasingTime <= 0)
                {
                    chasing = false;
                    chasingTime = basicChasingTime;
                    haunt("HIDE");
                }
                chasingCoroutine = false;

                // A backStab also needs the 100-step cooldown from the last one to have run out.
                if (!backStabing && backStabCooldown <= 0)
                {
                    backStabCooldown = 100;
                    StartCoroutine("backStab");
                }
            }
            else if (pawn.renderer.isVisible && (playerDistance < 30) && !chasingCoroutine && !chasing) {
                // Visible within 30 units and not already counting or chasing: start the delay
                // before a chase.
                StartCoroutine("countToChase");
            }
        }
        else if(!SL_Game.instance.alive){
            noise.grainIntensityMax = 10;            
        }
        
        RaycastHit rchit = new RaycastHit();
        // Ground snap. Both countdowns tick only on steps where this ray hits something.
        if (Physics.Raycast(transform.position, -transform.up * 2, out rchit))
        {
            transform.position = rchit.point;
            if (backStabCooldown > 0)
            {
                backStabCooldown -= 1;
            }
            if (chasingTime > 0)
            {
                chasingTime -= 1;
            }
        }        
    }
    void OnTriggerEnter(Collider other) {
        if (other.name == "PLAYER" && playerObject == null) {
            playerObject = other.gameObject;
        }
    }
    /// <summary>
    /// Moves are skipped while the player is outdoors and sees the figure within 30 units. HIDE
    /// parks it at (0, 0, 100), FACE puts it 30 units ahead of the player, SPY 10 units behind,
    /// CHASE starts a chase and TRICK flashes noise.
    /// </summary>
    public void haunt(string type)
    {
        if (playerObject == null)
        {
            playerObject = GameObject.Find("PLAYER");
        }
        Debug.Log("executing haunt: "+type);
        if (!SL_Player.instance.insideBuilding)
        {
            if (pawn.renderer.isVisible && playerDistance <30) {
                Debug.Log("Im visible for player - cant trick!");            
            }else{
                if (type == "HIDE")
                {
                    Debug.Log("hide");
                    gameObject.transform.position = new Vector3(0, 0, 100);
                }
                if (type == "CHASE")
                {
                    chasing = true;
                }
                if (type == "FACE")
                {
                    gameObject.transform.position = playerObject.transform.position + playerObject.transform.forward * 30;
                    gameObject.transform.LookAt(playerObject.transform);
                }
                if (type == "SPY")
                {
                    gameObject.transform.position = playerObject.transform.position - playerObject.transform.forward * 10;
                    gameObject.transform.LookAt(playerObject.transform);
                }
                if (type == "TRICK")
                {
                    StartCoroutine(trick());
                }
            }
        }
        else if(SL_Player.instance.insideBuilding && agro >=20) {
            // Indoors with enough agro, the first active spot root is used. One random spot is
            // tried, then up to three more, and the figure moves to the first one not visible on
            // screen or stays put.
            Debug.Log("Can't trick - player is inside of the building! Looking for spot...");
            foreach (GameObject spotRoot in spotRoots)
            {
                if (spotRoot.active)
                {                    
                    SL_homeSlenderSpot[] spots = spotRoot.GetComponentsInChildren<SL_homeSlenderSpot>();
                    Debug.Log("Found:" + spots.Length);

                    int nextSpot = Random.Range(0, spots.Length);
                    GameObject spotObject = spots[nextSpot].gameObject;
                    if (!spotObject.renderer.isVisible)
                    {
                        gameObject.transform.position = spotObject.transform.position;
                    }
                    else
                    {                        
                        for (int i = 0; i < 3; i++)
                        {
                            nextSpot = Random.Range(0, spots.Length);
                            spotObject = spots[nextSpot].gameObject;
                            if (!spotObject.renderer.isVisible)
                            {
                                gameObject.transform.position = spotObject.transform.position;
                                break;
                            }
                        }
                    }
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Draws 0 to 7: 0 spies if agro is at least 10, 1 tricks, 2 faces if agro is at least 30, and
    /// 4 hides; 3, 5, 6 and 7 do nothing.
    /// </summary>
    public void haunt() {
        Debug.Log("lottery haunt");
        int number = Random.Range(0, 8);
        if (number == 0 && agro >= 10) {
            haunt("SPY");
        }
        if (number == 1) {
            haunt("TRICK");
        }
        if (number == 2 && agro >= 30) {
            haunt("FACE");
        }
        if (number == 4) {
            haunt("HIDE");
        }        
    }
    /// <summary>
    /// tricking is raised for one second, and during that time FixedUpdate uses its far-away noise
    /// values.
    /// </summary>
    IEnumerator trick() {
        tricking = true;
        noise.grainIntensityMax = 10;
        yield return new WaitForSeconds(1);
        noise.grainIntensityMax = 0;
        tricking = false;
    }
    /// <summary>
    /// Waits 1.5 s on hard or 3.5 s on easy and normal. It then starts the chase only if neither a
    /// loss of sight nor a backStab has cleared chasingCoroutine in the meantime.
    /// </summary>
    IEnumerator countToChase() {
        chasingCoroutine = true;
        if (PlayerPrefs.GetString("DFCT") == "hard")
        {
            yield return new WaitForSeconds(1.5f);
        }
        else if (PlayerPrefs.GetString("DFCT") == "easy" || PlayerPrefs.GetString("DFCT") == "normal")
        {
            yield return new WaitForSeconds(3.5f);
        }        
        if (chasingCoroutine)
        {
            chasing = true;
        }
    }
    /// <summary>
    /// After one second, teleports the figure 2 units behind the player facing them and drops it
    /// onto the ground below. It also clears chasingCoroutine so a pending count cannot start a
    /// chase.
    /// </summary>
    IEnumerator backStab() {
        backStabing = true;
        yield return new WaitForSeconds(1);
        gameObject.transform.position = playerObject.transform.position - playerObject.transform.forward * 2;
        gameObject.transform.LookAt(playerObject.transform);
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(transform.position, -transform.up, out hit))
        {
            transform.position = hit.point;
        }
        chasingCoroutine = false;
        backStabing = false;
    }
    /// <summary>
    /// Rolls once per second without end. A ticket from 0 to 99 wins when it is at least 100 -
    /// agro, so agro 5 wins on 95 to 99, a 5 percent chance; a win adds a pause of
    /// nextHauntTimerBase seconds.
    /// </summary>
    public IEnumerator hauntLottery() {
        while (true) {
            int ticket = Random.Range(0, 100);            
            Debug.Log("lottery: "+ticket);
            if (ticket >= 100 - agro) {
                haunt();
                yield return new WaitForSeconds(nextHauntTimerBase);
            }
            yield return new WaitForSeconds(1);
        }
    }
}
