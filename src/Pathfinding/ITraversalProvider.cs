using Pathfinding;
using Pathfinding.Util;

namespace Pathfinding {
	/// <summary>
	/// Custom traversal logic for paths.
	/// Some paths can supply an implementation of this interface which can be modified to control which nodes may be traversed by the path and at what cost.
	/// See: <see cref="ABPath.traversalProvider"/>
	/// </summary>
	public interface ITraversalProvider {
		/// <summary>True if the path is allowed to traverse the node</summary>
		bool CanTraverse (Path path, GraphNode node);

		/// <summary>Returns the cost of traversing the node</summary>
		uint GetTraversalCost (Path path, GraphNode node);
	}
}
