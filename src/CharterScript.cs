using UnityEngine;

// The fighter's intro control; cameraControll switches it off to hand control over.
public class CharterScript : MonoBehaviour
{
}
