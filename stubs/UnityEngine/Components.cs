// Stand-in for the Unity engine: the components that the game names but the stand-in does not
// draw, and the UI Text.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Component
    {
    }

    public class Canvas : Component
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

// AmmoBox and Bullet import this namespace and use nothing from it.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
