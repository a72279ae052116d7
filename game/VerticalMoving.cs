/*
 * Slides the object along its local x axis at shootUpForce units per second, first right, then
 * left. It reverses once world y reaches the start height plus maxHeight and reverses again at the
 * start height. Since the movement is local and the checks use world y, the object only turns
 * around if it is rotated so that local x changes its height.
 */
using UnityEngine;

using System;



[System.Serializable]
public class VerticalMoving : UnityEngine.MonoBehaviour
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
            // Translate defaults to local space, and deltaTime inside FixedUpdate equals the fixed
            // step.
            this.transform.Translate(UnityEngine.Vector3.right * this.shootUpForce * UnityEngine.Time.deltaTime);
        }
        else
        {
            this.transform.Translate(UnityEngine.Vector3.left * this.shootUpForce * UnityEngine.Time.deltaTime);
        }

        // With the defaults of speed 1 and height 15, each leg lasts about 15 seconds.
        if (!(this.transform.position.y < this.startAlt.y + this.maxHeight))
        {
            this.isMaxHeightReached = true;
        }

        if (!(this.transform.position.y > this.startAlt.y))
        {
            this.isMaxHeightReached = false;
        }
    }

    public void Main()
    {
    }

    public VerticalMoving()
    {
        this.shootUpForce = 1;
        this.maxHeight = 15;
        this.reachedStartAlt = true;
    }
}
