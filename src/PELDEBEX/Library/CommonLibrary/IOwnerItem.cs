using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.Library.CommonLibrary
{
	/// <summary>
	/// An owner that is an item of a given type.
	/// </summary>
	public interface IOwnerItem : IOwnerBase
	{
		ItemType ItemType { get; }
	}
}
