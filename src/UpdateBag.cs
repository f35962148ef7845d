using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PELDEBEX.ServerCluster.Common
{
	[Serializable]
	public class UpdateBag<TUpdateBag, TObjectBase> : IEnumerable<TObjectBase>
		where TUpdateBag : UpdateBag<TUpdateBag, TObjectBase>
		where TObjectBase : ObjectBase<TObjectBase>
	{
		protected IList<TObjectBase> m_items;
		protected readonly IList<TObjectBase> m_addList;
		protected readonly IList<TObjectBase> m_updateList;
		protected readonly IList<TObjectBase> m_deleteList;

		public UpdateBag(IList<TObjectBase> items)
		{
			m_items = items;
			m_addList = new List<TObjectBase>();
			m_deleteList = new List<TObjectBase>();
			m_updateList = new List<TObjectBase>();
		}

		public IEnumerable<TObjectBase> AddList { get { return m_addList; } }
		public IEnumerable<TObjectBase> UpdateList { get { return m_updateList; } }
		public IEnumerable<TObjectBase> DeleteList { get { return m_deleteList; } }

		public int Count
		{
			get { return m_items.Count; }
		}

		public IEnumerator<TObjectBase> GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public virtual Guid Add(TObjectBase item)
		{
			// A new id is always assigned, replacing any id the caller set.
			item.Id = Guid.NewGuid();
			m_items.Add(item);
			m_addList.Add(item);
			return item.Id;
		}

		public virtual void Remove(TObjectBase item)
		{
			// remove from add-queue or update-queue, it's just not used.
			bool removedFromAdd = DeleteItem(item, m_addList);
			bool removedFromUpdate = DeleteItem(item, m_updateList);
			// Only items still present in the bag create a delete entry, so removing an unknown
			// item does nothing.
			if (DeleteItem(item, m_items))
			{
				if (!removedFromAdd)
				{
						bool updated = SetItem(item, m_deleteList);
						if (!updated)
							m_deleteList.Add(item);
				}
			}
		}

		public void Update(TObjectBase item)
		{
			// update add-queue if already in.
			bool updated = SetItem(item, m_addList);

			// update update-queue if already in.
			if (!updated)
			{
				updated = SetItem(item, m_updateList);
				if (!updated)
					m_updateList.Add(item);
			}

			// update the items 
			SetItem(item, m_items);
		}

		/// <summary>
		/// Clears only the change lists; the items are kept.
		/// </summary>
		public void ClearUpdateInfo()
		{
			m_addList.Clear();
			m_deleteList.Clear();
			m_updateList.Clear();
		}

		public TObjectBase Get(Guid id)
		{
			return FindItem(id, m_items);
		}

		/// <summary>
		/// Clone the UpdateBag including all items.
		/// </summary>
		public TUpdateBag Clone()
		{
			// A deep copy made by binary serialization, so every item in the bag must be
			// serializable.
			using (MemoryStream output = new MemoryStream())
			{
				// Serialized the list to the stream.
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(output, this);

				// Rewind
				output.Position = 0;

				// Deserialize the list from the stream.
				return formatter.Deserialize(output) as TUpdateBag;
			}
		}

		#region Private methods

		private bool SetItem(TObjectBase item, IList<TObjectBase> list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				TObjectBase old = list[i];
				// Items are matched by Id, not by reference.
				if (old.Id == item.Id)
				{
					list[i] = item;
					return true;
				}
			}

			return false;
		}

		private bool DeleteItem(TObjectBase item, IList<TObjectBase> list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				// Matched by Id, as in SetItem: List.Remove would match through Equals, which
				// ItemNew and ItemRelation base on other members, and could remove another item.
				if (list[i].Id == item.Id)
				{
					list.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		private TObjectBase FindItem(Guid id, IList<TObjectBase> list)
		{
			foreach (TObjectBase item in list)
			{
				if (item.Id == id)
				{
					return item;
				}
			}
			return default(TObjectBase);
		}

		#endregion
	}
}
