// Stand-in for the A* Pathfinding Project: the scene's pathfinding script, its graph data and a
// grid graph of square nodes in the x-y plane.
using System.Collections.Generic;
using System.Linq;
using Pathfinding;
using UnityEngine;

/// <summary>
/// Nothing in this class calls Awake; the host must wake the scene (Engine.Load) before active is
/// set and AIPath can search.
/// </summary>
public class AstarPath : MonoBehaviour
{
    public static AstarPath active;
    public AstarData data = new AstarData();

    void Awake()
    {
        active = this;
    }

    public void Scan()
    {
        foreach (NavGraph graph in data.graphs)
        {
            graph.Scan();
        }
    }
}

namespace Pathfinding
{
    public class AstarData
    {
        public NavGraph[] graphs = new NavGraph[0];

        public static AstarPath active => AstarPath.active;
    }

    public abstract class NavGraph
    {
        public abstract void Scan();
    }

    public class GridGraph : NavGraph
    {
        public Vector3 center;
        int width, depth;
        float nodeSize;
        bool[] walkable;

        public void SetDimensions(int width, int depth, float nodeSize)
        {
            this.width = width;
            this.depth = depth;
            this.nodeSize = nodeSize;
        }

        Vector3 corner => center - new Vector3(width, depth, 0) * nodeSize / 2;

        // A node is unwalkable where a wall collider (layer 9) covers its centre.
        public override void Scan()
        {
            walkable = Enumerable.Repeat(true, width * depth).ToArray();
            foreach (BoxCollider2D wall in Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.gameObject.layer == 9))
            {
                Bounds box = wall.bounds;
                Vector3 low = (box.min - corner) / nodeSize, high = (box.max - corner) / nodeSize;
                for (int x = System.Math.Max((int)System.Math.Ceiling(low.x - .5f), 0); x <= System.Math.Min((int)System.Math.Floor(high.x - .5f), width - 1); x++)
                {
                    for (int y = System.Math.Max((int)System.Math.Ceiling(low.y - .5f), 0); y <= System.Math.Min((int)System.Math.Floor(high.y - .5f), depth - 1); y++)
                    {
                        walkable[y * width + x] = false;
                    }
                }
            }
        }

        int Node(Vector3 position)
        {
            Vector3 cell = (position - corner) / nodeSize;
            return System.Math.Clamp((int)System.Math.Floor(cell.y), 0, depth - 1) * width + System.Math.Clamp((int)System.Math.Floor(cell.x), 0, width - 1);
        }

        Vector3 Position(int node) => corner + new Vector3(node % width + .5f, node / width + .5f, 0) * nodeSize;

        // The node centres of a shortest path over walkable nodes, from the node after from's to
        // to's; none when to's node can't be reached.
        internal List<Vector3> FindPath(Vector3 from, Vector3 to)
        {
            // Positions off the grid are clamped to an edge node whether or not it is walkable,
            // while the library's nearest-node lookup by default snaps to a walkable node.
            int start = Node(from), end = Node(to);
            int[] cameFrom = Enumerable.Repeat(-1, walkable.Length).ToArray();
            Queue<int> open = new Queue<int>();
            open.Enqueue(start);
            cameFrom[start] = start;
            while (open.Count > 0 && cameFrom[end] < 0)
            {
                int node = open.Dequeue(), x = node % width;
                // Only the four side neighbours are linked, so paths never step diagonally, while
                // the library's grid graphs link eight neighbours by default.
                foreach (int next in new[] { x > 0 ? node - 1 : -1, x < width - 1 ? node + 1 : -1, node - width, node + width })
                {
                    if (next >= 0 && next < walkable.Length && walkable[next] && cameFrom[next] < 0)
                    {
                        cameFrom[next] = node;
                        open.Enqueue(next);
                    }
                }
            }
            List<Vector3> path = new List<Vector3>();
            for (int node = end; cameFrom[end] >= 0 && node != start; node = cameFrom[node])
            {
                path.Insert(0, Position(node));
            }
            return path;
        }
    }
}
