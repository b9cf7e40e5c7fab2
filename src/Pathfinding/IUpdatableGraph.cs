using UnityEngine;

namespace Pathfinding
{
    /// <summary>
    /// Indicates if the graph has or can update asynchronously.
    /// See: Async graph updates
    /// </summary>
    public enum GraphUpdateThreading
    {
        /// <summary>Updates are performed using IUpdatableGraph.UpdateAreaInit and IUpdatableGraph.UpdateArea on the Unity thread only</summary>
        UnityThread = 0,
        /// <summary>Updates are performed completely using IUpdatableGraph.UpdateArea and only on a separate thread</summary>
        SeparateThread = (1 << 0),
        /// <summary>Updates are performed partly using IUpdatableGraph.UpdateAreaInit on the Unity thread and partly using IUpdatableGraph.UpdateArea on any thread</summary>
        UnityInit = (1 << 1),
        /// <summary>Updates are performed using IUpdatableGraph.UpdateAreaPost on the Unity thread after IUpdatableGraph.UpdateArea has been called on a separate thread</summary>
        UnityPost = (1 << 2),
        /// <summary>Updates are performed partly using IUpdatableGraph.UpdateAreaInit on the Unity thread, partly using IUpdatableGraph.UpdateArea on some thread and partly using IUpdatableGraph.UpdateAreaPost on the Unity thread again</summary>
        SeparateAndUnityInit = (1 << 0) | (1 << 1),
    }

    /// <summary>
    /// Graphs implementing this interface can be updated during runtime.
    /// You can implement point graphs or grid graphs which take obstacles into account to some degree.
    /// However navmesh based graphs are harder to update during runtime so they do not generally implement this interface.
    ///
    /// See: <see cref="Pathfinding.GraphUpdateObject"/>
    /// </summary>
    public interface IUpdatableGraph
    {
        /// <summary>
        /// Update an area in the graph.
        /// See: <see cref="Pathfinding.GraphUpdateObject"/>
        /// See: CanUpdateAsync
        /// See: UpdateAreaInit
        /// See: UpdateAreaPost
        /// </summary>
        void UpdateArea(GraphUpdateObject o);

        /// <summary>
        /// Called to initialize an update that will then be finished in UpdateArea.
        /// Has to initialize the parts that cannot run in a separate thread.
        /// See: UpdateArea
        /// See: UpdateAreaPost
        /// </summary>
        void UpdateAreaInit(GraphUpdateObject o);

        /// <summary>
        /// Called after any work that could be done asynchronously has been done.
        /// See: UpdateArea
        /// See: UpdateAreaInit
        /// </summary>
        void UpdateAreaPost(GraphUpdateObject o);

        /// <summary>
        /// Indicates if the graph can be updated in a separate thread.
        ///
        /// See: UpdateArea
        /// See: UpdateAreaInit
        /// See: UpdateAreaPost
        /// See: GraphUpdateThreading
        /// </summary>
        GraphUpdateThreading CanUpdateAsync(GraphUpdateObject o);
    }
}
