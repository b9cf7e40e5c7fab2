namespace Pathfinding
{
    /// <summary>Holds navmesh graphs.</summary>
    public interface INavmeshHolder
    {
        /// <summary>Position of a vertex in world space.</summary>
        Int3 GetVertex(int i);
        /// <summary>
        /// Position of the vertex when in graph space.
        /// This differs from <see cref="GetVertex"/> which returns the vertex in world space.
        /// In graph space the vertices will not change when the graph moves, e.g. in a recast graph (when using a rotation) or with the transform component
        /// this will return the internal vertex which is stored relative to the graph.
        /// </summary>
        Int3 GetVertexInGraphSpace(int i);

        /// <summary>
        /// Index of the vertex, useful when only a node index is known.
        /// The full array index for the vertex data can be calculated as <code>nodeIndex*GraphNode.MaxVertexCountPerNode + localVertexIndex</code>
        /// </summary>
        int GetVertexArrayIndex(int index);

        /// <summary>
        /// Get tile coordinates from a tile index.
        /// For graphs that use uniform tile sizes (like recast graphs), this will be equivalent to
        /// <code>
        /// x = tileIndex / graph.tileXCount;
        /// z = tileIndex % graph.tileXCount;
        /// </code>
        /// But for graphs with tiles of varying sizes (e.g. sub-divided tiles), this method will return the original tile coordinates for that tile.
        /// </summary>
        void GetTileCoordinates(int tileIndex, out int x, out int z);
    }
}
