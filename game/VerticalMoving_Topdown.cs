/*
 * Same ping-pong motion as VerticalMoving with the directions swapped. It starts along local left,
 * reverses once world y rises maxHeight above the start, and goes back to left at the start
 * height. Local left therefore has to point upward in world space, or the object never turns
 * around.
 */
using UnityEngine;

using System;



[System.Serializable]
public class VerticalMoving_Topdown : UnityEngine.MonoBehaviour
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
            // With the defaults of speed 1 and height 15, each leg lasts about 15 seconds of fixed
            // updates.
            this.transform.Translate(UnityEngine.Vector3.left * this.shootUpForce * UnityEngine.Time.deltaTime);
        }
        else
        {
            this.transform.Translate(UnityEngine.Vector3.right * this.shootUpForce * UnityEngine.Time.deltaTime);
        }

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

    public VerticalMoving_Topdown()
    {
        this.shootUpForce = 1;
        this.maxHeight = 15;
        this.reachedStartAlt = true;
    }
}
