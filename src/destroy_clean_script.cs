/*
 * On start, destroys the objects named KillerBean and mobile_setup.
 */
using UnityEngine;
[System.Serializable]
public class destroy_clean_script : MonoBehaviour {
	public virtual void  Start (){Destroy (GameObject.Find ("KillerBean"));Destroy (GameObject.Find ("mobile_setup"));}
}
