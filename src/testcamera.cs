/*
 * Component declaring a scroll touch origin and ID, the ID starting at -1.
 */
using UnityEngine;

public class testcamera : MonoBehaviour
{
    private Vector2 ScrollTouchOrigin;
    private int ScrollTouchID = -1;

    void Update()
    {

    }
}
