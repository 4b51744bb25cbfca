using UnityEngine;
using System.Collections;

// This script manage game tasks
public class TimeController : MonoBehaviour
{
    public GameObject excavator1; // Main excavator object
    public GameObject dumper; // Main bulldozer object
    public GameObject fixCrane; // Main crane 1 object which pick part 1 from battle field
    public GameObject fixAnim; // Main crane 2 object which pick part 2 from battle field

    public GameObject roof;
    public GameObject mycrane;
    public GameObject axe;
    public GameObject rod;

    // time uiObjects
    public TextMesh timeTM;

    public static bool manageCrashdialog;
    public AudioClip punch;
    public AudioClip heliSound;

    public GameObject checkbtn;
    public float timeToCompleteLevel;
    public static bool isTimeOver;
    public static bool isGamePaused;


    // Raycasted to tank position to fire and change fire reaction on laser soldier
    public static bool tankfire;
    public static bool punchreboot; // Control if robot have to punch of not in lvl 2
    public static bool firecar; // In level 2 player must set off this variable when he comes to burning car.
    public static bool carrebootfire; // Control fire of boss car in level 2 and 3.
    public static bool punchreboot2; // Control if robot have to punch of not in level 2
    public static bool kickboot; // Control if robot have to punch of not in level 2
    public static bool kickboot2; // Control if robot have to punch of not in level 2
    public static bool cameraplane; //In level 3 control if fire button is triggered 
    public static bool PlaneFireChange; // In level 3 if this variable is true, change fire mode from laser to cube object
    public static bool PlaneControlChange; // In level 3 if this variable is true, Now flying camera is allow to see
    public static bool b_fire; // In level three control if flying camera is still now fire or not.
    public AudioClip punch1, punch2, carfiresound;
    public GameObject greencarlaser1, greencarlaser2;
    public GameObject greencarcube1, greencarcube2;
    public GameObject greencarcube1chunks; // It is used in car3Controll script as refrance to aplly bomb when pressed it.
    public GameObject greencarcube2chunks; // It is used in car3Controll script as refrance to aplly bomb when pressed it.
    public GameObject greencarcube1clone; // This object is clone of chunks and when instaniate greencarcube1chunks while pressing fire button of car3Controll
    // this index object is used to equalize the position and rotation of chunk.
    public GameObject greencarcube2clone; // This object is clone of chunks and when instaniate greencarcube2chunks while pressing fire button of car3Controll
    // this index object is used to equalize the position and rotation of chunk.
    public GameObject buttonPaused;
    public GameObject btnfireChange;
    public GameObject btnControlChange;
    // Raycasting objetcs
    public GameObject btnfire;
    public GameObject btncamera;
    public GameObject carcontrol;
    public GameObject cameracar;
    public GameObject reboot;
    public GameObject carbtn;
    public GameObject carfirebtn;
    public GameObject kickbutn;
    public GameObject robo, car, diggerIcon, pizzaboy, controls,camerabtn;
    public GameObject fire, firepause, fire1, fire2, fire3;
    public GameObject dragon; // Object to start attack level 2 and particular effects
    public GameObject elephant1;
    public GameObject elephanthealth1, elephanthealth2, elephanthealth3, elephanthealthredline;
    public GameObject fireparticles; // Object to give particular effects
    public GameObject moverturngreen, moveturnbumble, moveturnwhite;
    public GameObject greenmodel, bumblemodel, whitemodel;
    public GameObject cargreen, carbumble, carwhite;
    public GameObject whitecarlaser1, whitecarlaser2;
    public GameObject whitecarcube1, whitecarcube2;
    public GameObject whitecarcube1chunks;// It is used in car3Controll script as refrance to aplly bomb when pressed it.
    public GameObject whitecarcube2chunks;// It is used in car3Controll script as refrance to aplly bomb when pressed it.
    public GameObject whitecarcube1clone; // This object is clone of chunks and when instaniate whitecarcube1chunks while pressing fire button of car3Controll
    // this index object is used to equalize the position and rotation of chunk.
    public GameObject whitecarcube2clone; // This object is clone of chunks and when instaniate whitecarcube2chunks while pressing fire button of car3Controll
    // this index object is used to equalize the position and rotation of chunk.
    public GameObject bumblecarlaser1, bumblecarlaser2;
    public GameObject bumblecarcube1, bumblecarcube2;
    public GameObject bumblecarcube1chunks;// It is used in car3Controll script as refrance to aplly bomb when pressed it.
    public GameObject bumblecarcube2chunks;// It is used in car3Controll script as refrance to aplly bomb when pressed it.
    public GameObject bumblecarcube1clone; // This object is clone of chunks and when instaniate bumblecarcube1chunks while pressing fire button of car3Controll
    // this index object is used to equalize the position and rotation of chunk.
    public GameObject bumblecarcube2clone; // This object is clone of chunks and when instaniate bumblecarcube2chunks while pressing fire button of car3Controll
    // this index object is used to equalize the position and rotation of chunk.
    public GameObject policeCar;
    public GameObject policeCarCam;
    public GameObject carControlls;
    public GameObject joyStick1;
    public GameObject btnPoliceCar;
    public GameObject robocar1;
    public GameObject robocar2;
    public GameObject timer;
    public Camera cam;
    RaycastHit hit;
    Ray ray;
    public static bool heroposition;
    static bool digCount;
    public static bool digCount2;
    public static bool levelCompl;
    public GameObject gamecontrol;

    private bool checkIt, elephantdeath;
    public static bool attack2delay;
    public static bool attacksdelay;
    public static bool attack2delay2;
    public static bool dragnposition;
    public static float ds2;
    public static int elephanthealthcounter, elephanthealthcounter2, elephanthealthcounter3;
    public static int elephanthealthcounter4, elephanthealthcounter5, elephanthealthcounter6;
    public static int elephanthealthcounter7, elephanthealthcounter8, elephanthealthcounter9;
    public static int elephanthealthcounter10, elephanthealthcounter11, elephanthealthcounter12;
    public static int enehealthcounter1;
    public static bool hitsound;

    public GameObject robo1, robo2, robo3, robo1fly, robo2fly, robo3fly, fighter;
    public GameObject btn_rebootfly, btn_rebootground, joystick2,jetAffect,jetAffect2;

    public static int cameracounter = 1;
    public static int level3PauseManager = 1;
    // timetocompletelevels
    private int[] timeToCompleteLevels = {180,0,0,150,10000,10000,10000,10000,10000,10000,10000,10000,10000,10000,10000,10000,10000,10000,10000,10000,10000,10000};

    public static int level1ArrowCounter = 1;
    public static int checkedrebot = 1;
    public static int counter = 1;
    // Use this for initialization
    void Start()
    {
        // Scenes 4, 5, 8, 9, 12, 13 and 16 start the hero on the ground with the car button shown,
        // and the camera is pointed at the ground target.
        if (Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 8 || Application.loadedLevel == 9 || Application.loadedLevel == 12 || Application.loadedLevel == 13 || Application.loadedLevel == 16)
        {

            if (excavatorselectionscript.bus == 1)
            {
                robo1.SetActive(true);
                btnPoliceCar.SetActive(true);
                btn_rebootground.SetActive(false);
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
            }
            else if (excavatorselectionscript.bus == 2)
            {
                robo2.SetActive(true);
                btnPoliceCar.SetActive(true);
                btn_rebootground.SetActive(false);
                GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
            }
        }

        // Every static below outlives a scene load, so each one is reset here; otherwise a flag
        // raised in one level would carry into the next.
        level3PauseManager = 1;
        level1ArrowCounter = 1;
        manageCrashdialog = false;
        b_fire = false;
        PlaneControlChange = false;
        PlaneFireChange = false;
        cameraplane = false;
        carrebootfire = false;
        firecar = false;
        punchreboot = false;
        punchreboot2 = false;
        kickboot = false;
        kickboot2 = false;
        checkedrebot = 1;
        hitsound = false;
        tankfire = false;
        heroposition = false;
        attack2delay2 = false;
        elephantdeath = false;
        attack2delay = false;
        attacksdelay = false;
        enehealthcounter1 = 0;

        digCount = false;
        digCount2 = false;
        levelCompl = false;
        // The time limit is indexed by scene number, so the array needs an entry for every scene;
        // a scene index past the end throws. Scenes 1 and 2 get 0, which fails the level on the
        // first frame that runs the timer.
        timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
        checkIt = false;
        counter = 1;
        isTimeOver = false;
        isGamePaused = false;

        // Scenes 6, 7, 10, 11, 14, 15 and 17 show the second joystick from the start.
        if (Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 10 || Application.loadedLevel == 11
            || Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 17)
        {
            joystick2.SetActive(true);
        }

        // The chosen hero is switched on in every scene, including the ones already handled above.
        if (excavatorselectionscript.bus == 1)
        {
            robo1.SetActive(true);
        }
        if (excavatorselectionscript.bus == 2)
        {
            robo2.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // This is cleared on every frame, so anything that sets it only stays true until the next
        // Update.
        dragnposition = false;


        // In scene 3, once the fighter drops below a height of 42 the hero is forced back into
        // ground mode. This runs on every frame while the fighter stays low.
        if (Application.loadedLevel == 3)
        {
            if (excavatorselectionscript.bus == 1)
            {
                if (fighter.transform.position.y < 42f)
                {
                    robo1fly.SetActive(false);
                    robo1.SetActive(true);
                    btn_rebootfly.SetActive(true);
                    btn_rebootground.SetActive(false);
                    joystick2.SetActive(false);
                    GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
                }
            }
            if (excavatorselectionscript.bus == 2)
            {
                if (fighter.transform.position.y < 42f)
                {
                    robo2fly.SetActive(false);
                    robo2.SetActive(true);
                    btn_rebootfly.SetActive(true);
                    btn_rebootground.SetActive(false);
                    joystick2.SetActive(false);
                    GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
                }
            }
        }


        // The Escape key is the Android back button; pressing it returns to scene 0 with timeScale
        // set back to 1, since a pause, failure or success may have left it at 0.
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            Time.timeScale = 1;
            Application.LoadLevel(0);
        }

        ray = cam.ScreenPointToRay(Input.mousePosition);
        // Only the first collider hit by the ray counts, so a button behind another collider
        // cannot be pressed.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {

            if (hit.collider.gameObject == buttonPaused)
            {
                GetComponent<GameDialogs>().Dia_Paused(true);
                isGamePaused = true;
                AdNetwork.showChartboost("Default");
                // Setting timeScale to 0 stops physics and coroutine waits. isGamePaused also
                // stops the countdown, because the timer uses deltaTime directly.
                Time.timeScale = 0;

            }
            // tankfire stays set until the tankfiree coroutine clears it a second later, so a
            // click meanwhile does not fire again.
            if (!tankfire && hit.collider.gameObject == fire)
            {
                tankfire = true;
                StartCoroutine("tankfiree");
            }
            if (hit.collider.gameObject == btn_rebootfly)
                rebootfly();
            if (hit.collider.gameObject == btnPoliceCar)
                robootCar();
            if (hit.collider.gameObject == btn_rebootground)
            {
                if (level3PauseManager == 2)
                    rebootground2();
                else
                    rebootground();
            }

        }

        
      
        // The clock runs while it is at or above 0, so it always ends just below 0. That triggers
        // the failure below once; isTimeOver blocks a repeat.
        if (timeToCompleteLevel >= 0 && !isGamePaused) timeToCompleteLevel -= Time.deltaTime;
           
        if (timeToCompleteLevel < 0 && !isTimeOver)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
            isTimeOver = true;
            Time.timeScale = 0;
        }
        // Update time

       
        timeTM.text = ((int)timeToCompleteLevel).ToString() + "/" + timeToCompleteLevels[Application.loadedLevel].ToString();
    }

    /// <summary>
    /// Shows the times-up dialog after t seconds. That delay is scaled time, so it never ends while
    /// timeScale is 0.
    /// </summary>
    IEnumerator Delay(float t)
    {
        yield return new WaitForSeconds(t); GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
    }

    /// <summary>
    /// Fires once: the fire button gives way to firepause while the particles play for a second of
    /// scaled time, then the button comes back and tankfire is cleared.
    /// </summary>
    IEnumerator tankfiree()
    {
        fire.SetActive(false);
        firepause.SetActive(true);
        fireparticles.SetActive(true);
        yield return new WaitForSeconds(1f);
        fireparticles.SetActive(false);
        firepause.SetActive(false);
        fire.SetActive(true);
        tankfire = false;
    }



    /// <summary>
    /// Switches the chosen hero to flying mode and raises the fighter by 10 units, which lifts it
    /// well clear of the 42 height limit checked in Update.
    /// </summary>
    void rebootfly()
    {
        btn_rebootfly.SetActive(false);
        btn_rebootground.SetActive(true);
        joystick2.SetActive(true);
        if (excavatorselectionscript.bus == 1)
        {
            robo1.SetActive(false);
            robo1fly.SetActive(true);
            fighter.transform.position = new Vector3(fighter.transform.position.x, fighter.transform.position.y + 10f, fighter.transform.position.z);
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
        }
        if (excavatorselectionscript.bus == 2)
        {
            robo2.SetActive(false);
            robo2fly.SetActive(true);
            fighter.transform.position = new Vector3(fighter.transform.position.x, fighter.transform.position.y + 10f, fighter.transform.position.z);
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
        }

    }
    /// <summary>
    /// Switches back to the ground model and ground camera target. The position assignment leaves
    /// the fighter where it is.
    /// </summary>
    void rebootground()
    {
        joystick2.SetActive(false);
        btn_rebootfly.SetActive(true);
        btn_rebootground.SetActive(false);
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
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
    /// <summary>
    /// Swaps the hero for the police car, placed 2 units below the fighter with the same rotation.
    /// The main camera is disabled and the car camera takes over. level3PauseManager 2 marks car
    /// mode.
    /// </summary>
    void robootCar()
    {
        level3PauseManager = 2;
        btnPoliceCar.SetActive(false);
        btn_rebootground.SetActive(true);
        fighter.SetActive(false);
        fire1.SetActive(false);
        fire2.SetActive(false);
        carControlls.SetActive(true);
        if (excavatorselectionscript.bus == 1)
        {
            robo1.SetActive(false);
            policeCar.SetActive(true);
            robocar1.SetActive(true);
            joyStick1.SetActive(false);
            policeCar.transform.position = new Vector3(fighter.transform.position.x, fighter.transform.position.y - 2, fighter.transform.position.z);
            policeCar.transform.rotation = fighter.transform.rotation;
            GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled = false;
            policeCarCam.SetActive(true);
        }
        if (excavatorselectionscript.bus == 2)
        {
            robo2.SetActive(false);
            policeCar.SetActive(true);
            robocar2.SetActive(true);
            joyStick1.SetActive(false);
            policeCar.transform.position = new Vector3(fighter.transform.position.x, fighter.transform.position.y - 2, fighter.transform.position.z);
            policeCar.transform.rotation = fighter.transform.rotation;
            GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled = false;
            policeCarCam.SetActive(true);
        }
    }
    /// <summary>
    /// Leaves car mode: the main camera and the fighter come back, and the fighter is placed 3
    /// units above the car so it does not start inside it.
    /// </summary>
    void rebootground2()
    {
        level3PauseManager = 1;
        carControlls.SetActive(false);
        policeCarCam.SetActive(false);
        btnPoliceCar.SetActive(true);
        joyStick1.SetActive(true);
        btn_rebootground.SetActive(false);
        policeCarCam.SetActive(false);
        fire1.SetActive(true);
        fire2.SetActive(true);
        GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled = true;
        fighter.SetActive(true);
        if (excavatorselectionscript.bus == 1)
        {
            robo1.SetActive(true);
            policeCar.SetActive(false);
            robocar1.SetActive(false);
            fighter.transform.position = new Vector3(policeCar.transform.position.x, policeCar.transform.position.y + 3f, policeCar.transform.position.z);
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
        }
        if (excavatorselectionscript.bus == 2)
        {
            robo2.SetActive(true);
            policeCar.SetActive(false);
            robocar2.SetActive(false);
            fighter.transform.position = new Vector3(policeCar.transform.position.x, policeCar.transform.position.y + 3f, policeCar.transform.position.z);
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
        }
    }
}
