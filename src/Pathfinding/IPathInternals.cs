using UnityEngine;

namespace Pathfinding
{
    /// <summary>Convenient interface to access the internals of a path</summary>
    internal interface IPathInternals
    {
        /// <summary>
        /// The handler which manages this paths PathNodes, ensures data cleanup after the path has been calculated and handles most low level operations with a path.
        /// You can usually ignore this, it is mostly for internal purposes.
        /// </summary>
        PathHandler PathHandler {get;}

        /// <summary>Internal method. Update internal state after the graphs have potentially been updated.</summary>
        void AdvanceState(PathState s);

        /// <summary>
        /// Marks the path as suitable for reuse when it has been pooled.
        /// Note: Internal method.
        ///
        /// When a path is put into the pool, this is set to true.
        /// When it is recycled using the pool, it is set to false.
        /// It is used to alert users when they are using functions they shouldn't.
        ///
        /// See: <see cref="Pooled"/>
        /// </summary>
        bool Pooled { get; set; }

        /// <summary>
        /// Called before the path is pooled. Clears out almost all data and puts all pooled variables into their default state.
        /// Warning: This method is internal. It should not be used generally.
        /// Warning: Internal method. This method should not be used from outside the system.
        /// </summary>
        void OnEnterPool();

        /// <summary>
        /// Return the path to the pool.
        /// Warning: Internal method. This method should not be used from outside the system.
        /// </summary>
        void ReturnPath();

        /// <summary>
        /// Called when the path is reset. This is when used with the path pooling system.
        /// See: Pathpooling
        /// Warning: Internal method. You should never call this method manually.
        /// </summary>
        void Reset();

        /// <summary>Called when the path enters the pool. Internal method.</summary>
        void PrepareBase(PathHandler handler);

        /// <summary>Called when the path is claimed to be calculated. Internal method</summary>
        void Prepare();

        /// <summary>Called before the path is started calculating. Internal method</summary>
        void Initialize();

        /// <summary>Called if the path is calculated successfully. Internal method.</summary>
        void Cleanup();

        /// <summary>
        /// Performs some calculations. This is called once per frame and after that a check is made if the calculation time for this frame has exceeded the limit.
        /// To behave well, functions are not to use more time than what is specified in targetTick approximately.
        /// However, this is not always easy to do, mostly you should make sure not to loop over very large arrays or similar. Usually the function should not use any significant amounts of time.
        /// The targetTick is updated only once every several nodes (<see cref="AstarPath.nodeExamineLimit)"/> but the time check is made every node, so make sure no long
        /// calculations are done inside this function or <b>unpredictable</b> results will happen. If you are going to do extensive calculations consider
        /// using <see cref="AstarPath.nodeExamineLimit"/> to a lower value during the calculation to avoid too large hiccups.
        ///
        /// Usually when the function is called, some amount of nodes are already parsed. That is if <see cref="CalculateStep"/> is called for example 2 times.
        /// The second time it is called, it is to expect that about <see cref="AstarPath.nodeExamineLimit"/> more nodes are parsed. However, since the limit
        /// is only checked once every node, it is probable that just one or two nodes (perhaps even none) are parsed at the first call.
        /// i.e callTime 0 will check for timeout after one node. On callTime 1 it is possible that all nodes are completed if the path was very short.
        ///
        /// If timeMode is AfterCurrentFrame, targetTick will be set to a higher limit after the initialization step to make sure that some calculation is in fact done.
        /// </summary>
        void CalculateStep(long targetTick);
    }
}
