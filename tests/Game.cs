using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the tests look at in the scene that the start builds.
static class Game
{
    public static Character Player => GameObject.FindGameObjectWithTag("Player").GetComponent<Character>();
    public static Enemy[] Enemies => Object.FindObjectsOfType<Enemy>();
    public static MapManager Map => GameObject.FindGameObjectWithTag("MapManager").GetComponent<MapManager>();

    public static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            Engine.Frame();
        }
    }

    // Whether a wall stands between the two points.
    public static bool WallBetween(Vector2 from, Vector2 to)
    {
        return Physics2D.Raycast(from, (to - from).normalized, Vector2.Distance(from, to), 1 << 9).collider != null;
    }
}
