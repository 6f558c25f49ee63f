/*
 * Every 0.6 seconds by default, clones topPrefab at topSpawnPoint and launches it straight right
 * at topSpeed.
 */
using UnityEngine;

public class TopKontrool1 : MonoBehaviour
{
    public GameObject topPrefab;
    public Transform topSpawnPoint;
    public float topSpeed = 7.0f;
    public float spawnInterval = 0.6f;    // Her 0.6 saniye bir top üretir.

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

        // The direction is (1, 0), so the velocity is (7, 0).
        Vector2 moveDirection = new Vector2(1f, 0f).normalized;
        topRigidbody.velocity = moveDirection * topSpeed;
    }
}
