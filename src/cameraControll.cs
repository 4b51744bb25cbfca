using UnityEngine;
using System.Collections;

public class cameraControll : MonoBehaviour {

    public GameObject targetObject;
    public Transform flyTarget, groundTarget; // The flying and the ground hero the camera follows
    public Vector3 offSets;
    Transform target;
	// Use this for initialization
	void Start () {

        StartCoroutine("delayTime");
	}

    /// <summary>
    /// After 3 seconds, CharterScript on the target is turned off, handing control over. The
    /// 2-second wait after that has no effect.
    /// </summary>
    IEnumerator delayTime()
    {
        yield return new WaitForSeconds(3f);

        targetObject.GetComponent<CharterScript>().enabled = false;
        yield return new WaitForSeconds(2f);

    }
	// Update is called once per frame
	void Update () {
	
	}

    // Sent by TimeController and fireRescue: follow the flying hero, or the ground hero.
    void SetTar()
    {
        target = flyTarget;
    }

    void SetTar2()
    {
        target = groundTarget;
    }

    void LateUpdate()
    {
        if (target)
            transform.position = target.position + offSets;
    }
}
