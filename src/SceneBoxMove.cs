/*
 * Bobs an object up and down. Each half-period of `totalTime` seconds it moves one way at a random
 * 10 to 20 units per second, then reverses.
 */
using System;
using UnityEngine;

public class SceneBoxMove : MonoBehaviour {
    [Header("振幅时间")]
    public float totalTime = 1;
    float moveDistance;
    float curTime;
    bool isReturn;
	// Use this for initialization
	void Start () {
        moveDistance = UnityEngine.Random.Range(10f, 20f);
        // A random start phase keeps many boxes out of step. Movement begins downward because
        // `isReturn` starts false.
        curTime = UnityEngine.Random.Range(0f, totalTime);
	}
	
	// Update is called once per frame
	void Update () {
        curTime += Time.deltaTime;
        if (curTime >= totalTime)
        {
            // Subtracting rather than zeroing keeps the leftover time, so the period does not
            // drift.
            curTime -= totalTime;
            isReturn = !isReturn;
        }
        this.transform.localPosition += Vector3.up * moveDistance * (isReturn? 1 : -1) * Time.deltaTime;
	}
}
