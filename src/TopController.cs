/*
 * Every spawnInterval seconds, clones topPrefab at topSpawnPoint and sends it left and downward at
 * topSpeed.
 */
using UnityEngine;

public class TopController : MonoBehaviour
{
    public GameObject topPrefab;
    public Transform topSpawnPoint;
    public float topSpeed = 7.0f;
    public float spawnInterval = 1f;    // Her 1 saniye bir top üretir.

    private float timeSinceLastSpawn;

    private void FixedUpdate()
    {
        timeSinceLastSpawn += Time.deltaTime;

        // Each clone is left to other objects to remove, for example one that destroys it on
        // contact.
        if (timeSinceLastSpawn >= spawnInterval)
        {
            SpawnTop();
            timeSinceLastSpawn = 0f;
        }
    }

    private void SpawnTop()
    {
        GameObject top = Instantiate(topPrefab, topSpawnPoint.position, Quaternion.identity);
        Rigidbody2D topRigidbody = top.GetComponent<Rigidbody2D>();

        // The length of (-1.9, -1) is about 2.147, so the unit direction is about (-0.885, -0.466)
        // and the velocity is about (-6.19, -3.26).
        Vector2 moveDirection = new Vector2(-1.9f, -1f).normalized;
        topRigidbody.velocity = moveDirection * topSpeed;
    }
}
