/*
 * Moves the object up and down in a loop, one step per physics tick. It heads up until world y
 * reaches the start height plus maxHeight, then heads down until it is back at the start height;
 * Start must run first to record that height.
 */
using UnityEngine;

using System;



[System.Serializable]
public class VerticalMoving_ball : UnityEngine.MonoBehaviour
{
    public System.Single shootUpForce;
    public System.Single maxHeight;
    private UnityEngine.Vector3 startAlt;
    private System.Boolean reachedStartAlt;
    private System.Boolean isMaxHeightReached;

    public void Start()
    {
        this.startAlt = this.transform.position;
    }

    public void FixedUpdate()
    {
        if (!this.isMaxHeightReached)
        {
            // Translate defaults to local space, so a rotated object moves along its own up axis
            // while the bounds test world y.
            this.transform.Translate(UnityEngine.Vector3.up * this.shootUpForce * UnityEngine.Time.deltaTime);
        }
        else
        {
            this.transform.Translate(UnityEngine.Vector3.down * this.shootUpForce * UnityEngine.Time.deltaTime);
        }

        // Bounds use the world y captured in Start, e.g. a start of 2 plus maxHeight 15 reverses
        // at 17.
        if (!(this.transform.position.y < this.startAlt.y + this.maxHeight))
        {
            this.isMaxHeightReached = true;
        }

        // This check runs last, so when maxHeight is 0 or less it overrides the flag set above.
        if (!(this.transform.position.y > this.startAlt.y))
        {
            this.isMaxHeightReached = false;
        }
    }

    public void Main()
    {
    }

    public VerticalMoving_ball()
    {
        // The speed is in units per second, since the step is scaled by deltaTime.
        this.shootUpForce = 1;
        this.maxHeight = 15;
        this.reachedStartAlt = true;
    }
}
