/*
 * Each frame casts a one-unit ray straight down from the object, shifted by frontoffSets. When it
 * touches a collider tagged crash, it sets the crash-dialog flag, disables RadarSystem on the
 * object named Fighter, spawns Effect at the fighter and destroys the fighter. A second later it
 * freezes time and shows the failure dialog.
 */
using UnityEngine;
using System.Collections;

public class bottomRaycast : MonoBehaviour
{

    RaycastHit hit, lefthit, ritehit, backhit;
    Ray ray;
    public Vector3 frontoffSets, leftoffSets, riteoffSets, backoffSets;
    public GameObject Effect;
    public GameObject fighter;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        Vector3 down = transform.TransformDirection(Vector3.down);
        Debug.DrawRay(transform.position + frontoffSets, down, Color.red);
        if (Physics.Raycast(transform.position + frontoffSets, down, out hit, 1f) && hit.collider.tag == "crash")
        {
            TimeController.manageCrashdialog = true;
            GameObject.Find("Fighter").GetComponent<RadarSystem>().enabled = false;
            Dead();
            StartCoroutine("Dai_Fail");
        } 
       
    }

  
    IEnumerator Dai_Fail()
    { yield return new WaitForSeconds(1f);
    // Time is frozen only after the wait, because WaitForSeconds counts scaled time and would
    // never finish at timeScale 0.
    Time.timeScale = 0;
     GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();

    }



    void Dead()
    {
        if (Effect && fighter)
        {
            GameObject fx = (GameObject)Instantiate(Effect, fighter.transform.position, fighter.transform.rotation);
            if (fighter.rigidbody && fx.rigidbody)
            {
                fx.rigidbody.velocity = fighter.rigidbody.velocity;
                fx.rigidbody.AddTorque(Random.rotation.eulerAngles * Random.Range(100, 2000));
            }

        }
        Destroy(fighter.gameObject);
    }
}
