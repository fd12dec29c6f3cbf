/*
 * Slides the menu container between two anchor transforms to switch between the main panels and
 * the secondary panels. MoveLeft activates the right-hand panels and the back panel, moves the
 * container from right to left, then hides the left panels. MoveRight does the reverse and also
 * hides the back panel. Both coroutines use the shared startTime field to track progress.
 */
using UnityEngine;
using System.Collections;

public class PanelInOut : MonoBehaviour
{
    public Transform left;
    public Transform right;
    public bool moveLeft;
    public bool moveRight;
    public float startTime;
    public GameObject leftPanels;
    public GameObject rightPanels;
    public GameObject backBookPanel;

    void Awake()
    {
        rightPanels.SetActiveRecursively(false);
        backBookPanel.SetActiveRecursively(false);
    }

    void DisablePanels()
    {
        int count = transform.GetChildCount();
        for (int i = 0; i < count; ++i)
        {
            transform.GetChild(i).gameObject.SetActiveRecursively(false);
        }
    }

    void MoveLeft()
    {
        // Only the root is activated here, so the children keep their own active flags.
        rightPanels.SetActive(true);
        StartCoroutine(ExecuteMoveLeft());
    }

    IEnumerator ExecuteMoveLeft()
    {
        startTime = 0;
        backBookPanel.SetActiveRecursively(true);
        while (startTime <= 1)
        {
            // Progress grows by 5 per second, so a slide takes about 0.2 seconds; Lerp clamps the
            // overshoot on the last step to the end position.
            startTime += Time.deltaTime * 5f;
            transform.position = Vector3.Lerp(right.position, left.position, startTime);
            yield return 1;
        }
        leftPanels.SetActiveRecursively(false);
    }

    void MoveRight()
    {
        leftPanels.SetActive(true);
        StartCoroutine(ExecuteMoveRight());
    }

    IEnumerator ExecuteMoveRight()
    {
        startTime = 0;
        while (startTime <= 1)
        {
            startTime += Time.deltaTime * 5f;
            transform.position = Vector3.Lerp(left.position, right.position, startTime);
            yield return 1;
        }
        rightPanels.SetActiveRecursively(false);
        backBookPanel.SetActiveRecursively(false);
    }
}
