/*
 * Contract for post-processors of a calculated Path, ordered by Order.
 */
using UnityEngine;

namespace Pathfinding {
	/// <summary>Post-processes calculated paths</summary>
	public interface IPathModifier {
		int Order { get; }
		void Apply(Path p);
		void PreProcess(Path p);
	}
}
