/*
 * Pairs a source header with a destination header to decide sync outcomes. A side counts as
 * updated when its LastModified is later than its LastSync. A deletion counts only when the other
 * side is absent or not updated, so an edit outranks a delete.
 */
using System;

namespace PELDEBEX.ServerCluster.Common.Sync
{
    public class QBSyncHeaderPair<THeaderSrc, THeaderDest> : SyncHeaderPair<THeaderSrc, THeaderDest, string, Guid>, ISyncHeaderPair<THeaderSrc, THeaderDest>
        where THeaderSrc : QBHeader
        where THeaderDest : InfoFloHeader
    {
        /// <summary>
        /// The null check on HeaderDest has to come before IsDestUpdated, which reads HeaderDest
        /// without checking it.
        /// </summary>
        public bool IsSrcDeleted()
        {
            if (HeaderSrc == null)
                return false;
            else if (!HeaderSrc.IsDeleted)
                return false;
            else if (HeaderDest != null && IsDestUpdated())
                return false;
            else
                return true;
        }

        public bool IsDestDeleted()
        {
            if (HeaderDest == null)
                return false;
            else if (!HeaderDest.IsDeleted)
                return false;
            else if (HeaderSrc != null && IsSrcUpdated())
                return false;
            else
                return true;
        }

        /// <summary>
        /// LastModified at 10:05 with LastSync at 10:00 gives true, and equal times give false.
        /// HeaderSrc must not be null.
        /// </summary>
        public bool IsSrcUpdated()
        {
            return HeaderSrc.LastModified > HeaderSrc.LastSync;
        }

        public bool IsDestUpdated()
        {
            return HeaderDest.LastModified > HeaderDest.LastSync;
        }

        /// <summary>
        /// Returns 1 when the source is newer, -1 when the destination is newer, and 0 on a tie.
        /// Both headers must be non-null.
        /// </summary>
        public int CompareSrcToDest()
        {
            if (HeaderSrc.LastModified > HeaderDest.LastModified)
                return 1;
            else if (HeaderSrc.LastModified < HeaderDest.LastModified)
                return -1;
            return 0;
        }

        public override bool Equals(object obj)
        {
            // The exact type check means an instance of a subclass never equals this pair.
            if (obj == null)
                return false;
            else
            if (Object.ReferenceEquals(obj, this))
                return true;
            else
            if (obj.GetType() != typeof(QBSyncHeaderPair<THeaderSrc, THeaderDest>))
                return false;

            QBSyncHeaderPair<THeaderSrc, THeaderDest> o = (QBSyncHeaderPair<THeaderSrc, THeaderDest>)obj;

            // Two null headers on a side match, one null against one set does not, and otherwise
            // the header's Equals decides.
            if (HeaderSrc == null && o.HeaderSrc != null)
                return false;
            if (HeaderSrc != null && o.HeaderSrc == null)
                return false;
            if (HeaderSrc != null && o.HeaderSrc != null && !HeaderSrc.Equals(o.HeaderSrc))
                return false;

            if (HeaderDest == null && o.HeaderDest != null)
                return false;
            if (HeaderDest != null && o.HeaderDest == null)
                return false;
            if (HeaderDest != null && o.HeaderDest != null && !HeaderDest.Equals(o.HeaderDest))
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // A null side adds -1, so two pairs with the same null sides hash alike, matching
            // Equals.
            return String.Format("HS:{0},HD:{1}",
                HeaderSrc == null ? -1 : HeaderSrc.GetHashCode(),
                HeaderDest == null ? -1 : HeaderDest.GetHashCode()
                ).GetHashCode();
        }
    }
}
