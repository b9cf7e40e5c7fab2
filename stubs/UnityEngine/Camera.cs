// Stand-in for the Unity engine: an orthographic Camera over a screen of Screen.width by
// Screen.height pixels, and Input, which answers with what the host holds.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public bool orthographic;
        float? aspectSet;

        // Width over height of the screen, unless set.
        public float aspect
        {
            get { return aspectSet ?? (float)Screen.width / Screen.height; }
            set { aspectSet = value; }
        }

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x / Screen.width - .5f) * 2 * orthographicSize * aspect,
                (position.y / Screen.height - .5f) * 2 * orthographicSize, position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(offset.x / (2 * orthographicSize * aspect) + .5f, offset.y / (2 * orthographicSize) + .5f, offset.z);
        }

        // The camera looks along z.
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), new Vector3(0, 0, 1));
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 500;
    }

    public enum KeyCode
    {
        E,
        Tab,
        Mouse0
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        // True on the first frame the button is held.
        public static bool GetMouseButtonDown(int button)
        {
            return GetKey(KeyCode.Mouse0 + button) && !heldLastFrame.Contains(KeyCode.Mouse0 + button);
        }
    }
}
