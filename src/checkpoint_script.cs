/*
 * A checkpoint trigger plays a sound and spawns a popup one unit below itself the first time a
 * Player-tagged collider enters it. A child component plays its animation once the parent reports
 * activated.
 */
using System;
using UnityEngine;
[System.Serializable]
public class checkpoint_arrow_activate : MonoBehaviour
{
    public bool activated;

    public Transform popup;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Player" && activated == false)
        {
            this.activated = true;
            this.audio.Play();
            Instantiate(this.popup, this.transform.position - new Vector3(0, 1, 0), Quaternion.identity);
        }
    }
}

[System.Serializable]
public class checkpoint_playanim : MonoBehaviour
{
    public checkpoint_arrow_activate checkpoint;

    public virtual void Start()
    {
        // Expects the checkpoint_arrow_activate to be on the direct parent object.
        this.checkpoint = ((checkpoint_arrow_activate)this.transform.parent.gameObject.GetComponent(typeof(checkpoint_arrow_activate)));
    }

    public virtual void Update()
    {
        if (checkpoint.activated)
        {
            // Play is called again on every frame after activation.
            GetComponent<Animation>().Play();
        }
    }
}
