using UnityEngine;
// The character-animation component of a 3D (model) player; PlayerJumping only checks that it is there.
[System.Serializable]
public class Animation3D : MonoBehaviour
{
}
