/*
 * Handles the in-game pause dialog and the action camera. Awake stores the instance in the static
 * inst field. Each frame, Update either points ActionCamera at targetTransform while narrowing the
 * field of view toward 30, or eases it toward the GameCamera chosen by camNumber with a field of
 * view of 60. Escape switches between Paused and Resume.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{

    public GameObject Pause_Button, Pause_Dialog;
    bool Paus;
    bool Showadd = true;

    public Camera[] GameCamera;
    bool isfirstcam = true;
    public GameObject ActionCamera;
    public bool followBool;

    public Transform targetTransform;

    int camNumber;
    public static Pause inst;
    private void Awake()
    {

        inst = this;
        followBool = false;
        targetTransform = null;
        // Starting at 3 means GameCamera needs at least four entries.
        camNumber = 3;
    }


    public void CameraButton()
    {
        print("Camera Change kro");
        // Cycles 3 → 0 → 1 → 2 → 3, so indices 0 to 3 are used.
        if (camNumber >= 3)
        {
            camNumber = 0;
        }
        else
        {
            camNumber++;
        }

    }




    void Start()
    {

        Time.timeScale = 1;
        Showadd = true;
    }

    void Update()
    {

        if (followBool)
        {
            ActionCamera.transform.LookAt(targetTransform);

            ActionCamera.GetComponent<Camera>().fieldOfView = Mathf.Lerp(ActionCamera.GetComponent<Camera>().fieldOfView, 30, Time.deltaTime);
        }
        else
        {
            // The lerps use Time.deltaTime, which is 0 while paused, so the camera stops moving
            // until Resume restores timeScale.
            ActionCamera.transform.position = Vector3.Lerp(ActionCamera.transform.position, GameCamera[camNumber].transform.position, Time.deltaTime);
            ActionCamera.transform.rotation = Quaternion.Lerp(ActionCamera.transform.rotation, GameCamera[camNumber].transform.rotation, Time.deltaTime);
            ActionCamera.GetComponent<Camera>().fieldOfView = Mathf.Lerp(ActionCamera.GetComponent<Camera>().fieldOfView, 60, Time.deltaTime);

        }





        if (Input.GetKeyDown(KeyCode.Escape) && !Paus)
        {
            Paused();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && Paus)
        {
            Resume();
        }
    }
    public void Paused()
    {
        Paus = true;
        Pause_Dialog.SetActive(true);
        ADSmana.Instance.Levelpause();
        // Frozen time is undone by Resume, or by Main_Menu's Start after Menu loads scene 1.
        Time.timeScale = 0;
        print("paused ads");
    }
    public void Restart()
    {
        Application.LoadLevel(2);
    }
    public void Menu()
    {
        Application.LoadLevel(1);
    }
    public void Resume()
    {
        Paus = false;
        Time.timeScale = 1f;
        Pause_Dialog.SetActive(false);

        Pause_Button.SetActive(true);

    }
}
