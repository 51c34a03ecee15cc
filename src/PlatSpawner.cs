/*
 * Keeps one copy of a prefab at this spawner's position: the first is created in Start, and
 * whenever that copy is gone a coroutine waits timeUntilSpawn seconds and creates another while a
 * sound plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlatSpawner : MonoBehaviour
{
    public GameObject prefabToSpawn;
    public float timeUntilSpawn = 1f;

    private GameObject lastSpawnedPrefab;
    private bool spawning;
    public AudioSource audioSource;



    void Start()
    {
        lastSpawnedPrefab = Instantiate(prefabToSpawn, transform.position, Quaternion.identity);
        
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }
        audioSource.Stop();
    }

    void Update()
    {
        // Check if the last spawned prefab is not active or has reached its spawn time
        if (lastSpawnedPrefab == null && !spawning)
        {
            StartCoroutine(SpawnPrefabWithDelay());

            if (!audioSource.isPlaying)
            {
                audioSource.Play();
            }
        }
    }

    IEnumerator SpawnPrefabWithDelay()
    {
        spawning = true;
        yield return new WaitForSeconds(timeUntilSpawn);
        lastSpawnedPrefab = Instantiate(prefabToSpawn, transform.position, Quaternion.identity);
        spawning = false;
    }

   
}
