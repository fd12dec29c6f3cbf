/*
 * Measures frames per second over each window of frequency seconds with a coroutine. It publishes
 * the rounded rate in FramesPerSec and as text in the static fps string.
 */
using UnityEngine;
using System.Collections;

public class FPSCounter : MonoBehaviour
{
    public static string fps;
    public int FramesPerSec { get; protected set; }
    public float frequency = 0.5f;

    void Start ()
    {
        fps = string.Empty;
        StartCoroutine(FPS());
    }

    private IEnumerator FPS ()
    {
        while (true) {
            // Capture frame-per-second
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            yield return new WaitForSeconds(frequency);
            // Elapsed time is read from the real-time clock, so 30 frames over 0.5 seconds gives
            // 60.
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;

            // Display it
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
            fps = FramesPerSec.ToString() + " fps";
        }
    }
}
