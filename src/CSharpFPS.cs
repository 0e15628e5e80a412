using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Frame-rate counter; it shows the mean of the per-frame rates over each interval.
/// </summary>
public class CSharpFPS : MonoBehaviour
{
    public float updateInterval = 0.5f;

    float accum; // FPS accumulated over the interval
    float frames; // Frames drawn over the interval
    float timeleft; // Left time for current interval

    Text fps;

    void Start()
    {
        fps = GetComponent<Text>();
        // Without a Text it stops setting up, but Update still runs and would hit the null field.
        if (!fps)
        {
            print("FramesPerSecond needs a GUIText component!");
            return;
        }
        // Limits rendering to 60 frames per second, so the counter should not read much higher.
        Application.targetFrameRate = 60;
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Scaled by timeScale, so a paused game with timeScale 0 adds nothing.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float fpsValue = (accum / frames);
            fps.text = "FPS = " + fpsValue.ToString("f2");
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
