/*
 * Update bag for items with an IsDefault flag. It makes the first item added the default and, when
 * the default item is removed, moves the default to the first remaining item. Flag changes go
 * through Update, so they are queued like any other edit.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common
{
	[Serializable]
	public class UpdateBagWithDefault<TUpdateBagWithDefault, TObjectBaseWithDefault> : 
		UpdateBag<TUpdateBagWithDefault, TObjectBaseWithDefault> 
		where TUpdateBagWithDefault : UpdateBagWithDefault<TUpdateBagWithDefault, TObjectBaseWithDefault>
		where TObjectBaseWithDefault: ObjectBaseWithDefault<TObjectBaseWithDefault>
	{
		public UpdateBagWithDefault(IList<TObjectBaseWithDefault> items) : base(items) { }

		public override Guid Add(TObjectBaseWithDefault item)
		{
			// Only an empty bag makes the new item default; otherwise the flag keeps the value
			// passed in.
			if (this.m_items.Count == 0)
				item.IsDefault = true;
			return base.Add(item);
		}

		public override void Remove(TObjectBaseWithDefault item)
		{
			base.Remove(item);
			if (item.IsDefault && this.m_items.Count > 0)
				this.SetAsDefault(this.m_items[0]);
		}

		/// <summary>
		/// Set the item with given id as default.
		/// </summary>
		/// <param name="item"></param>
		public void SetAsDefault(TObjectBaseWithDefault item)
		{
			// Only items whose flag actually changes are passed to Update. With A as default and B
			// not, SetAsDefault(B) queues both; calling it again queues none.
			for (int i = 0; i < this.m_items.Count; i++)
			{
				TObjectBaseWithDefault itemInList = m_items[i];
				if (itemInList.Id == item.Id)
				{
					if (!itemInList.IsDefault)
					{
						itemInList.IsDefault = true;
						Update(itemInList);
					}
				}
				else
				{
					if (itemInList.IsDefault)
					{
						itemInList.IsDefault = false;
						Update(itemInList);
					}
				}
			}
		}
	}
}
