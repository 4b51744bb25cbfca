/*
 * Runs a two-option vehicle picker. Clicks on the left and right targets step exnumber between 1
 * and 2, and Update shows the matching model and arrows each frame. Option 2 unlocks only once the
 * saved myCash reaches 200. The static bus records the shown option for later scenes, and sel
 * decides whether clicking select loads the next scene.
 */
using UnityEngine;


public class excavatorselectionscript: MonoBehaviour {

    Ray ray;
    RaycastHit hit;
    int exnumber;
    public GameObject textLocked, prizeObj;
    public GameObject red,yellow,left,right, three, four;
    public static bool sel;
    public TextMesh prices,totalSCore;
    public static int bus = 1;
    private bool isChanged;


	// Use this for initialization
	void Start () {

        // Static fields outlive scene loads, so they are reset here to the first option, which is
        // always unlocked.
        bus = 1;
        sel = false;
        exnumber = 1;
        totalSCore.text = PlayerPrefs.GetInt("myCash").ToString();
	}
	
	// Update is called once per frame
    void Update() {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Application.LoadLevel(Application.loadedLevel - 1);
            }
        }

        if (exnumber == 1)
        {
            textLocked.SetActive(false);
            sel = true;
            prizeObj.SetActive(false);
        }

        else
            if (exnumber == 2)
        {
            // For example, with 150 saved cash, option 2 shows the lock with price 200 and clears
            // sel, so clicking select does nothing.
            if (PlayerPrefs.GetInt("myCash") >= 200)
            {
                textLocked.SetActive(false);
                sel = true;
                prizeObj.SetActive(false);
            }
            else
            {
                textLocked.SetActive(true);
                prices.text = "200";
                prizeObj.SetActive(true);
                sel = false;
            }
        } //end else if


        PlayerPrefs.SetInt("choice", 1);

		print ("update");
		
		if(exnumber == 1)
		{
			yellow.SetActive(true);
			three.SetActive(false);
			four.SetActive(false);
			red.SetActive(false);
			bus = 1;
			print("left click" + bus + "xx");
			prices.text =" ";
			right.SetActive(false);
			left.SetActive(true);
		}
		else if (exnumber == 2)
		{
			yellow.SetActive(false);
			bus = 2;
			three.SetActive(false);
			four.SetActive(false);
			red.SetActive(true);
			print("left click" + bus +"yy");
			right.SetActive(true);
			left.SetActive(false);
		}
		
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		
		// A click counts only when the ray under the mouse hits a collider in the same frame the
		// button goes down.
		if(Physics.Raycast(ray,out hit) && Input.GetMouseButtonDown(0))
		{
			print(hit.collider.name);
			if(hit.collider.gameObject == left)
			{
				print("left click" + bus + "");
				// This caps the value at 2; the right target below lowers it but never below 1.
				if(exnumber < 2)
				{
					exnumber ++;
				}
					
			}
			
			if(hit.collider.gameObject == right && exnumber > 1)
			{
				print("rite click" + bus + "");
				exnumber --;
			}
			
			
			if(hit.collider.name == "select" && sel == true)
			{
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			
		}
	}
	
	
}
