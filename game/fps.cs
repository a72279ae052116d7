/*
 * Shows a frame-rate figure on the attached GUIText. Each frame it adds timeScale divided by that
 * frame's duration to a sum. Every updateInterval seconds it shows the average of those per-frame
 * rates to two decimals and resets. For example, 0.02-second frames over 0.5 seconds add up 25
 * rates of 50 each, which shows "50.00".
 */
using UnityEngine;

using System;



[System.Serializable]
public class fps : UnityEngine.MonoBehaviour
{
    public System.Single updateInterval;
    private System.Single accum;
    private System.Int32 frames;
    private System.Single timeleft;

    public void Start()
    {
        // Without a GUIText there is nowhere to write, so the component disables itself and Update
        // never runs.
        if (!this.guiText)
        {
            this.enabled = false;
        }
        else
        {
            this.timeleft = this.updateInterval;
        }
    }

    public void Update()
    {
        // At time scale 0 the frame delta is 0 and the rate below would be 0/0, so paused frames
        // are not counted.
        if (UnityEngine.Time.deltaTime == 0)
        {
            return;
        }

        this.timeleft -= UnityEngine.Time.deltaTime;
        this.accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
        this.frames++;
        if (!(this.timeleft > 0))
        {
            this.guiText.text = (this.accum / this.frames).ToString("f2");
            // Resets to the full interval and drops any overshoot, so each window can run a little
            // longer than updateInterval.
            this.timeleft = this.updateInterval;
            this.accum = 0;
            this.frames = 0;
        }
    }

    public void Main()
    {
    }

    public fps()
    {
        this.updateInterval = 0.5f;
    }
}
