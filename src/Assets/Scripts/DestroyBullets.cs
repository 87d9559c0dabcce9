/*
 * Destroys any bullet-tagged object that leaves this trigger volume.
 */
using UnityEngine;

public class DestroyBullets : MonoBehaviour
{

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Bullet")
        {
            Destroy(other.gameObject);
        }
    }
}
