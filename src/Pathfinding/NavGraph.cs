using UnityEngine;

namespace Pathfinding
{
    /// <summary>Number of neighbours a grid node connects to</summary>
    public enum NumNeighbours
    {
        Four = 0,
        Eight = 1,
        /// <summary>
        /// Six takes 2 after Eight, so numeric order does not follow neighbour count.
        /// </summary>
        Six = 2,
    }

    /// <summary>Shape used for collision checks</summary>
    public enum ColliderType
    {
        Sphere = 0,
        Capsule = 1,
        Ray = 2,
    }

    /// <summary>Direction of height raycasts</summary>
    public enum RayDirection
    {
        Up = 0,
        Down = 1,
        Both = 2,
    }

    /// <summary>What the graph debug view colours nodes by</summary>
    public enum GraphDebugMode
    {
        Areas = 0,
        G = 1,
        H = 2,
        F = 3,
        Penalty = 4,
        Connections = 5,
        Tags = 6,
    }

    /// <summary>How much path information is logged</summary>
    public enum PathLog
    {
        None = 0,
        Normal = 1,
        Heavy = 2,
        InGame = 3,
        OnlyErrors = 4,
    }

    /// <summary>Number of pathfinding threads</summary>
    public enum ThreadCount
    {
        /// <summary>
        /// Negative values select an automatic mode; zero and above give the thread count
        /// literally.
        /// </summary>
        AutomaticLowLoad = -1,
        AutomaticHighLoad = -2,
        None = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        Seven = 7,
        Eight = 8,
    }
}
