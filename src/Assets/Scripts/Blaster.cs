using UnityEngine;

public class Blaster : MonoBehaviour
{


    public GameObject bullet;
    private float lastFired;
    public float fireRate = 0.5f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {



    }

    public void Fire()
    {
        // At most one shot per fireRate seconds; lastFired starts at 0, so nothing fires before
        // fireRate seconds of game time.
        if ((Time.time - lastFired) >= fireRate)
        {
            Instantiate(bullet, transform.position, transform.rotation);
            lastFired = Time.time;
        }

    }
}
