/*
 * Moves this UI element to the mouse each frame; disabling the component freezes it in place.
 */
using UnityEngine;

public class StickCursor : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<RectTransform>().position = Input.mousePosition;
    }

    void Update()
    {
        gameObject.GetComponent<RectTransform>().position = Input.mousePosition;
    }
}
