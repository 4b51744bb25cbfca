using UnityEngine;

public class checkmovefunction : MonoBehaviour {

    public GameObject cube1;
    public GameObject cube2;
    public float speed2 = 6.0f;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

       
		
       // This value is computed on every frame but never applied to cube1 or cube2.
       float Move2 =  speed2 * Time.deltaTime;

	}
}
