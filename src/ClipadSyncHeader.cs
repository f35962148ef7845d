/*
 * Models the two sides of a sync record and decides what happened to that record between syncs.
 * ClipadSyncHeader is the string-keyed source side, and InfoFloClipadSyncHeader is the Guid-keyed
 * destination side, stored through FieldAttribute mappings. ClipadSyncHeaderPair joins one header
 * of each kind. The pair counts a header as updated when its LastModified is later than its
 * LastSync, and it uses those checks to decide whether a deletion on one side should win. Both
 * headers start LastSync at the SQL minimum date, so any real modification time counts as an
 * update until LastSync is advanced.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common
{
    public class ClipadSyncHeader : IClipadSyncHeader<string>
    {
        #region Constructor/Destructor

        public ClipadSyncHeader()
        {
            LastSync = Constants.SqlMinimumDateTime;
        }

        #endregion

        #region ISyncHeader Members

        private string m_id;
        public string Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        #endregion

        private bool m_isDeleted;
        public bool IsDeleted
        {
            get { return m_isDeleted; }
            set { m_isDeleted = value; }
        }

        public bool IsValid
        {
            get { return (!String.IsNullOrEmpty(Id)); }
        }

        /// <summary>
        /// Returns ClipadId trimmed, or an empty list when it is null or empty; for example, " A1 "
        /// yields a single "A1". The cast through object compiles for any TKey but throws
        /// InvalidCastException at run time unless TKey is string.
        /// </summary>
        public IList<TKey> GetUniqueKeys<TKey>()
        {
            var uniqueKeys = new List<TKey>();
            if (!string.IsNullOrEmpty(ClipadId))
                uniqueKeys.Add((TKey)(object)ClipadId.Trim());

            return uniqueKeys;
        }

        public virtual IList<TKey> GetAdditionalKeys<TKey>()
        {
            return new List<TKey>();
        }

        /// <summary>
        /// The setter truncates to whole seconds. For example, 10:15:30.750 is 7,500,000 ticks past
        /// the second, so those ticks are subtracted to give 10:15:30.000. LastSync is stored
        /// untruncated.
        /// </summary>
        private DateTime m_LastModified;
        public DateTime LastModified
        {
            get { return m_LastModified; }
            set
            {
                //to remove millisecond as outlook precision is till seconds
                m_LastModified = (value - TimeSpan.FromTicks(value.Ticks % TimeSpan.TicksPerSecond));
            }
        }

        public DateTime LastSync { get; set; }

        /// <summary>
        /// Alias for Id: both read and write the same field, so IsValid and GetUniqueKeys both
        /// depend on it.
        /// </summary>
        public string ClipadId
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

        private string m_clipadCalendarId;
        public string ClipadCalendarId
        {
            get
            {
                return m_clipadCalendarId;
            }
            set
            {
                m_clipadCalendarId = value;
            }
        }
    }

    /// <summary>
    /// HeaderSrc and HeaderDest come from the base class. The deletion checks below handle either
    /// one being null, but the update and compare methods do not.
    /// </summary>
    public class ClipadSyncHeaderPair<THeaderSrc, THeaderDest> : SyncHeaderPair<THeaderSrc, THeaderDest, string, Guid>, ISyncHeaderPair<THeaderSrc, THeaderDest> where THeaderSrc : ClipadSyncHeader where THeaderDest : InfoFloClipadSyncHeader
    {
        #region ISyncHeaderPair Members

        /// <summary>
        /// When HeaderSrc is null, HeaderDest must be present, because it is read without a check.
        /// </summary>
        public bool IsSrcDeleted()
        {
            //not in source: deleted if linked in destination
            if (HeaderSrc == null) return (!String.IsNullOrEmpty(HeaderDest.ClipadId));

            //not deleted in source
            if (!HeaderSrc.IsDeleted) return (false);

            //deleted if deleteted in destination but not modified in source
            if ((HeaderDest != null) && IsDestUpdated()) return (false); //will be taken care in IsDestDeleted

            // Reached when the source is deleted and either the destination is missing or unchanged
            // since its last sync.
            return (true); //deleted in source and not modified in destination
        }

        /// <summary>
        /// Mirrors IsSrcDeleted, except that a missing destination returns false. When both sides
        /// are present, each method lets an update on the other side suppress the deletion.
        /// </summary>
        public bool IsDestDeleted()
        {
            //never deleted if not in destination - check not valid in GetHeaderSrcDest
            if (HeaderDest == null) return (false);

            //deleteted in destination because removed
            if (!HeaderDest.IsDeleted) return (false);

            //check in source is sent - not deleted if sent as modified   
            if ((HeaderSrc != null) && IsSrcUpdated()) return (false);

            return (true);
        }

        #endregion

        #region ISyncHeaderPair<THeaderSrc,THeaderDest> Members

        /// <summary>
        /// Requires a non-null HeaderSrc. Equal times mean not updated, so setting LastSync to
        /// LastModified after a sync marks the header unchanged.
        /// </summary>
        public bool IsSrcUpdated()
        {
            return (HeaderSrc.LastModified > HeaderSrc.LastSync);
        }

        public bool IsDestUpdated()
        {
            return (HeaderDest.LastModified > HeaderDest.LastSync);

        }

        /// <summary>
        /// Needs both headers and orders them by LastModified alone. The source value is cut to
        /// whole seconds and the destination value is not, so a source at 10:15:30 against a
        /// destination at 10:15:30.400 returns -1.
        /// </summary>
        public int CompareSrcToDest()
        {
            if (HeaderSrc.LastModified > HeaderDest.LastModified)
            {
                return (1);
            }
            if (HeaderSrc.LastModified < HeaderDest.LastModified)
            {
                return (-1);
            }
            return (0);
        }

        #endregion

        /// <summary>
        /// Matches when each side is null in both pairs or equal by the headers' own Equals. For
        /// ClipadSyncHeader, which does not override Equals, this is reference identity. The
        /// exact-type check rejects pairs with other type arguments.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            if (ReferenceEquals(obj, this))
                return true;
            if (obj.GetType() != typeof(ClipadSyncHeaderPair<THeaderSrc, THeaderDest>))
                return false;
            var headerPair = (ClipadSyncHeaderPair<THeaderSrc, THeaderDest>)obj;

            if (HeaderSrc == null && headerPair.HeaderSrc != null)
                return false;

            if (HeaderSrc != null && headerPair.HeaderSrc == null)
                return false;

            if (HeaderSrc != null && headerPair.HeaderSrc != null && !HeaderSrc.Equals(headerPair.HeaderSrc))
                return false;

            if (HeaderDest == null && headerPair.HeaderDest != null)
                return false;

            if (HeaderDest != null && headerPair.HeaderDest == null)
                return false;

            if (HeaderDest != null && headerPair.HeaderDest != null && !HeaderDest.Equals(headerPair.HeaderDest))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Joins the two hash codes as text, with -1 for a missing header. For example, a null
            // source and a destination hashing to 42 give "-142", and that string is then hashed.
            return string.Concat(HeaderSrc == null ? -1 : HeaderSrc.GetHashCode(), HeaderDest == null ? -1 : HeaderDest.GetHashCode()).GetHashCode();
        }
    }

    [Serializable]
    [ItemAttribute]
    public class InfoFloClipadSyncHeader : NotifiableObject, IClipadSyncHeader<Guid>
    {
        #region Contructor/Destructor

        public InfoFloClipadSyncHeader()
        {
            LastSync = Constants.SqlMinimumDateTime;
            LastSyncExternal = Constants.SqlMinimumDateTime;
        }

        #endregion

        /// <summary>
        /// The mapping attribute sits on the backing field, unlike the other mapped members here.
        /// The setter still truncates to whole seconds, in the same way as
        /// ClipadSyncHeader.LastModified.
        /// </summary>
        [FieldAttribute("LastSyncExternal")]
        private DateTime m_lastSyncExternal;
        public DateTime LastSyncExternal
        {
            get { return m_lastSyncExternal; }
            set
            {
                //to remove millisecond as outlook precision is till seconds
                m_lastSyncExternal = (value - TimeSpan.FromTicks(value.Ticks % TimeSpan.TicksPerSecond));
            }
        }

        #region IClipadSyncHeader Members

        /// <summary>
        /// Keyed by the string ClipadId rather than the Guid Id, so TKey must be string. A linked
        /// destination header then yields the same key as its source header.
        /// </summary>
        public IList<TKey> GetUniqueKeys<TKey>()
        {
            var uniqueKeys = new List<TKey>();
            if (!string.IsNullOrEmpty(ClipadId))
                uniqueKeys.Add((TKey)(object)ClipadId.Trim());

            return uniqueKeys;
        }

        #endregion

        #region ISyncHeader Members

        private Guid m_id;
        [FieldAttribute("Id")]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        #endregion

        public virtual IList<TKey> GetAdditionalKeys<TKey>()
        {
            return new List<TKey>();
        }

        private bool m_isDeleted;
        [FieldAttribute("IsDeleted")]
        public bool IsDeleted
        {
            get { return m_isDeleted; }
            set { m_isDeleted = value; }
        }

        public bool IsValid
        {
            get { return (Id != Guid.Empty); }
        }

        private DateTime m_LastModified;
        /// <summary>
        /// Mapped to the ModifiedOn field and, unlike on the source side, kept at full precision.
        /// </summary>
        [FieldAttribute("ModifiedOn")]
        public DateTime LastModified
        {
            get { return m_LastModified; }
            set { m_LastModified = value; }
        }

        private DateTime m_LastSync;
        [FieldAttribute("LastSync")]
        public DateTime LastSync
        {
            get { return m_LastSync; }
            set { m_LastSync = value; }
        }

        /// <summary>
        /// When the source header is missing, IsSrcDeleted treats a non-empty value here as a
        /// deletion on the source side.
        /// </summary>
        private string m_clipadId;
        [FieldAttribute("ClipadId")]
        public string ClipadId
        {
            get
            {
                return m_clipadId;
            }
            set
            {
                m_clipadId = value;
            }
        }
    }
}
