/*
 * Detects a quick tap on the button and speeds up the game time through the player, followed by a
 * one-second cooldown. A press with exactly one touch records where and when it started. A release
 * within 0.2 real seconds counts as a tap. Update cancels the tap if the finger moves more than 10
 * pixels or a second touch appears.
 */
using UnityEngine;

public class AccelerationButton : MonoBehaviour
{
    private Vector2 pressPosition;
    private float pressTime;

    private float attackInterval;

    void OnPress(bool isPress)
    {
        // While the cooldown is running, presses and releases are ignored and nothing is recorded.
        if (attackInterval > 0)
        {
            return;
        }

        if (isPress && Input.touchCount == 1)
        {
            pressPosition = Input.touches[0].position;
            pressTime = Time.realtimeSinceStartup;
        }
        else if (pressTime + 0.2f > Time.realtimeSinceStartup)
        {
            Player.self.FastGameTime();

            pressTime = -1;
            attackInterval = 1;
        }
    }

    void Update()
    {
        // The cooldown uses scaled deltaTime, but the tap window uses real time.
        attackInterval -= Time.deltaTime;

        if (pressTime + 0.2f > Time.realtimeSinceStartup)
        {
            if ((Input.touchCount == 1 && Vector2.Distance(pressPosition, Input.touches[0].position) > 10) 
                || Input.touchCount > 1)
            {
                pressTime = -1;
            }
        }
        else if (pressTime > 0)
        {
            pressPosition = Vector2.zero;
            pressTime = -1;
        }
    }
}
