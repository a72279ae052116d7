/*
 * Deactivates its own GameObject as soon as a collision with an object tagged "ball" begins.
 */
using UnityEngine;

using System;



[System.Serializable]
public class TubeColliderVanish : UnityEngine.MonoBehaviour
{

    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnCollisionEnter(UnityEngine.Collision collision)
    {
        if (collision.gameObject.tag == "ball")
        {
            this.transform.gameObject.active = false;
        }
    }

    public void Main()
    {
    }

    public TubeColliderVanish()
    {
    }
}
