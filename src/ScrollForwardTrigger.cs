/*
 * Once a Player-layer collider enters the trigger, it starts moving obstacles each frame.
 * `Obstacle` spins backwards about its own x axis at `rotatingSpeed` degrees per second.
 * `FObstacle` slides along world −z at `forwardSpeed`.
 */
using UnityEngine;

public class ScrollForwardTrigger : MonoBehaviour {

    public Transform Obstacle;
    public Transform FObstacle;
    public float rotatingSpeed = 10;
    public float forwardSpeed = 10;
    bool isTrigger;
	// Use this for initialization
	void OnEnable () {
        // Resetting on enable makes a re-enabled object wait for the player again.
        isTrigger = false;
	}

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {

        if (!isTrigger)
            return;
        Obstacle.Rotate(Vector3.right * rotatingSpeed * -1 * Time.deltaTime, Space.Self);
        FObstacle.position += Vector3.back * forwardSpeed * Time.deltaTime;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only the player's layer starts the motion. Later entries change nothing.
        if (other.gameObject.layer != Layer.Player)
            return;
        if (isTrigger)
            return;
        isTrigger = true;
    }
}
