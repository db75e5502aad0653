/*
 * Runs one balloon's life. Trigger contacts decide which hit or status effect applies. Each hit
 * pays money, removes one health point, and re-derives the balloon's look, speed and immunities
 * from its health and flags. A balloon at zero health spawns its child balloons on the same path
 * and is then destroyed. Freeze, stun, glue and shock are timed coroutines that change the agent's
 * speed and show the effect layer, then restore the speed stored by the last type setter. For 0.05
 * seconds after each hit, trigger contacts do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Bloon_Health_Move : MonoBehaviour
{
    /// <summary>
    /// Type code written by each set method: 1 red, 2 blue, 3 green, 4 yellow, 5 pink, 6 black, 7
    /// white, 8 zebra, 9 rainbow, 10 ceramic, 11 lead, 12 MOAB, 13 lerp boss.
    /// </summary>
    public int bloonType;
    /// <summary>
    /// Start sets this to 2 for fortified balloons, and checkHealthStatus destroys a fortified
    /// balloon once it is 0 or less.
    /// </summary>
    public int rings;
    /// <summary>
    /// Remaining layers. For ordinary balloons, 5 to 2 pick pink, yellow, green and blue, and 1
    /// picks the flag-chosen type. Ceramic reads damage bands from 5 down and MOAB from 10 down. At
    /// 0 or less the balloon pops.
    /// </summary>
    public float bloonHealth;
    /// <summary>
    /// Normal speed, copied from the agent by every type setter and written back when freeze, stun
    /// or glue ends.
    /// </summary>
    public float bloonMoveSpeed;
    /// <summary>
    /// Half of bloonMoveSpeed, e.g. 3.6 gives 1.8; glue and shock slow the agent to it.
    /// </summary>
    public float gluedSpeed;
    public float lerpBossMod = .5f;
    public float invincibilityTimer;
    /// <summary>
    /// Glue duration, with stunTimer below as the stun duration, in seconds; Start sets both to 3,
    /// replacing any inspector value.
    /// </summary>
    public float glueTimer;
    public float stunTimer;

    public NavMeshAgent agent;
    public Transform bloonSize;
    public Transform balloonChild;

    public GameObject pinkBloon;
    public GameObject blackBloon;
    public GameObject whiteBloon;
    public GameObject zebraBloon;
    public GameObject rainbowBloon;
    public GameObject ceramicBloon;
    public GameObject cookieBloon;
    public GameObject leadBloon;
    public GameObject effectLayer;
    public GameObject poppingEffect;
    public GameObject endConditionHolder;

    public Material zebraSkin;
    public Material rainbowSkin;
    public Material leadSkin;
    public Material glueEffect;
    public Material stunEffect;
    public Material frozenEffect;
    public Material infectedEffect;

    public Material ceramicDamage0;
    public Material ceramicDamage1;
    public Material ceramicDamage2;
    public Material ceramicDamage3;

    public Material moabDamage0;
    public Material moabDamage1;
    public Material moabDamage2;
    public Material moabDamage3;

    /// <summary>
    /// Besides blocking freeze and explosion triggers, these two flags decide which type
    /// checkHealthStatus applies at health 1 and which children a popped balloon spawns: explosive
    /// only is black, freeze only is white, both is zebra.
    /// </summary>
    public bool freezeImmunity;
    public bool explosiveImmunity;
    public bool isfrozen;
    /// <summary>
    /// True for 0.05 seconds after each subtractHealth; while it is set, OnTriggerEnter ignores
    /// every contact.
    /// </summary>
    public bool isInvincible;
    public bool isRainbow;
    public bool isMoab;
    /// <summary>
    /// hasBeenGlued and hasBeenStunned keep the same effect from restarting while it runs;
    /// hasBeenFrozen lets basic projectiles, arrows and tack volumes pass without damage.
    /// </summary>
    public bool hasBeenGlued;
    public bool hasBeenStunned;
    public bool hasBeenFrozen;
    public bool isCeramic;
    public bool isLead;
    /// <summary>
    /// Fortified balloons ignore every trigger contact in OnTriggerEnter, so only direct
    /// subtractHealth calls damage them.
    /// </summary>
    public bool isFortified;
    /// <summary>
    /// Makes checkHealthStatus use setBloonLerpBoss while health is above 0; at 0 the regular pop
    /// branch runs instead.
    /// </summary>
    public bool isLerpBoss;
    public bool isFrozenbloon;
    /// <summary>
    /// Passes to any balloon this one touches; infected balloons are set to speed 7 and ignore
    /// freeze, glue and stun triggers.
    /// </summary>
    public bool isInfected;
    public bool isShocked;
    /// <summary>
    /// A popped loot balloon pays 1000 on top of the per-layer value.
    /// </summary>
    public bool isLoot;

    [SerializeField]
    private Player_UI UIScript;

    /// <summary>
    /// Paid by subtractHealthEnum for each layer removed.
    /// </summary>
    private int bloonValue = 5;
    public int BloonValue
    {
        get { return bloonValue; }
        set { bloonValue = value; }
    }

    public AudioSource audioThing;
    public AudioClip zap;
    public AudioClip stunSound;
    public AudioClip glueSound;
    public AudioClip freezeSound;

    void Awake()
    {
        // The effect layer starts hidden; each status coroutine shows it with its own material and
        // hides it when done.
        effectLayer.SetActive(false);

        isfrozen = false;
        hasBeenGlued = false;
        hasBeenStunned = false;
        isShocked = false;
        
        // The first child carries the MeshRenderer whose material or colour the type setters
        // change.
        balloonChild = gameObject.transform.GetChild(0);

        endConditionHolder = GameObject.Find("EndConditionHolder");
            
       
        // GetComponentInParent searches this object first and every object has a Transform, so
        // this is the balloon's own transform, which the setters scale.
        bloonSize = gameObject.GetComponentInParent<Transform>();
        agent = gameObject.GetComponentInParent<NavMeshAgent>();
        UIScript = GameObject.Find("Canvas").gameObject.GetComponent<Player_UI>();
        // Applies the look, speed and flags for the starting health before the first frame; it
        // needs balloonChild, bloonSize and agent to be set above.
        checkHealthStatus();
    }

    void Start()
    {
        if(isFortified)
        {
            rings = 2;
        }
        stunTimer = 3f;
        glueTimer = 3f;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Contacts go through one else-if chain, so only the first matching branch acts; e.g. a
        // Glue-tagged basic projectile fails the first branch by its tag and is handled by the
        // glue branch further down.
        if(!isInvincible && !isFortified)
        {
            if (other.gameObject.GetComponent<Projectile_Basic>() && other.gameObject.tag != "Glue" && !hasBeenFrozen )
            {
                // Lead ignores basic projectiles without using up the projectile; the arrow branch
                // below has no lead check, so arrows still hurt it.
                if(!isLead)
                {
                    Debug.Log("Bloon detected trigger");
                    other.gameObject.GetComponent<Projectile_Basic>().subtractBulletHealth();
                    subtractHealth();
                }
            }

            else if(other.gameObject.tag == "FreezeTrig" && !freezeImmunity && !isInfected)
            {
                // This branch does not check hasBeenFrozen, so a second freeze trigger during a
                // freeze starts another one-second freeze coroutine.
                StartCoroutine(FreezeBloon());
            }

            else if(other.gameObject.GetComponent<SpikeTrap>())
            {
                subtractHealth();
            }

            else if (other.gameObject.GetComponent<LaserBeam>())
            {
                subtractHealth();
            }

            else if(other.gameObject.GetComponent<Arrow_Projectile>() && !hasBeenFrozen)
            {
                other.gameObject.GetComponent<Arrow_Projectile>().subractBulletHealth();
                subtractHealth();
            }

            else if (other.gameObject.GetComponent<Projectile_Basic>() && other.gameObject.tag == "Glue" && !hasBeenGlued && !isInfected)
            {
                Debug.Log("Glue has been detected");
                other.gameObject.GetComponent<Projectile_Basic>().subtractBulletHealth();
                StartCoroutine(GlueBloon());
            }
            else if(other.gameObject.GetComponent<Stun_Radius_Reference>() && !hasBeenStunned && !isInfected)
            {
                Debug.Log("Stun has been detected");
                StartCoroutine(StunBloon());
            }

            else if (other.gameObject.GetComponent<DamageVolume>() && !hasBeenFrozen)
            {
                if(!isLead)
                {
                    Debug.Log("Bloon detected Tack Damage Volume");
                    subtractHealth();
                }
            }

            else if (other.gameObject.GetComponent<Bomb_Explosion>() && !explosiveImmunity)
            {
                Debug.Log("Detected Explosion");
                subtractHealth();
            }

            else if(other.gameObject.GetComponent<Bloon_Health_Move>())
            {
                // Infection passes by contact; the speed of 7 holds until a type setter or an
                // effect coroutine writes agent.speed again.
                if(other.gameObject.GetComponent<Bloon_Health_Move>().isInfected)
                {
                    isInfected = true;
                    effectLayer.SetActive(true);
                    effectLayer.GetComponent<Renderer>().material = infectedEffect;
                    agent.speed = 7f;
                }
            }

            else if(other.gameObject.tag == "ElectricDmg" && !isShocked)
            {
                // isShocked blocks a second shock for the 5 seconds that ShockBloon runs.
                StartCoroutine(ShockBloon());
            }

            else if(other.gameObject.tag == "ABDrone")
            {
                subtractHealth();
            }
        }

    }

    // Damage subtraction as a method so it can be called without colliders or from other scripts
    public void subtractHealth()
    {

        // Direct calls bypass the checks in OnTriggerEnter, so they also damage fortified, lead,
        // frozen or invincible balloons.
        StartCoroutine(subtractHealthEnum());
        // subtractHealthEnum runs synchronously up to its first wait before this line, so the
        // health change and any pop happen before isInvincible is set.
        StartCoroutine(Invincibility());
    }
    public IEnumerator subtractHealthEnum()
    {

        // Money is paid for each layer removed, so popping all five layers of a pink pays 25 at
        // the default value of 5.
        Player_UI.Money += bloonValue;
        bloonHealth--;
        // May spawn children and destroy this object; Destroy is deferred to the end of the frame,
        // so the pop effect below still spawns.
        checkHealthStatus();

        Instantiate(poppingEffect, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), Quaternion.Euler(90f, 0, 0)); // Instantiates bloon pop effect

        // If the balloon was destroyed this frame, the coroutine stops with it and the cookie roll
        // below never runs.
        yield return new WaitForSeconds(.01f);

        // Random.Range with int arguments returns 0 to 9, so only 0 and 1 pass: a 2-in-10 chance
        // of swapping this balloon for a cookie balloon that keeps its navIndex.
        if (Random.Range(0, 10) <= 1f && !isMoab && !explosiveImmunity && !freezeImmunity && !isCeramic && !isRainbow)
        {
            GameObject bloonSpawn = Instantiate(cookieBloon, transform.position, transform.rotation);
            bloonSpawn.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
            Destroy(gameObject);
        }
    }

    public void setBloonLerpBoss()
    {
        // E.g. 50 health gives 0.25, a red-leaning mix; health over 200 gives a ratio above 1,
        // which Color.Lerp clamps to full green.
        float maxInnitBloonHP = 200f;
        float greenRed = bloonHealth / maxInnitBloonHP;

        bloonSize.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

        agent.speed = 0.5f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = false;
        explosiveImmunity = false;
        bloonType = 13;
        // Reading .material gives this renderer its own material instance, so tinting it here and
        // in the colour setters does not recolour other balloons.
        balloonChild.GetComponent<MeshRenderer>().material.color = Color.Lerp(Color.red, Color.green, greenRed);
    }

    public void setBloonMoab()
    {
        bloonSize.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

        agent.speed = 2f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = true;
        explosiveImmunity = false;
        bloonType = 12;

        // Health above 10 matches no band and keeps the current material.
        if (bloonHealth <= 10 && bloonHealth >= 8)
        {
            balloonChild.GetComponent<MeshRenderer>().material = moabDamage0;
        }
        else if (bloonHealth <= 7 && bloonHealth >= 6)
        {
            balloonChild.GetComponent<MeshRenderer>().material = moabDamage1;
        }
        else if (bloonHealth <= 5 && bloonHealth >= 3)
        {
            balloonChild.GetComponent<MeshRenderer>().material = moabDamage2;
        }
        else if (bloonHealth <= 2 && bloonHealth >= 1)
        {
            balloonChild.GetComponent<MeshRenderer>().material = moabDamage3;
        }
        else if(bloonHealth <=0)
        {
            GameObject bloonSpawn = Instantiate(zebraBloon, transform.position, transform.rotation);
            bloonSpawn.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
            Destroy(gameObject);
        }
    }

    public void setBloonLead()
    {
        // isLead makes checkHealthStatus pick this setter again at health 1 and spawn a rainbow
        // plus a zebra on pop.
        isLead = true;
        bloonSize.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);

        agent.speed = 2f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = false;
        explosiveImmunity = false;

        balloonChild.GetComponent<MeshRenderer>().material = leadSkin;

        bloonType = 11;
    }

    public void setbloonCeramic()
    {
        bloonSize.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);

        agent.speed = 2f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = false;
        explosiveImmunity = false;

        bloonType = 10;

        // Health above 5 matches no branch and keeps the current material.
        if (bloonHealth == 5)
        {
            balloonChild.GetComponent<MeshRenderer>().material = ceramicDamage0;
        }

        else if (bloonHealth == 4)
        {
            balloonChild.GetComponent<MeshRenderer>().material = ceramicDamage1;
        }

        else if (bloonHealth <= 3 && bloonHealth >= 2)
        {
            balloonChild.GetComponent<MeshRenderer>().material = ceramicDamage2;
        }

        else if (bloonHealth == 1)
        {
            balloonChild.GetComponent<MeshRenderer>().material = ceramicDamage3;
        }
        else if(bloonHealth <= 0)
        {
            GameObject bloonSpawn = Instantiate(rainbowBloon, transform.position, transform.rotation);
            bloonSpawn.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
            GameObject bloonSpawn2 = Instantiate(rainbowBloon, transform.position, transform.rotation);
            bloonSpawn2.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
            Destroy(gameObject);
        }

    }

    public void setBloonRainbow()
    {
        bloonSize.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);

        balloonChild.GetComponent<MeshRenderer>().material = rainbowSkin;
        agent.speed = 3.6f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = false;
        explosiveImmunity = false;

        bloonType = 9;
    }

    public void setBloonZebra()
    {
        bloonSize.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);

        balloonChild.GetComponent<MeshRenderer>().material = zebraSkin;
        agent.speed = 3.6f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        // Zebra gets both immunities, and checkHealthStatus reads this pair to keep it a zebra at
        // health 1 and to spawn a black plus a white when it pops.
        freezeImmunity = true;
        explosiveImmunity = true;

        bloonType = 8;
    }

    public void setBloonWhite()
    {
        bloonSize.transform.localScale = new Vector3(.75f, .75f, .75f);

        balloonChild.GetComponent<MeshRenderer>().material.color = Color.white;
        agent.speed = 4f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = true;
        explosiveImmunity = false;

        bloonType = 7;
    }

    public void setBloonBlack()
    {
        bloonSize.transform.localScale = new Vector3(.75f, .75f, .75f);

        balloonChild.GetComponent<MeshRenderer>().material.color = Color.black;
        agent.speed = 3.6f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = false;
        explosiveImmunity = true;

        bloonType = 6;
    }

    public void setBloonPink()
    {
        bloonSize.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

        balloonChild.GetComponent<MeshRenderer>().material.color = Color.magenta;
        agent.speed = 7f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        // The setters for health 2 to 5 clear both immunity flags, so a balloon passing through
        // those health values loses its black, white or zebra identity for later checks.
        freezeImmunity = false;
        explosiveImmunity = false;

        bloonType = 5;
    }

    public void setBloonYellow()
    {
        bloonSize.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);

        balloonChild.GetComponent<MeshRenderer>().material.color = Color.yellow;

        agent.speed = 6.4f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = false;
        explosiveImmunity = false;

        bloonType = 4;
    }

    public void setBloonGreen()
    {
        bloonSize.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

        balloonChild.GetComponent<MeshRenderer>().material.color = Color.green;
        agent.speed = 3.6f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = false;
        explosiveImmunity = false;

        bloonType = 3;
    }

    public void setBloonBlue()
    {
        bloonSize.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);

        balloonChild.GetComponent<MeshRenderer>().material.color = Color.blue;
        agent.speed = 2.8f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = false;
        explosiveImmunity = false;

        bloonType = 2;
    }

    public void setBloonRed()
    {
        bloonSize.transform.localScale = new Vector3(1f, 1f, 1f);

        balloonChild.GetComponent<MeshRenderer>().material.color = Color.red;
        agent.speed = 2f;
        bloonMoveSpeed = agent.speed;
        gluedSpeed = bloonMoveSpeed / 2;
        freezeImmunity = false;
        explosiveImmunity = false;

        bloonType = 1;
    }

    public void checkHealthStatus()
    {
        // Destroy is deferred, so the rest of this method still runs this frame for a fortified
        // balloon with no rings left.
        if(isFortified && rings <= 0)
        {
            Destroy(gameObject);
        }
        // Ceramic and MOAB keep their own look at every health, and the lerp boss while it has
        // health, so they are checked before the health-based colour chain.
        if(isCeramic)
        {
            setbloonCeramic();
        }
        else if(isMoab)
        {
            setBloonMoab();
        }

        else if(isLerpBoss && bloonHealth > 0)
        {
            setBloonLerpBoss();
        }

        else if (bloonHealth == 5 && !isCeramic && !isMoab)
        {
            setBloonPink();
        }
        else if (bloonHealth == 4 && !isCeramic && !isMoab)
        {
            setBloonYellow();
        }
        else if (bloonHealth == 3 && !isCeramic && !isMoab)
        {
            setBloonGreen();
        }
        else if (bloonHealth == 2 && !isCeramic && !isMoab)
        {
            setBloonBlue();
        }
        else if (bloonHealth == 1 && !isMoab)
        {
            if(isRainbow && !explosiveImmunity && !freezeImmunity)
            {
                setBloonRainbow();
            }
            
            else if (!isRainbow && explosiveImmunity && !freezeImmunity)
            {
                setBloonBlack();
            }

            else if (!isRainbow && freezeImmunity && !explosiveImmunity)
            {
                setBloonWhite();
            }

            else if (!isRainbow && freezeImmunity && explosiveImmunity)
            {
                setBloonZebra();
            }

            else if (!isRainbow && !explosiveImmunity && !freezeImmunity && !isCeramic && !isLead)
            {
                setBloonRed();
            }

            else if(isLead)
            {
                setBloonLead();
            }
        }
        else if (bloonHealth <= 0)
        {

            // Reached by every type except ceramic and MOAB, whose setters handle zero health
            // themselves.
            if(isLoot)
            {
                Player_UI.Money += 1000;
            }
            // Children take this balloon's navIndex, so they continue along the same path.
            if(isRainbow)
            {
                GameObject bloonSpawn = Instantiate(zebraBloon, transform.position, transform.rotation);
                bloonSpawn.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
                GameObject bloonSpawn2 = Instantiate(zebraBloon, transform.position, transform.rotation);
                bloonSpawn2.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
            }

            else if(isLead)
            {
                GameObject bloonSpawn = Instantiate(rainbowBloon, transform.position, transform.rotation);
                bloonSpawn.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
                GameObject bloonSpawn2 = Instantiate(zebraBloon, transform.position, transform.rotation); //Need a different bloon to maintain PRZY lead but same underlying bloon
                bloonSpawn2.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
            }

            else if (explosiveImmunity && !freezeImmunity)
            {
                GameObject bloonSpawn = Instantiate(pinkBloon, transform.position, transform.rotation);
                bloonSpawn.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
                GameObject bloonSpawn2 = Instantiate(pinkBloon, transform.position, transform.rotation);
                bloonSpawn2.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
            }

            else if (!explosiveImmunity && freezeImmunity)
            {
                GameObject bloonSpawn = Instantiate(pinkBloon, transform.position, transform.rotation);
                bloonSpawn.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
                GameObject bloonSpawn2 = Instantiate(pinkBloon, transform.position, transform.rotation);
                bloonSpawn2.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
            }

            else if(explosiveImmunity && freezeImmunity)
            {
                GameObject bloonSpawn = Instantiate(blackBloon, transform.position, transform.rotation);
                bloonSpawn.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
                GameObject bloonSpawn2 = Instantiate(whiteBloon, transform.position, transform.rotation);
                bloonSpawn2.GetComponent<NavAgent>().navIndex = gameObject.GetComponent<NavAgent>().navIndex;
            }
            
            else if (!explosiveImmunity && !freezeImmunity && !isLead && !isRainbow && !isMoab && !isInfected && !isInvincible && !isCeramic)
            {
                endConditionHolder.gameObject.GetComponent<EndofWaveCondition>().defOrEscNmes++;
            }

            // Turning the agent off stops its movement at once, since Destroy only takes effect at
            // the end of the frame.
            agent.enabled = false;
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Frozen balloons ignore basic projectiles, arrows and tack volumes until the thaw, and the
    /// thaw itself removes one layer, unless the balloon has already popped this frame and only
    /// waits for its Destroy.
    /// </summary>
    IEnumerator FreezeBloon()
    {
        hasBeenFrozen = true;
        audioThing.PlayOneShot(freezeSound);
        agent.speed = 0f;
        effectLayer.SetActive(true);
        effectLayer.gameObject.GetComponent<Renderer>().material = frozenEffect;
        yield return new WaitForSeconds(1f);
        if (bloonHealth > 0)
        {
            subtractHealth();
        }
        hasBeenFrozen = false;

        // Restores the speed stored by the last type setter, including one the thaw damage just
        // applied, and replaces any glue, shock or infection speed still in effect.
        agent.speed = bloonMoveSpeed;

        // Hides the effect layer even if another effect coroutine is still running and had shown
        // it.
        effectLayer.SetActive(false);
    }

    IEnumerator ShockBloon()
    {
        // Damage comes first, so the setter that checkHealthStatus runs sets gluedSpeed for the
        // new layer before the next lines apply it.
        subtractHealth();
        isShocked = true;
        agent.speed = gluedSpeed;
        audioThing.PlayOneShot(zap);
        effectLayer.SetActive(true);
        effectLayer.gameObject.GetComponent<Renderer>().material = stunEffect;

        yield return new WaitForSeconds(5f);


        isShocked = false;
        effectLayer.SetActive(false);
    }
    IEnumerator StunBloon()
    {
        hasBeenStunned = true;
        audioThing.PlayOneShot(stunSound);
        agent.speed = 0f;
        effectLayer.SetActive(true);
        effectLayer.gameObject.GetComponent<Renderer>().material = stunEffect;
        // stunTimer is 3 seconds once Start has run.
        yield return new WaitForSeconds(stunTimer);
        agent.speed = bloonMoveSpeed;
        hasBeenStunned = false;
        effectLayer.SetActive(false);

    }

    IEnumerator GlueBloon()
    {
        hasBeenGlued = true;
        audioThing.PlayOneShot(glueSound);
        agent.speed = gluedSpeed;
        effectLayer.SetActive(true);
        effectLayer.gameObject.GetComponent<Renderer>().material = glueEffect;
        yield return new WaitForSeconds(glueTimer);
        agent.speed = bloonMoveSpeed;
        hasBeenGlued = false;
        effectLayer.SetActive(false);

    }

    IEnumerator Invincibility()
    {
        // Overlapping calls each run their own timer, so the first to finish clears the flag even
        // if a later window has time left.
        isInvincible = true;
        yield return new WaitForSeconds(0.05f);
        isInvincible = false;
    }

}
