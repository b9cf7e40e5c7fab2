using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    /// <summary>
    /// A graph that supports raycast and/or linecast.
    /// Note: Not all graph generators are required to implement this interface, so there may be graphs which do not implement it.
    /// </summary>
    public interface IRaycastableGraph
    {
        /// <summary>
        /// True if there is an obstacle from start to end on the graph.
        /// </summary>
        bool Linecast(Vector3 start, Vector3 end);

        /// <summary>
        /// True if there is an obstacle from start to end on the graph.
        /// Note: hint can be left out (pass in null) and the system will look it up itself. But if you already know which
        /// node start lies on, you can pass it to the hint parameter to get hopefully faster execution.
        /// </summary>
        bool Linecast(Vector3 start, Vector3 end, GraphNode hint);

        /// <summary>
        /// True if there is an obstacle from start to end on the graph.
        /// Note: hint can be left out (pass in null) and the system will look it up itself. But if you already know which
        /// node start lies on, you can pass it to the hint parameter to get hopefully faster execution.
        /// </summary>
        bool Linecast(Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit);

        /// <summary>
        /// True if there is an obstacle from start to end on the graph.
        /// Note: hint can be left out (pass in null) and the system will look it up itself. But if you already know which
        /// node start lies on, you can pass it to the hint parameter to get hopefully faster execution.
        /// A trace of nodes along which the line travels can be returned in the "trace" variable.
        /// </summary>
        bool Linecast(Vector3 start, Vector3 end, GraphNode hint, out GraphHitInfo hit, List<GraphNode> trace);
    }
}
