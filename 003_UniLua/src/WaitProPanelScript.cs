/*
 * Spins the circle sprite about its z axis at 500 degrees per second while it is set.
 */
using UnityEngine;

public class WaitProPanelScript : MonoBehaviour
{
    public UISprite circle;
    void Start()
    {

    }
    void Update()
    {
        if (circle != null)
        {
            circle.transform.Rotate(0, 0, 500 * Time.deltaTime);
        }

    }
}
