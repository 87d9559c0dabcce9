/*
 * Controls an enemy whose bullet hits stack into damage ticks that slow it and, at the maximum,
 * freeze it. Physics steps decay ticks over time, divide speed by the tick count, and chase the
 * target once it comes within attackDistance; Update tints a frozen enemy blue. A boss within
 * bossAttackDistance turns off its child spawner, and a frozen enemy is disabled when the dashing
 * player's KillZone trigger touches it.
 */
using UnityEngine;

public class Enemy_AI_basic : MonoBehaviour {
    
    public float targetDistance;
    public float attackDistance;
    public float bossAttackDistance;
    public float enemyMoveSpeed;
    private float enemyMoveSpeedCurr;
    public float damping;
    public float lastHit;
    /// <summary>
    /// Starts at 1 because speed is divided by this value, so it must stay above zero.
    /// </summary>
    public float damageTicks = 1;
    public float maxDamageTicks = 7;
    public float blueness = 0.01f;
    public float decayRate = 5;

    public bool isChasing;
    public bool isFrozen;
    public bool isBoss;
    public int startingHealth = 3;
    public float flashSpeed = 5f;
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);

    public Transform target;

    private Rigidbody rigidBody;
    private MeshRenderer render;

    public Animator animator;

	// Use this for initialization
	void Start () {
        rigidBody = GetComponent<Rigidbody>();
        enemyMoveSpeedCurr = enemyMoveSpeed;
        render = GetComponentInChildren<MeshRenderer>();
        target = GameObject.Find("EskimoJoe").transform;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(damageTicks >= maxDamageTicks)
        	{
	            Color freezeColour = new Color(0.1f, 0.1f, 0.5f);
	            render.material.SetColor("_Color", freezeColour);
	    }
    }



    void FixedUpdate()
    {

        if (target != null)
        {
            // Every decayRate seconds without a new hit, one tick is removed and the clock
            // restarted; at 4 ticks and decayRate 5, ten quiet seconds bring it to 2.
            if((Time.time - lastHit) >= decayRate)
            {
                isFrozen = false;
                if (damageTicks > 1f)
                {
                    damageTicks -= 1;
                    lastHit = Time.time;
                }
            }
            targetDistance = Vector3.Distance(target.position, transform.position);

            if(isBoss && (targetDistance <= bossAttackDistance))
            {
                gameObject.GetComponentInChildren<EnemyManager>().isOn = false;
                enemyMoveSpeed = 50f;
            }
            // Clamping to the maximum keeps the KillZone check, which needs an exact match,
            // working after extra hits.
            if (damageTicks >= maxDamageTicks)
            {
                isFrozen = true;
                damageTicks = maxDamageTicks;
                enemyMoveSpeedCurr = 0f;
            } else
            {
                // Slowdown scales with hits: a speed of 10 at 2 ticks gives 5.
                enemyMoveSpeedCurr = enemyMoveSpeed / damageTicks;
                if (isChasing)
                {
                    facePlayer();
                    attackPlayer();
                }

                // Once set, chasing is never cleared here, so the enemy keeps pursuing at any
                // distance.
                if (targetDistance < attackDistance)
                {
                    isChasing = true;
                }
            }
        }

    }

    private void facePlayer()
    {
        Quaternion rotate = Quaternion.Inverse(Quaternion.LookRotation(target.position - transform.position));
        transform.rotation = Quaternion.Inverse(Quaternion.Slerp(transform.rotation, rotate, Time.deltaTime * damping));
    }

    private void attackPlayer()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.position, enemyMoveSpeedCurr * Time.deltaTime);
    }


    void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Bullet")
        {
            damageTicks += 1f;
            lastHit = Time.time;
        }

        if(collider.tag == "KillZone" && damageTicks == maxDamageTicks && GameObject.Find("EskimoJoe").GetComponent<PlayerScript>().isDashing)
        {
            gameObject.SetActive(false);
        }
    }
}
