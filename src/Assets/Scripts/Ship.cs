/*
 * Moves the ship from the input axes, fires a bullet toward the mouse on each left click, and
 * reloads scene 0 when it touches an asteroid.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



[RequireComponent(typeof(Rigidbody))]

public class Ship : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float speed = 10f;
    public float bulletSpeed = 15f;
    public int score = 0;

    private Rigidbody rigid;

    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        float x = Input.GetAxis("Horizontal");
        float y = Input.GetAxis("Vertical");
        
        Vector3 vel = new Vector3(x, y, 0);
        // Normalizing only above length 1 keeps diagonals from being faster while still allowing
        // partial analog input.
        if (vel.magnitude > 1f) {
            vel.Normalize();
        }
        vel *= speed;
        rigid.velocity = vel;
    }

    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            Vector3 mousePos = Input.mousePosition;
            // Setting z to the camera's distance makes ScreenToWorldPoint land on the z = 0 play
            // plane.
            mousePos.z = -Camera.main.transform.position.z;
            Vector3 tPos = Camera.main.ScreenToWorldPoint(mousePos);
            GameObject bGo = Instantiate(bulletPrefab, transform.position, Quaternion.identity);
            Rigidbody bRigid = bGo.GetComponent<Rigidbody>();

            // This is the direction from ship to click, scaled to bulletSpeed; a click exactly on
            // the ship gives a zero vector.
            Vector3 bVel = tPos - transform.position;
            bVel.Normalize();
            bVel *= bulletSpeed;

            bRigid.velocity = bVel;
        }
    }

    void OnCollisionEnter(Collision collision) {
        Asteroid asteroid = collision.gameObject.GetComponent<Asteroid>();
        if (asteroid == null) {
            return;
        }
        SceneManager.LoadScene(0);
    }
}
