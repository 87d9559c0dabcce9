/*
 * Runs the player. Each frame it feeds state to the animator and health slider, moves the body
 * from input, aims and fires the blaster from the fire axes, and takes contact damage. Dashes push
 * the Rigidbody with an impulse and are cut off after dashLength by zeroing its velocity, while
 * ordinary walking moves the transform directly. Enemy triggers set a contact flag that costs one
 * health per invincibleTime seconds, and at zero health the object is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody))]
public class PlayerScript: MonoBehaviour
{
    public int playerHealth;
    public float dashSpeed;
    public Vector2 pos;
    public Rigidbody rb;
    public Collider killZone;
    public Blaster blaster;
    public Slider healthSlider;
    public Image damageImage;

    private bool touchEnemy;
    private float iframeTimer;
    private float dashStart;
    private float dashLength;
    private float dashCooldown;
    private Animator anim;
    private bool moving;
    public bool isDashing;

    public float playerSpeed;
    public float currentPlayerSpeed;
    private float invincibleTime = 0.5f;
    public int startingHealth = 3;
    public float flashSpeed = 5f;
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);

    void Awake()
    {
        rb = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        dashSpeed = 200f;
        dashLength = 0.15f;
        dashCooldown = 1f;
        // Awake overwrites inspector values for these, so health always starts at 3 here.
        playerHealth = 3;
        isDashing = false;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        anim.SetBool("moving", moving);
        anim.SetInteger("health", playerHealth);
        anim.SetBool("isdash", isDashing);
        anim.SetFloat("speed", rb.velocity.magnitude);
        healthSlider.value = playerHealth;
        // The timer keeps running while out of contact, so the first hit on touching an enemy
        // lands at once if half a second has passed.
        iframeTimer += Time.deltaTime;
        movePlayer();
            playerFacing();
         if (touchEnemy)
        {
            if (iframeTimer >= invincibleTime)
            {
                iframeTimer = 0f;

                playerHealth -= 1;

            }
        }
        Mathf.Clamp(playerHealth, 0, 3);
        if (playerHealth == 0)
        {
             die();
        }
    }

    private void movePlayer()
    {

        // Dash
        if (Input.GetKey(KeyCode.Space) && Input.GetKey(KeyCode.W) && ((Time.time - dashStart) >= dashCooldown))
        {
            isDashing = true;
            rb.AddForce(new Vector3(0, 0, dashSpeed), ForceMode.Impulse);
            dashStart = Time.time;
        }
        if (Input.GetKey(KeyCode.Space) && Input.GetKey(KeyCode.S) && ((Time.time - dashStart) >= dashCooldown))
        {
            isDashing = true;
            rb.AddForce(new Vector3(0, 0, -dashSpeed), ForceMode.Impulse);
            dashStart = Time.time;
        }

        if (Input.GetKey(KeyCode.Space) && Input.GetKey(KeyCode.A) && ((Time.time - dashStart) >= dashCooldown))
        {
            isDashing = true;
            rb.AddForce(new Vector3(-dashSpeed, 0, 0), ForceMode.Impulse);
            dashStart = Time.time;
        }

        if (Input.GetKey(KeyCode.Space) && Input.GetKey(KeyCode.D) && ((Time.time - dashStart) >= dashCooldown))
        {
            isDashing = true;
            rb.AddForce(new Vector3(dashSpeed, 0, 0), ForceMode.Impulse);
            dashStart = Time.time;
        }

        // Runs every frame, not only after a dash: once 0.15 s have passed, the Rigidbody's
        // velocity is zeroed, which ends the dash impulse and any other physics motion.
        if ((Time.time - dashStart) >= dashLength)
        {
                rb.velocity = Vector3.zero;
                rb.angularVelocity = Vector3.zero;
                isDashing = false;
          
        }

        Vector3 moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        if(moveDirection.x != 0 || moveDirection.y != 0 || moveDirection.z != 0)
        {
            moving = true;
        } else
        {
            moving = false;
        }
       
        // Walking moves the transform directly, independent of the Rigidbody velocity.
        transform.position += moveDirection * playerSpeed * Time.deltaTime;
    }

    void die()
    {
        healthSlider.value = 0;
        gameObject.SetActive(false);


    }

    void OnTriggerEnter(Collider collider)
    {
        // Contact with a frozen enemy does no damage.
        if (collider.tag == "Enemy" && (!collider.gameObject.GetComponentInParent<Enemy_AI_basic>().isFrozen))
        {
            touchEnemy = true;
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.tag == "Enemy")
        {
            touchEnemy = false;
        }
    }


     void playerFacing()
    {
        float xFire = Input.GetAxis("Xfire");
        float zFire = Input.GetAxis("Zfire");

        if ((xFire != 0.0f) || (zFire != 0.0f))
        {

            //Take Arc Tan of Left Stick X and Y axis value and convert from Radians to
            //Degrees then feed into the rotation variable
            float rotation = Mathf.Atan2(zFire, xFire) * Mathf.Rad2Deg;

            //Rotate player in Y axis
            transform.rotation = Quaternion.Euler(-90, rotation, 0);
        }

        // Firing needs an axis at full deflection of exactly 1 or -1, while turning happens at any
        // nonzero value; the blaster applies its own fire-rate limit.
        if ((Input.GetAxis("Xfire") == 1) || (Input.GetAxis("Xfire") == -1) || (Input.GetAxis("Zfire") == 1) || (Input.GetAxis("Zfire") == -1))
        {
            blaster.Fire();
        }

    }

}
