/*
 * Moves this object toward Target each frame at one unit per second, independent of frame rate.
 */
using UnityEngine;

public class enem : MonoBehaviour
{
    public Transform Target;

    #region Unity Functions
    void Start()
    {
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, Target.position, 1f * Time.deltaTime);
    }
    #endregion
}
