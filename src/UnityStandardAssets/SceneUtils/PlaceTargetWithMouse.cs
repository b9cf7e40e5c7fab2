using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
	// Moves a 3D transform to the site of a left-click
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;         // this is the distance in world units that we will offset this transform from the surface.


        // Update is called once per frame
        private void Update()
        {
            if (!Input.GetMouseButtonDown (0)) return;

            Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

            RaycastHit hit;
            if (!Physics.Raycast (ray, out hit)) return;

			// Offsetting along the hit normal sets the transform surfaceOffset units off the
			// surface, whichever way that surface faces.
			transform.position = hit.point + hit.normal*surfaceOffset;
			if (setTargetOn != null) setTargetOn.SendMessage ("SetTarget", transform);
        }

    }
}
