/*
 * Outlook-side sync header, plus a pair type that compares it with an InfoFloSyncHeader to decide
 * which side changed. The header keeps one id, readable as both Id and OutlookEntryId, and builds
 * match keys from the store and entry ids. The pair reads LastModified and LastSync from both
 * headers: a side counts as updated when it was modified after its last sync, and CompareSrcToDest
 * reports which side is newer.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common
{
	#region OutlookSyncHeader

	/// <summary>
	/// OutlookSyncHeader base class.
	/// </summary>
	public class OutlookSyncHeader : IOutlookSyncHeader<string>, ISyncHeader
	{
		#region Internal Fields
		private DateTime m_lastModified = new DateTime();
		#endregion

		#region Constructors

		public OutlookSyncHeader()
			: base()
		{
			// LastSync starts at Constants.SqlMinimumDateTime, so any later LastModified reads as
			// an unsynced change until a sync sets LastSync.
			LastSync = Constants.SqlMinimumDateTime;
		}

		#endregion

		#region ISyncHeader<string> Members

		public string Id { get; set; }

		public bool IsDeleted { get; set; }

		/// <summary>
		/// Valid only once Id, which is also the Outlook entry id, is non-empty.
		/// </summary>
		public bool IsValid
		{
			get { return !string.IsNullOrEmpty(Id); }
		}

		public IList<string> GetUniqueKeys()
		{
			List<string> keys = new List<string>();

			// The key is "store,entry" with both parts trimmed: store " S1 " and entry "E9 " give
			// "S1,E9", and a missing store gives ",E9". Without an entry id this key is left out.
			if (!string.IsNullOrEmpty(OutlookEntryId))
				keys.Add(String.Format("{0},{1}", string.IsNullOrEmpty(OutlookStoreId) ? "" : OutlookStoreId.Trim(), OutlookEntryId.Trim()));

			keys.AddRange(GetAdditionalKeys());

			return keys;
		}


		/// <summary>
		/// Subclasses override this to append more match keys after the entry key; the base adds
		/// none.
		/// </summary>
		protected virtual IList<string> GetAdditionalKeys()
		{
			return new List<string>();
		}

		#endregion

		#region IOutlookSyncHeader Members

		public DateTime LastModified
		{
			get { return m_lastModified; }

			set
			{
				// The whole fraction of a second is dropped, ticks finer than a millisecond too;
				// 10:15:30.750 is stored as 10:15:30.000, which keeps comparisons against LastSync
				// from failing on a fraction of a second.
				m_lastModified = value - TimeSpan.FromTicks(value.Ticks % TimeSpan.TicksPerSecond);
			}
		}

		public DateTime LastSync { get; set; }

		public String OutlookEntryId
		{
			get
			{
				return Id;
			}

			set
			{
				Id = value;
			}
		}

		public String OutlookFolderId { get; set; }

		public String OutlookStoreId { get; set; }

		#endregion
	}

	#endregion

	#region OutlookSyncHeaderPair

	public class OutlookSyncHeaderPair<THeaderSrc, THeaderDest> :
		SyncHeaderPair<THeaderSrc, THeaderDest, string, Guid>,
		ISyncHeaderPair<THeaderSrc, THeaderDest>
			where THeaderSrc : OutlookSyncHeader
			where THeaderDest : InfoFloSyncHeader
	{
		public bool IsSrcUpdated()
		{
			return this.HeaderSrc.LastModified > this.HeaderSrc.LastSync;
		}

		public bool IsDestUpdated()
		{
			return this.HeaderDest.LastModified > this.HeaderDest.LastSync;
		}

		public int CompareSrcToDest()
		{
			return this.HeaderSrc.LastModified > this.HeaderDest.LastModified ? 1 :
				(this.HeaderSrc.LastModified < this.HeaderDest.LastModified ? -1 : 0);
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (obj == this) return true;
			// The runtime type must match exactly, so an instance of a subclass of this pair never
			// equals an instance of this class.
			if (obj.GetType() != typeof(OutlookSyncHeaderPair<THeaderSrc, THeaderDest>))
				return false;

			OutlookSyncHeaderPair<THeaderSrc, THeaderDest> right =
				(OutlookSyncHeaderPair<THeaderSrc, THeaderDest>)obj;

			return (this.HeaderSrc == null ? right.HeaderSrc == null :
					(right.HeaderSrc != null &&
								this.HeaderSrc.Equals(right.HeaderSrc))) &&
					(this.HeaderDest == null ? right.HeaderDest == null :
					(right.HeaderDest != null &&
						this.HeaderDest.Equals(right.HeaderDest)));
		}

		public override int GetHashCode()
		{
			// A null header hashes as -1 inside the combined string, which agrees with Equals
			// treating two null headers as equal.
			return String.Format("{0},{1}",
				this.HeaderSrc != null ? this.HeaderSrc.GetHashCode() : -1,
				this.HeaderDest != null ? this.HeaderDest.GetHashCode() : -1).GetHashCode();
		}
	}
	#endregion
}
