/*
 * Turns on the AILook component in this object's children when the player is within 60 units and
 * turns it off beyond that, rechecking every frame.
 */
using UnityEngine;

public class enemyShootController: MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share one value and the last writer wins; it keeps its old value
    /// while player is unset.
    /// </summary>
    public static float distance;

    public GameObject player;

    #region Unity Functions
    void Start()
    {
    }

    void Update()
    {
        if (player)
        {
            distance = Vector3.Distance(player.transform.position, transform.position);
            if (distance <= 60)
            {
                GetComponentInChildren<AILook>().enabled = true;
            }
            else
                if (distance > 60)
            {
                    GetComponentInChildren<AILook>().enabled = false;
            }
        }
        print("distance = " + distance);
    }
    #endregion
}
