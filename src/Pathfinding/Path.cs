using System;
using Pathfinding.Util;
using UnityEngine;

namespace Pathfinding {
	/// <summary>Callback used when a path has been calculated</summary>
	public delegate void OnPathDelegate (Path p);

	/// <summary>Callback used to report scan progress</summary>
	public delegate void OnScanStatus (Progress progress);

	/// <summary>Callback used for graph events</summary>
	public delegate void OnGraphDelegate (NavGraph graph);

	/// <summary>
	/// Used for scan events.
	/// See: <see cref="AstarPath.OnAwakeSettings"/>
	/// See: <see cref="AstarPath.OnGraphPreScan"/>
	/// See: <see cref="AstarPath.OnGraphPostScan"/>
	/// See: <see cref="AstarPath.OnPreScan"/>
	/// See: <see cref="AstarPath.OnPostScan"/>
	/// </summary>
	public delegate void OnScanDelegate (AstarPath script);

	/// <summary>
	/// Status for paths.
	/// </summary>
	public enum PathCompleteState {
		/// <summary>The path has not yet been calculated</summary>
		NotCalculated,
		/// <summary>An error occurred and no path could be returned</summary>
		Error,
		/// <summary>The path is complete. It was calculated successfully and a path exists</summary>
		Complete,
		/// <summary>A partial path was calculated and it is usable, however it's not the ones the user asked for</summary>
		Partial
	}

	/// <summary>
	/// Determines the distance function from a node to the target.
	/// </summary>
	public enum Heuristic {
		/// <summary>Manhatten heuristic on the (X, Z) coordinates. Works great on grid graphs</summary>
		Manhattan,
		/// <summary>Diagonal heuristic on the (X, Z) coordinates. Works great on grid graphs</summary>
		DiagonalManhattan,
		/// <summary>Euclidean heuristic. Returns the direct distance from the node to the target</summary>
		Euclidean,
		/// <summary>
		/// No heuristic. Will make the pathfinder degrade to dijkstra's algorithm.
		/// Dijkstra's algortihm is guaranteed to find the shortest path, but can be really slow.
		/// Try using a more optimized heuristic instead of setting it to None.
		/// </summary>
		None,
	}

	/// <summary>Determines how the heuristic is optimized</summary>
	public enum HeuristicOptimizationMode {
		/// <summary>
		/// None: no heuristic optimization is done, and the chosen Heuristic alone guides the
		/// search.
		/// </summary>
		None,
		/// <summary>
		/// Random: the reference nodes for the optimization are picked at random.
		/// </summary>
		Random,
		/// <summary>
		/// RandomSpreadOut: reference nodes are picked at random but kept far apart from each
		/// other.
		/// </summary>
		RandomSpreadOut,
		/// <summary>
		/// Custom: the reference nodes are supplied by the user instead of being picked.
		/// </summary>
		Custom
	}

	/// <summary>State of a path in the pathfinding pipeline</summary>
	public enum PathState {
		/// <summary>The path has been created but not yet started calculating</summary>
		Created,
		/// <summary>The path is in the queue, waiting to be processed</summary>
		PathQueue,
		/// <summary>The path is being calculated</summary>
		Processing,
		/// <summary>The path has been calculated and is in the queue to be returned to its caller</summary>
		ReturnQueue,
		/// <summary>The path has been calculated and is currently being returned to its caller</summary>
		Returned
	}
}
