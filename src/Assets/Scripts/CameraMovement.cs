using UnityEngine;

public class CameraMovement : MonoBehaviour
{

    public Transform playerPos;
    public float cameraHeight = 50;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (playerPos != null)
        {
            // Follows the player on X and Z only, while height stays at cameraHeight.
            transform.position = new Vector3(playerPos.transform.position.x, cameraHeight, playerPos.transform.position.z);
        }
    }
}
