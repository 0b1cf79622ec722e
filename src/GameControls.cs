/*
 * Holds round state shared by the click scripts: the marshmallow and stick flags gate the
 * pick-ups, and ResetGame clears them and shows the down button again.
 */
using UnityEngine;

public class GameControls : MonoBehaviour
{
    public GameObject mainCamera;
    public string cameraAnimation1;
    public string cameraAnimation2;
    public GameObject downButton;
    public bool didGetMarshmallow;
    public bool didGetStick;
    public GameObject stickCursor;    
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void MoveCameraDown()
    {
        // Both camera moves fire the same trigger, so the direction depends on the Animator's
        // current state.
        mainCamera.GetComponent<Animator>().SetTrigger("PlayAnimation");
        downButton.SetActive(false);
    }

    public void MoveCameraUp()
    {
        mainCamera.GetComponent<Animator>().SetTrigger("PlayAnimation");
    }

    public void ResetGame()
    {
        didGetMarshmallow = false;
        didGetStick = false;
        downButton.SetActive(true);
    }
}
