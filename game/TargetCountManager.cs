/*
 * Counts the objects tagged "target" when the scene loads and keeps the count in a static field
 * shared by every script. Once the count reads zero, Update marks the level cleared and starts a
 * coroutine that, 1.5 seconds later, asks the GameController-tagged object to show the result
 * screen.
 */
using UnityEngine;

using System;

using System.Collections;

using System.Collections.Generic;

[System.Serializable]
public class TargetCountManager : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static int targetCount;
    private bool sendOnce;

    public void Awake()
    {
        // WaitForSeconds uses scaled time, so a time scale left at 0 would keep ShowResultScreen
        // from ever finishing.
        UnityEngine.Time.timeScale = 1;
        TargetCountManager.targetCount = 0;
        this.sendOnce = true;
        System.Int32 count = 0;
        UnityEngine.GameObject[] targets = UnityEngine.GameObject.FindGameObjectsWithTag("target");
        // The loop leaves targetCount equal to targets.Length; with no targets it stays 0, and the
        // level clears on the first Update.
        for (System.Int32 index = 0; index < targets.Length; index++)
        {
            count++;
            TargetCountManager.targetCount = count;
        }
    }

    public void Update()
    {
        if (TargetCountManager.targetCount == 0 && this.sendOnce)
        {
            this.StartCoroutine(this.ShowResultScreen());
            GameLogicController.isLevelCleared = true;
            // Clearing the flag keeps later frames with a zero count from starting the coroutine
            // again.
            this.sendOnce = false;
        }
    }

    public System.Collections.IEnumerator ShowResultScreen()
    {
        yield return new UnityEngine.WaitForSeconds(1.5f);
        UnityEngine.GameObject.FindGameObjectWithTag("GameController").SendMessage("ShowResultScreen", null, UnityEngine.SendMessageOptions.DontRequireReceiver);
    }

    public void Main()
    {
    }

    public TargetCountManager()
    {
    }
}
