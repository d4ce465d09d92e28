/*
 * Destroys the bullet once lifeTime seconds of scaled game time have passed since its Start.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class Bullet : MonoBehaviour
{
    [Header("Inscribed")]
    public float lifeTime = 5f;

    [Header("Dynamic")]
    public float startTime;

    void Start() {
        startTime = Time.time;
    }

    void Update() {
        if (Time.time >= startTime + lifeTime) {
            Destroy(gameObject);
        }
    }
}
