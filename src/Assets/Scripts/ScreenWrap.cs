/*
 * Wraps a moving body to the opposite screen edge by mirroring its position once it passes ±16 on
 * x or ±9 on y.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]

public class ScreenWrap : MonoBehaviour
{
    const float limitX = 16f;
    const float limitY = 9f;

    private Rigidbody rigid;
   
    void Start() {
        rigid = GetComponent<Rigidbody>();
    }

    void Update() {
        Vector3 pos = transform.position;
        Vector3 vel = rigid.velocity;
        
        // wrap around x
        if (pos.x > limitX && vel.x > 0) {
            // Checking velocity keeps a just-mirrored body, still moving the same way, from
            // flipping straight back.
            pos.x *= -1;
        }
        else if (pos.x < -limitX && vel.x < 0) {
            pos.x *= -1;
        }

        // wrap around y
        if (pos.y > limitY && vel.y > 0) {
            pos.y *= -1;
        }
        else if (pos.y < -limitY && vel.y < 0) {
            pos.y *= -1;
        }

        transform.position = pos;
    }
}
