/*
 * Drives level progress from trigger contacts. Touching a door collider switches the robot from
 * flying to ground mode. Reaching the man swaps the characters, plays a dance and reveals the
 * final goal. Touching finalCube shows the success dialog after one second. Which ground robot
 * appears depends on the static bus value set in the vehicle picker.
 */
using UnityEngine;
using System.Collections;

public class fireRescue : MonoBehaviour {

    #region Unity CallBacks
    public GameObject robo1, robo2, door1, door2, joystick2, jetAffect, jetAffect2, btn_rebootfly;
    public GameObject btn_rebootground, robo1fly, fighter, robo2fly, character1, character2, character3, finalCube, arrow, destination;

	void Start () 
	{
	}
	
	void Update () 
    {
    }
    #endregion


    #region miscelleneous functions
    void OnTriggerEnter(Collider collision)
    {
        if (collision.collider.tag == "doorCollider")
        {
            StartCoroutine("roboGround");
        }

        if (collision.collider.tag == "manCollider")
        {
            character1.SetActive(false);
            character2.SetActive(true);
            TimeController.level1ArrowCounter = 2;
            finalCube.SetActive(true);
            destination.SetActive(true);

            character3.animation.CrossFade("dance");
        }

        if (collision.collider.name == "finalCube")
        {
            StartCoroutine("Dai_Success");
        }
    }

    IEnumerator roboGround()
    {
        yield return new WaitForSeconds(0);
        joystick2.SetActive(false);
        btn_rebootfly.SetActive(true);
        btn_rebootground.SetActive(false);
        // SendMessageUpwards calls SetTar2 on the main camera object and on its parents.
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
        // When bus is 1, robo1 is shown, and when it is 2, robo2 is shown, each hiding its flying
        // model; any other value changes neither robot.
        if (excavatorselectionscript.bus == 1)
        {
            robo1.SetActive(true);
            robo1fly.SetActive(false);
            fighter.transform.position = new Vector3(fighter.transform.position.x, fighter.transform.position.y, fighter.transform.position.z);
        }
        if (excavatorselectionscript.bus == 2)
        {
            robo2.SetActive(true);
            robo2fly.SetActive(false);
            fighter.transform.position = new Vector3(fighter.transform.position.x, fighter.transform.position.y, fighter.transform.position.z);

        }

    }

    IEnumerator Dai_Success()
    {
        yield return new WaitForSeconds(1f);
        // Setting timeScale to zero freezes scaled-time updates until something restores it.
        Time.timeScale = 0f;
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }
    #endregion
}
