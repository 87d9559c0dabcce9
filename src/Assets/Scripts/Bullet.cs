/*
 * Drives a fired projectile. Each frame it sets its velocity along its own local down axis, adding
 * the current speed of the object found by name, and it destroys itself after a short airtime or
 * on touching an enemy or wall.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float bulletSpeed;
    public float travelDistance;

    private Rigidbody rigidBody;
    private Vector3 origin;
    private float bulletTimer;
    private float maxAirTime;

    // Use this for initialization
    void Start()
    {
        rigidBody = GetComponent<Rigidbody>();
        // Start overwrites any inspector values for speed and distance.
        bulletSpeed = 200f;
        travelDistance = 40f;
        maxAirTime = 0.5f;
        origin = transform.position;
        bulletTimer = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        float playerSpeed = GameObject.Find("EskimoJoe").GetComponent<Rigidbody>().velocity.magnitude;
        if (playerSpeed > 0)
        {
            bulletSpeed = 200f + playerSpeed;
        }
        else
        {
            bulletSpeed = 200f;
        }
        // Velocity is set again every frame, so a player speed of 10 gives 210 units per second
        // along the bullet's local down axis.
        rigidBody.velocity = transform.TransformDirection(Vector3.down * bulletSpeed);
        bulletTimer += Time.deltaTime;
        if (bulletTimer > maxAirTime)
        {
            bulletTimer = 0f;
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Enemy" || collider.tag == "Wall")
        {
            Destroy(gameObject);

            Debug.Log("Bullet destroyed when hitting a(n) " + collider.tag);
        }
    }
}
