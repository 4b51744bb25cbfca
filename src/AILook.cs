using UnityEngine;

// The enemy's aim: while enabled it turns to look at its target every frame.
public class AILook : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        transform.LookAt(target);
    }
}
