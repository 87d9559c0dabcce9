/*
 * Copies the player's health and the boss's damage ticks into public fields each frame. It derives
 * boss health as maximum ticks minus current ticks, so 7 - 3 = 4.
 */
using UnityEngine;

public class GameScript : MonoBehaviour
{

    private int enemiesShattered;
    public PlayerScript player1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        playerHealth = GameObject.Find("EskimoJoe").GetComponent<PlayerScript>().playerHealth;
        bossDamageTaken = GameObject.Find("waterMiteBoss").GetComponent<Enemy_AI_basic>().damageTicks;
        bossHealth = GameObject.Find("waterMiteBoss").GetComponent<Enemy_AI_basic>().maxDamageTicks - bossDamageTaken;
    }
    public float playerHealth;
    public float bossHealth;
    public float bossDamageTaken;
}
