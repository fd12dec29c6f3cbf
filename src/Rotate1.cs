/*
 * Spins the object about its local up axis at a rate set in the Inspector.
 */
using UnityEngine;

public class Rotate1 : MonoBehaviour
{
    public float rotSpeed = 1.0f;

    void Update()
    {
        transform.RotateAroundLocal(Vector3.up, Time.deltaTime * rotSpeed);
    }
}
