/*
 * Holds settings for a fire effect; only Start does any work, resetting the static counter and
 * check.
 */
using UnityEngine;

public class firearea : MonoBehaviour
{
    public Camera cam;
    RaycastHit hit;
    Ray ray;
    public GameObject fire, clone, dragonMouthPosition;
    public float firerate = 1f;
    public static int counter = 0;
    float nextfire;
    public float speed = 5.0f;
    public float speed2 = 50.0f;
    bool check;
    public GameObject cube3, cube2, cube1, groundBase;
    public GameObject touch;
    public TextMesh count;
    float step;

    #region Unity Functions
    void Start()
    {
        check = false;
        // Because counter is static, it would otherwise carry its value over from an earlier
        // scene.
        counter = 0;
    }

    void Update()
    {
    }
    #endregion
}
