using System;
using UnityEngine;
/// <summary>
/// The seconds the player has lasted on a survival level; it stops while the game is paused.
/// </summary>
[System.Serializable]
public class Timer : MonoBehaviour
{
    public float time_lasted;

    public virtual void Update()
    {
        this.time_lasted += Time.deltaTime;
    }
}
