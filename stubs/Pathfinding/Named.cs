// Stand-in for the A* Pathfinding Project: types that the interfaces in src/Pathfinding name and
// nothing calls into.
namespace Pathfinding
{
    public class Path
    {
    }

    public class GraphNode
    {
    }

    public struct Int3
    {
    }

    public struct GraphHitInfo
    {
    }

    public class PathHandler
    {
    }

    public class GraphUpdateObject
    {
    }

    public struct Progress
    {
    }
}

namespace Pathfinding.Util
{
    public class GraphTransform
    {
    }
}
