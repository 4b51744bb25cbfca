/*
 * Casts a short ray forward from this object each frame. If the ray hits something tagged crash,
 * the code flags the crash, turns off the Fighter radar, spawns an explosion, destroys the fighter
 * and queues the failure dialog.
 */
using UnityEngine;
using System.Collections;

public class frontRaycast : MonoBehaviour {

    #region Unity CallBacks
    RaycastHit hit, lefthit, ritehit, backhit;
    Ray ray;
    public GameObject Effect;
    public GameObject fighter;
    public Vector3 frontoffSets;
    public Vector3 leftoffSets;
    public Vector3 riteoffSets;
    public Vector3 backoffSets;


    void Start () 
    {    
    }
	
	// Update is called once per frame
	void Update () 
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward * 0.8f);
        Debug.DrawRay(transform.position + frontoffSets, fwd, Color.red);

        // The direction vector and the maximum distance are both 0.8, so only colliders within 0.8
        // units of the offset origin count.
        if (Physics.Raycast(transform.position + frontoffSets, fwd, out hit, 0.8f))
        {
            if (hit.collider.tag == "crash")
            {
                TimeController.manageCrashdialog = true;
                GameObject.Find("Fighter").GetComponent<RadarSystem>().enabled = false;
                StartCoroutine("Dai_Fail");
                Dead();
            }
        }

        
    }
    #endregion


    #region miscelleneous functions
    IEnumerator Dai_Fail()
    {
        yield return new WaitForSeconds(1f);
        // After a one-second delay, this pauses the game and then opens the failure dialog.
        Time.timeScale = 0f;
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
    }
    void Dead()
    {
        // Instantiate the explosion where the fighter is.
        if (Effect && fighter)
        {
            GameObject exp = (GameObject)Instantiate(Effect, fighter.transform.position, fighter.transform.rotation);

            // Give the explosion the same velocity as the fighter.

            if (fighter.rigidbody && exp.rigidbody)
            {
                // The explosion takes on the fighter's velocity; integer Random.Range then scales
                // a random spin by 100 to 1999, since it excludes the maximum.
                exp.rigidbody.velocity = fighter.rigidbody.velocity;

                // Make the explosion spin a little randomly.
                exp.rigidbody.AddTorque(Random.rotation.eulerAngles * Random.Range(100, 2000));
            }
        }
        Destroy(fighter.gameObject);
    }
    #endregion
}
