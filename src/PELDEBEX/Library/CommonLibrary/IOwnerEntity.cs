using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.Library.CommonLibrary
{
	/// <summary>
	/// An owner that is an entity of a given type.
	/// </summary>
	public interface IOwnerEntity : IOwnerBase
	{
		EntityType EntityType { get; }
	}
}
