using UnityEngine;
using System.Collections;

public class cameraControll : MonoBehaviour {

    public GameObject targetObject;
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
}
