using System.Runtime.CompilerServices;

namespace Pathfinding.Util {
	/// <summary>An object that can be pooled</summary>
	public interface IAstarPooledObject {
		/// <summary>
		/// Called as the object returns to the pool; reset state here so the next user sees none of
		/// the old data.
		/// </summary>
		void OnEnterPool();
	}
}
