/*
 * Spins the object about its local up axis at a random rate between 4 and 6, chosen again on each
 * enable.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    private float rotSpeed;
    void Update()
    {
        transform.RotateAroundLocal(Vector3.up, Time.deltaTime * rotSpeed);
    }

    void OnEnable()
    {
        rotSpeed = Random.Range(4f, 6f);
    }
}
