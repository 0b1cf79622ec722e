/*
 * Runs the roasting step of a round: a click, allowed only while canClick is set, freezes the
 * cursor with a roasting image, then chained coroutines show a burnt marshmallow and later hide
 * the cursor and call GameControls.ResetGame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CampfireClickEvent : MonoBehaviour
{
    public GameObject tooltip;
    public Image stickCursor;
    public Sprite idleStickCursor;
    public Sprite roastingStickCursor;
    public Sprite burntStickCursor;
    /// <summary>
    /// Set true by GrabStick and cleared on click, so a second click cannot start another roast
    /// while one is running.
    /// </summary>
    public bool canClick;
    public GameObject gameController;
    void Start()
    {
        
    }

    void Update()
    {
    }

    void OnMouseDown()
    {
        if(canClick == true)
        {
            // With StickCursor off, the image stops following the mouse and stays where the fire
            // was clicked.
            stickCursor.GetComponent<StickCursor>().enabled = false;
            stickCursor.sprite = roastingStickCursor;
            canClick = false;
            tooltip.SetActive(false);
            StartCoroutine(RoastMarshmallow());
        }
    }

    void OnMouseEnter()
    {
        if (canClick == true)
        {
            tooltip.SetActive(true);
        }
    }
    void OnMouseExit()
    {
        if (canClick == true)
        {
            tooltip.SetActive(false);
        }
    }

    IEnumerator RoastMarshmallow()
    {
        // After 8 seconds the burnt image follows the mouse again.
        yield return new WaitForSeconds(8);
        stickCursor.sprite = burntStickCursor;
        stickCursor.GetComponent<StickCursor>().enabled = true;
        StartCoroutine(ResetWholeGame());
    }

    IEnumerator ResetWholeGame()
    {
        // The cursor is set back to idle before it is hidden, so it shows idle when enabled next
        // round.
        yield return new WaitForSeconds(5);
        stickCursor.sprite = idleStickCursor;
        stickCursor.gameObject.SetActive(false);
        canClick = false;
        gameController.GetComponent<GameControls>().ResetGame();
    }
}
