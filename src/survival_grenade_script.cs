using System;
using UnityEngine;
/// <summary>
/// A grenade from survival_grenade: it is thrown up at hop on top of the launcher's forward force.
/// </summary>
[System.Serializable]
public class survival_grenade_script : MonoBehaviour
{
    public float hop;

    public virtual void Start()
    {
        Vector3 velocity = this.rigidbody.velocity;
        velocity.y = this.hop;
        this.rigidbody.velocity = velocity;
    }
}
