/*
 * Moves an indicator over the target objects. The indicator starts hidden, and
 * SortTargetsByDistance waits one second, gathers the "target"-tagged objects, and orders them by
 * descending x. Two seconds later it shows the renderer and turns on following. From then on
 * Update places the indicator just above the last entry, the one with the smallest x, and hides it
 * once the shared target count reaches zero.
 */
using UnityEngine;

using System;

using System.Collections;

using System.Collections.Generic;

[System.Serializable]
public class TargetInspector : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] gos;
    public UnityScript.Lang.Array targets;
    public System.Int32 Index;
    [System.NonSerialized]
    public static System.Boolean followPosition;

    public void Start()
    {
        this.renderer.enabled = false;
        TargetInspector.followPosition = false;
    }

    public void Update()
    {
        if (TargetInspector.followPosition && TargetCountManager.targetCount != 0 && this.renderer.enabled)
        {
            // Follows the last array entry at 0.5 units above it and at a fixed depth of -3.5; the
            // array only changes when SortTargetsByDistance runs again.
            this.transform.position = new UnityEngine.Vector3(this.gos[this.gos.Length - 1].transform.position.x, this.gos[this.gos.Length - 1].transform.position.y + 0.5f, -3.5f);
        }

        if (TargetCountManager.targetCount == 0)
        {
            this.renderer.enabled = false;
        }
    }

    public System.Collections.IEnumerator SortTargetsByDistance()
    {
        this.renderer.enabled = false;
        yield return new UnityEngine.WaitForSeconds(1);
        this.gos = UnityEngine.GameObject.FindGameObjectsWithTag("target");
        System.Int32 index = 0;
        // Exchange sort that restarts from the front after every swap (index -1 becomes 0 after
        // the increment). For x values 1, 3, 2 it ends as 3, 2, 1, and an array with one or zero
        // entries skips the loop.
        while (index < this.gos.Length - 1)
        {
            if (!(this.gos[index + 1].transform.position.x <= this.gos[index].transform.position.x))
            {
                UnityEngine.GameObject tempStore = this.gos[index];
                this.gos[index] = this.gos[index + 1];
                this.gos[index + 1] = tempStore;
                index = -1;
            }

            index++;
        }

        yield return new UnityEngine.WaitForSeconds(2);
        // Following begins only after sorting and the delay, so Update never reads the array
        // before it is filled.
        TargetInspector.followPosition = true;
        this.renderer.enabled = true;
    }

    public void EnableIndicator(System.Boolean temp)
    {
        this.renderer.enabled = temp;
    }

    public void Main()
    {
    }

    public TargetInspector()
    {
        this.targets = new UnityScript.Lang.Array(new System.Object[]{0, 0, 0});
    }
}
