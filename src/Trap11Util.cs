/*
 * Places a pooled trap at each position, offset sideways by shiftLength on alternating sides, and
 * returns them to the pool on Recycle.
 */
using UnityEngine;

public class Trap11Util : MonoBehaviour
{

    public Transform[] positions;

    public float shiftLength;

    GameObject[] traps;
    int len;

    void Awake()
    {
        len = positions.Length;

        traps = new GameObject[positions.Length];
    }

    public void Init(string _tag)
    {
        // Random.Range(1, 3) on ints gives 1 or 2, so the factor is -1 or 1 and the first trap
        // starts on a random side.
        float shift = (Random.Range(1, 3) * 2 - 3) * shiftLength;

        for (int i = 0; i < len; ++i)
        {
            traps[i] = ObjectPool.self.getObject(_tag);
            traps[i].transform.position = positions[i].position + positions[i].right * shift;
            traps[i].transform.rotation = positions[i].rotation;
            traps[i].SetActiveRecursively(true);

            shift = -shift;
        }
    }

    public void Recycle()
    {
        for (int i = 0; i < len; ++i)
        {
            if (traps[i] != null)
            {
                ObjectPool.self.addObject(traps[i]);
                traps[i] = null;
            }
        }
    }
}
