/*
 * Handles the first pick-up of a round: a click sets GameControls.didGetMarshmallow, hides the
 * tooltip and enables the GrabStick component on the stick object.
 */
using UnityEngine;

public class GrabMarshmallows : MonoBehaviour
{
    public GameObject tooltip;
    public GameObject gameController;
    public GameObject stick;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnMouseDown()
    {
        // Once the flag is set, clicks only log and hovering no longer shows the tooltip, until
        // ResetGame clears the flag.
        if(gameController.GetComponent<GameControls>().didGetMarshmallow == false)
        {
            gameController.GetComponent<GameControls>().didGetMarshmallow = true;
            tooltip.SetActive(false);
            stick.GetComponent<GrabStick>().enabled = true;
        }
        else
        {
            Debug.Log("Already got marshmallow");
        }
      
    }

    void OnMouseEnter()
    {
        if (gameController.GetComponent<GameControls>().didGetMarshmallow == false)
        {
            tooltip.SetActive(true);
        }
    }
    void OnMouseExit()
    {
        if (gameController.GetComponent<GameControls>().didGetMarshmallow == false)
        {
            tooltip.SetActive(false);
        }
    }
}
