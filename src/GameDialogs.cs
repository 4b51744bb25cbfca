using UnityEngine;

// Shows the level's dialogs. The pause dialog's resume button is clicked through a raycast, as
// TimeController does for its buttons, so it works while timeScale is 0.
public class GameDialogs : MonoBehaviour
{
    public GameObject pausedDialog, failedDialog, timesUpDialog, successDialog;
    public GameObject btnResume;
    RaycastHit hit;
    Ray ray;

    void Update()
    {
        ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit) && hit.collider.gameObject == btnResume)
        {
            Dia_Paused(false);
            TimeController.isGamePaused = false;
            Time.timeScale = 1;
        }
    }

    public void Dia_Paused(bool show)
    {
        pausedDialog.SetActive(show);
    }

    public void Dia_Failed()
    {
        failedDialog.SetActive(true);
    }

    public void Dia_TimesUp()
    {
        timesUpDialog.SetActive(true);
    }

    public void Dia_Success()
    {
        successDialog.SetActive(true);
    }
}
