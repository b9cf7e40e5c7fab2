using System.Runtime.CompilerServices;
using UnityEngine;

namespace Pathfinding.Util {
	/// <summary>
	/// Interface for graph transformations.
	/// A graph transformation can transform any world space position into a graph space position.
	///
	/// A graph transformation may also have an inverse, which is the graph space -> world space operation.
	///
	/// See: <see cref="Pathfinding.Util.GraphTransform"/> which is a specific implementation of this interface.
	/// </summary>
	public interface ITransform {
		/// <summary>
		/// Transforms a point in world space into graph space.
		/// </summary>
		Vector3 Transform (Vector3 position);

		/// <summary>
		/// Transforms a point from graph space to world space.
		/// </summary>
		Vector3 InverseTransform (Vector3 position);
	}
}
