/*
 * Sizes and launches an asteroid from its size; a Bullet hit credits score and difficulty to the
 * object named Ship and replaces the asteroid with smaller copies.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class Asteroid : MonoBehaviour
{
    private GameObject ship;

    [Header("Inscribed")]
    public float baseSize = 0.5f; 
    public float baseSpeed = 10f;
    public int numSplitAsteroids = 2;

    [Header("Inscribed/Dynamic")]
    public int size = 3;

    void Start() {
        ship = GameObject.Find("Ship");
        transform.localScale = Vector3.one * (size * baseSize);

        Vector3 vel = Random.insideUnitCircle;
        if (vel.magnitude < 0.5f) {
                vel = vel.normalized * 0.5f;
        }
        // Speed scales inversely with size: baseSpeed 10 at size 3 gives at most 3.33, while size
        // 1 gives up to 10.
        vel *= (baseSpeed / size);
        Rigidbody rigid = GetComponent<Rigidbody>();
        rigid.velocity = vel;
        rigid.angularVelocity = Random.onUnitSphere * 5f;
    }

    void OnCollisionEnter(Collision collision) {
        Bullet bullet = collision.gameObject.GetComponent<Bullet>();
        if (bullet == null) {
            return;
        }
        ship.GetComponent<Ship>().score += 1;
        ship.GetComponent<Scores>().difficulty += 1;
        Destroy(bullet.gameObject);
        
        if (size>1) {
            for (int i=0; i<numSplitAsteroids; i++) {
                // Clones copy the current size and drop it by one before their Start runs, so size
                // 1 asteroids just vanish.
                GameObject newAster = Instantiate(gameObject);
                newAster.GetComponent<Asteroid>().size -= 1;
            }
        }
        Destroy(gameObject);
    }
}
