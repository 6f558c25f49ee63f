/*
 * Every second by default, clones topPrefab at topSpawnPoint and sends it down-right at topSpeed
 * through its Rigidbody2D.
 */
using UnityEngine;

public class TopControl2 : MonoBehaviour
{
    public GameObject topPrefab;
    public Transform topSpawnPoint;
    public float topSpeed = 7.0f;
    public float spawnInterval = 1f;    // Her 1 saniye bir top üretir.

    private float timeSinceLastSpawn;

    private void FixedUpdate()
    {
        timeSinceLastSpawn += Time.deltaTime;

        if (timeSinceLastSpawn >= spawnInterval)
        {
            // The prefab must carry a Rigidbody2D, because SpawnTop uses the component without
            // checking it.
            SpawnTop();
            timeSinceLastSpawn = 0f;
        }
    }

    private void SpawnTop()
    {
        GameObject top = Instantiate(topPrefab, topSpawnPoint.position, Quaternion.identity);
        Rigidbody2D topRigidbody = top.GetComponent<Rigidbody2D>();

        // Normalizing (2, -1) gives about (0.894, -0.447), so at speed 7 the velocity is about
        // (6.26, -3.13).
        Vector2 moveDirection = new Vector2(2f, -1f).normalized;
        topRigidbody.velocity = moveDirection * topSpeed;
    }
}
