/*
 * Shows this object's sprite only while its position lies inside the main camera's view, checked
 * every frame in viewport coordinates.
 */
using UnityEngine;

public class CirclePlayerDisabler : MonoBehaviour
{
    Camera mainCam;
    SpriteRenderer spRen;

    // Use this for initialization
    private void Awake()
    {
        mainCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        spRen = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 viewPos = mainCam.WorldToViewportPoint(GetComponentInParent<Transform>().position);
        // Viewport x and y run from 0 to 1 across the screen, and points on the edges count as
        // visible.
        if (viewPos.x >= 0 && viewPos.x <= 1 && viewPos.y >= 0 && viewPos.y <= 1) {
            spRen.enabled = true;
        }
        else {
            spRen.enabled = false;
        }
    }
}
