namespace Pathfinding
{
    /// <summary>Graph which uses a non-identity graph matrix.</summary>
    public interface ITransformedGraph
    {
        /// <summary>
        /// Maps positions between graph space and world space for this graph.
        /// </summary>
        Pathfinding.Util.GraphTransform transform { get; }
    }
}
