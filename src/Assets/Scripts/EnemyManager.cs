/*
 * Spawns enemy prefab copies at a fixed point offset from a reference transform. It spawns at most
 * once per spawnRate seconds while isOn is true, and stops once the count reaches maxEnemies.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{

    public float currentEnemies;
    public float maxEnemies;
    public float spawnRate;
    public float xOffset, yOffset, zOffest;
    public GameObject waterMite;
    public Transform spawnFrom;

    private float lastSpawn;
    private Vector3 spawnLocation;
    public bool isOn = true;

    // Use this for initialization
    void Start()
    {
        // Computed once, so later movement of spawnFrom does not move the spawn point; only its
        // rotation is read at spawn time.
        spawnLocation = new Vector3(spawnFrom.transform.position.x + xOffset, spawnFrom.transform.position.y + yOffset, spawnFrom.transform.position.z + zOffest);
    }

    // Update is called once per frame
    void Update()
    {
        if ((Time.time - lastSpawn) > spawnRate && isOn)
        {
            Spawn();
        }

    }

    void Spawn()
    {
        if (currentEnemies < maxEnemies)
        {
            Instantiate(waterMite, spawnLocation, spawnFrom.rotation);
            currentEnemies += 1;
            lastSpawn = Time.time;
        }
    }
}
