/*
 * Keeps this trigger volume centred on the player each frame and destroys any bullet-tagged object
 * that leaves it, so shots are removed once they pass outside the area around the player.
 */
using UnityEngine;

public class Boundary : MonoBehaviour
{

    public Transform playerPos;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (playerPos != null)
        {
            transform.position = new Vector3(playerPos.transform.position.x, playerPos.transform.position.y, playerPos.transform.position.z);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Bullet")
        {
            Destroy(other.gameObject);
        }
    }
}
