/*
 * Shows, once at start, the best time stored at this object's level index, followed by an s
 * suffix.
 */
using System;
using UnityEngine;
[System.Serializable]
public class besttime_text : MonoBehaviour
{
    public int level;

    public virtual void Start()
    {
        this.guiText.text = "Best Time:  " + Stuff.best_times[this.level] + "s";
    }
}
