/*
 * Spins the object about its forward axis at a random rate between 0.3 and 0.7, chosen again on
 * each enable.
 */
using UnityEngine;

public class SkillRotate : MonoBehaviour
{
    private float rotSpeed;
    void Update()
    {
        transform.RotateAround(transform.forward, Time.deltaTime * rotSpeed);
    }

    void OnEnable()
    {
        rotSpeed = Random.Range(0.3f, 0.7f);
    }
}
