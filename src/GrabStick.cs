/*
 * Handles the second pick-up: after the marshmallow flag is set, a click records the stick, fires
 * the camera animation, shows the stick cursor and lets the campfire accept its click.
 */
using UnityEngine;

public class GrabStick : MonoBehaviour
{
    public GameObject tooltip;
    public GameObject gameController;
    public GameObject stickCursor;
    public GameObject fire;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnMouseDown()
    {
        // Requires the marshmallow first, and counts once per round.
        if (gameController.GetComponent<GameControls>().didGetMarshmallow == true && gameController.GetComponent<GameControls>().didGetStick == false)
        {
            gameController.GetComponent<GameControls>().didGetStick = true;
            gameController.GetComponent<GameControls>().MoveCameraUp();
            tooltip.SetActive(false);
            stickCursor.SetActive(true);
            // This hands the round on to CampfireClickEvent, whose click starts the roast.
            fire.GetComponent<CampfireClickEvent>().canClick = true;
        }
        else
        {
            Debug.Log("Already got stick");
        }
    }

    void OnMouseEnter()
    {
        // Hover depends only on the marshmallow flag, so the tooltip can still show after the
        // stick is taken.
        if (gameController.GetComponent<GameControls>().didGetMarshmallow == true)
        {
            tooltip.SetActive(true);
        }
    }
    void OnMouseExit()
    {
        if (gameController.GetComponent<GameControls>().didGetMarshmallow == true)
        {
            tooltip.SetActive(false);
        }
    }
}
