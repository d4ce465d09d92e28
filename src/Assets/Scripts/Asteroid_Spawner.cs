/*
 * Starts one endless coroutine that places a new asteroid every spawnDelay seconds, at a random
 * whole-number x from -16 to 15 on the line y = -9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Asteroid_Spawner : MonoBehaviour
{
    public GameObject asteroidPrefab;
    public float spawnDelay = 5f;    

    private IEnumerator coroutine;

    void Start() {
        coroutine = SpawnAsteroid(spawnDelay);
        StartCoroutine(coroutine);
    }

    private IEnumerator SpawnAsteroid(float delay) {
        while (true) {
            yield return new WaitForSeconds(delay);
            Vector3 pos = new Vector3(Random.Range(-16, 16), -9f, 0f);
            Instantiate(asteroidPrefab, pos, Quaternion.identity);
        }
    }
}
