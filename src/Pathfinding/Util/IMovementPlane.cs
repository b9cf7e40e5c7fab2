using System.Runtime.CompilerServices;
using UnityEngine;

namespace Pathfinding.Util {
	/// <summary>Defines how to convert between 2D and 3D space</summary>
	public interface IMovementPlane {
		/// <summary>Convert a point in 3D space to a point in 2D space</summary>
		Vector2 ToPlane(Vector3 p);

		/// <summary>Convert a point in 3D space to a point in 2D space</summary>
		Vector2 ToPlane(Vector3 p, out float elevation);

		/// <summary>
		/// Inverse of ToPlane. Elevation defaults to 0, which puts the point on the plane itself.
		/// </summary>
		Vector3 ToWorld(Vector2 p, float elevation = 0);
	}
}
