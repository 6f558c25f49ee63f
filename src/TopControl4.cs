/*
 * Every spawnInterval seconds, clones topPrefab at topSpawnPoint and launches it straight left at
 * topSpeed through its Rigidbody2D.
 */
using UnityEngine;

public class TopControl4 : MonoBehaviour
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
            // SpawnTop runs before the reset. An interval of 0 or less spawns one top on every
            // physics step.
            SpawnTop();
            timeSinceLastSpawn = 0f;
        }
    }

    private void SpawnTop()
    {
        GameObject top = Instantiate(topPrefab, topSpawnPoint.position, Quaternion.identity);
        Rigidbody2D topRigidbody = top.GetComponent<Rigidbody2D>();

        Vector2 moveDirection = new Vector2(-1f, 0f).normalized;
        // The direction is (-1, 0), so the velocity is (-7, 0).
        topRigidbody.velocity = moveDirection * topSpeed;
    }
}
