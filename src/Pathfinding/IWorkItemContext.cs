namespace Pathfinding
{
    /// <summary>
    /// Allows graph updates and pathfinder work items (AstarWorkItem) to control the pathfinding system.
    /// </summary>
    public interface IWorkItemContext
    {
        /// <summary>
        /// Requests an update of area data once work items have changed connectivity.
        /// </summary>
        void QueueFloodFill();

        /// <summary>Make sure any pending flood fill has completed</summary>
        void EnsureValidFloodFill();
    }
}
