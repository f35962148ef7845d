/*
 * Serializable holder of a sync entity's display title, which is set through the constructor or
 * later through the virtual property.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// OutlookSyncEntity class.
	/// </summary>
	[Serializable]
	public class OutlookSyncEntity : IOutlookSyncEntity
	{
		public OutlookSyncEntity()
		{
		}
		public OutlookSyncEntity(String displayTitle)
		{
			DisplayTitle = displayTitle;
		}

		#region IOutlookSyncEntity 成员

		public virtual String DisplayTitle { get; set; }

		#endregion


	}
}
