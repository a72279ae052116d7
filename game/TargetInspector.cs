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
        ((UnityEngine.Component)this).renderer.enabled = false;
        TargetInspector.followPosition = false;
    }

    public void Update()
    {
        bool shouldBeEnabled;
        shouldBeEnabled = true;
        // Following also needs the renderer visible, so EnableIndicator(false) freezes the marker.
        // It sits 0.5 above the last sorted target at a fixed z of -3.5.
        if (TargetInspector.followPosition && TargetCountManager.targetCount != 0 && ((UnityEngine.Component)this).renderer.enabled == shouldBeEnabled)
        {
            ((UnityEngine.Component)this).transform.position = new UnityEngine.Vector3(((UnityEngine.GameObject)this.gos[((System.Array)this.gos).Length - 1]).transform.position.x, ((UnityEngine.GameObject)this.gos[((System.Array)this.gos).Length - 1]).transform.position.y + 0.5f, -3.5f);
        }

        if (TargetCountManager.targetCount == 0)
        {
            ((UnityEngine.Component)this).renderer.enabled = false;
        }
    }

    /// <summary>
    /// Orders targets by x, descending, so the last element has the smallest x.
    /// </summary>
    public System.Collections.IEnumerator SortTargetsByDistance()
    {
        ((UnityEngine.Component)this).renderer.enabled = false;
        yield return new UnityEngine.WaitForSeconds(((System.Single)1));
        this.gos = UnityEngine.GameObject.FindGameObjectsWithTag("target");
        System.Int32 index = 0;
        while (index < ((System.Array)this.gos).Length - 1)
        {
            if (!(((UnityEngine.GameObject)this.gos[index + 1]).transform.position.x <= ((UnityEngine.GameObject)this.gos[index + 0]).transform.position.x))
            {
                UnityEngine.GameObject tempStore = default(UnityEngine.GameObject);
                tempStore = ((UnityEngine.GameObject)this.gos[index]);
                this.gos[index] = ((UnityEngine.GameObject)this.gos[index + 1]);
                this.gos[index + 1] = tempStore;
                // After any swap the ++ below restarts the scan at 0. Equal x values are never
                // swapped, so the loop ends.
                index = -1;
            }

            index++;
        }

        // followPosition turns on only after both waits, 1 s and then 2 s of scaled time.
        yield return new UnityEngine.WaitForSeconds(((System.Single)2));
        TargetInspector.followPosition = true;
        ((UnityEngine.Component)this).renderer.enabled = true;
    }

    public void EnableIndicator(System.Boolean temp)
    {
        ((UnityEngine.Component)this).renderer.enabled = temp;
    }

    public void Main()
    {
    }

    public TargetInspector()
    {
        this.targets = new UnityScript.Lang.Array(new System.Object[]{0, 0, 0});
    }
}
