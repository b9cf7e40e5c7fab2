using System;

namespace Pathfinding
{
    /// <summary>
    /// Required for INavmeshHolder.
    /// If a graph implements this interface then all nodes should be generated using
    /// the provided action delegate.
    /// </summary>
    public interface INavmesh
    {
        /// <summary>
        /// Calls del for each node of the graph, so callers can visit every node.
        /// </summary>
        void GetNodes(Action<GraphNode> del);
    }
}
