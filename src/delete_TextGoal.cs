/*
 * Destroys its own GameObject five seconds after it starts.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class delete_TextGoal : MonoBehaviour {
	public virtual IEnumerator  Start (){
		yield return new WaitForSeconds (5);
		Destroy (gameObject);
	}
}
