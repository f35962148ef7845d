/*
 * Holds an entity relation with a message type in one serializable record; the constructor sets
 * both public fields.
 */
using System;

namespace PELDEBEX.ServerCluster.Client
{
	/// <summary>
	/// A client record for an <see cref="PELDEBEX.ServerCluster.Common.EntityRelation"/>.
	/// </summary>
	[Serializable]
	public class EntityRelationClientRecord
	{
		public PELDEBEX.ServerCluster.Common.EntityRelation Relation;
		public PELDEBEX.ServerCluster.Common.EntityRelationMessageType MessageType;

		/// <summary>
		/// Argument order is message type, then relation; neither is checked for null.
		/// </summary>
		public EntityRelationClientRecord(PELDEBEX.ServerCluster.Common.EntityRelationMessageType messageType, PELDEBEX.ServerCluster.Common.EntityRelation relation)
		{
			MessageType = messageType;
			Relation = relation;
		}
	}
}
