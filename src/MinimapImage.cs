/*
 * Resizes and places the minimap image each frame: holding Tab fills the canvas height at the
 * centre, otherwise it shrinks to 15% of the canvas width.
 */
using UnityEngine;

public class MinimapImage : MonoBehaviour {

    private Canvas canvas;
    private RectTransform rect;
    private RectTransform canvasRect;

	// Use this for initialization
	void Awake ()
    {
        canvas = GetComponentInParent<Canvas>();
        canvasRect = canvas.GetComponent<RectTransform>();
        rect = GetComponent<RectTransform>();
	}

	// Update is called once per frame
	void Update ()
    {
        float w = canvasRect.rect.width / rect.rect.width;
        float h = canvasRect.rect.height / rect.rect.height;
        if(Input.GetKey(KeyCode.Tab))
        {
            rect.localScale = new Vector3(h, h, 1);
            rect.localPosition = Vector3.zero;
        }
        else
        {
            rect.localScale = new Vector3(w * .15f, w * .15f, 1);
            // Half the leftover space, which with a centred pivot puts it in the top-right corner:
            // canvas 1000 wide, image shown 150 wide gives x 425.
            rect.localPosition = new Vector3(canvasRect.rect.width - rect.rect.width * rect.localScale.x,
                canvasRect.rect.height - rect.rect.height * rect.localScale.y, 0) / 2;
        }
        
	}
}
