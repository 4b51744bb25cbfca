using UnityEngine;

// The fighter's radar; the crash checks switch it off.
public class RadarSystem : MonoBehaviour
{
}
