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
        this.startAlt = ((UnityEngine.Component)this).transform.position;
    }

    public void FixedUpdate()
    {
        if (!this.isMaxHeightReached)
        {
            ((UnityEngine.Component)this).transform.Translate(UnityEngine.Vector3.up * this.shootUpForce * UnityEngine.Time.deltaTime);
        }
        else
        {
            ((UnityEngine.Component)this).transform.Translate(UnityEngine.Vector3.down * this.shootUpForce * UnityEngine.Time.deltaTime);
        }

        // Bounds use the world y captured in Start, e.g. a start of 2 plus maxHeight 15 reverses
        // at 17.
        if (!(((UnityEngine.Component)this).transform.position.y < this.startAlt.y + this.maxHeight))
        {
            this.isMaxHeightReached = true;
        }

        if (!(((UnityEngine.Component)this).transform.position.y > this.startAlt.y))
        {
            this.isMaxHeightReached = false;
        }
    }

    public void Main()
    {
    }

    public VerticalMoving_ball()
    {
        this.shootUpForce = ((System.Single)(1));
        this.maxHeight = 15;
        this.reachedStartAlt = true;
    }
}
