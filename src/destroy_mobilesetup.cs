/*
 * Destroys itself once the level goal is reached or lives fall below zero.
 */
using UnityEngine;
[System.Serializable]
public class destroy_mobilesetup : MonoBehaviour {
	public virtual void  Update (){if (Stuff.level_goal || Stuff.lives < 0) Destroy (gameObject);}
}
