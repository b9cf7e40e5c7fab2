/*
 * Fits the minimap cameras to a generated grid: ConfigureCamera, called once the map exists, finds
 * the cameras by tag and frames the whole grid plus its wall ring.
 */
using UnityEngine;

public class Minimap : MonoBehaviour {

    private Camera _minimap;
    private Camera _whiteSquareCamera;
    private Camera _final;

    void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ConfigureCamera(float distance, float grid_length, float grid_width)
    {
        Camera[] cams = gameObject.GetComponents<Camera>();
        foreach (Camera cam in cams)
        {
	        if (cam.CompareTag("Minimap"))
	        {
	            _minimap = cam;
	        }
        }
        Camera[] childCams = gameObject.GetComponentsInChildren<Camera>();
        foreach (Camera cam in childCams)
        {
            if (cam.CompareTag("sq"))
            {
                _whiteSquareCamera = cam;
            }
        }
        _minimap.aspect = 1f;
        _minimap.orthographic = true;
        _minimap.transform.position = new Vector3(distance * (grid_length - 1) / 2, distance * (grid_width - 1) / 2, -10);
        // Half the height of grid_length + 2 cells; distance 1 and 50 cells give 26.
        _minimap.orthographicSize = distance * (grid_length + 2) / 2;
        _whiteSquareCamera.aspect = 1f;
        _whiteSquareCamera.orthographicSize = _minimap.orthographicSize;
        // GetComponentInChildren checks this object first, so this scales its own transform.
        GetComponentInChildren<Transform>().localScale = new Vector3(grid_length, grid_width, 1);
    }
}
