/*
 * Decides, for two object headers of the same item, which side is newer or deleted. Unlike the
 * Google pair, updates are not judged against a last-sync time. Instead the two sides are compared
 * with each other: Version first, then Timestamp as the tie-breaker, and a missing side always
 * counts as older. A deletion on one side is overruled when the other side compares newer.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    public class ObjectSyncHeaderPair : SyncHeaderPair<ObjectSyncHeader, ObjectSyncHeader, Guid, Guid>, ISyncHeaderPair<ObjectSyncHeader, ObjectSyncHeader>
    {
        #region ISyncHeaderPair Members

        public bool IsSrcDeleted()
        {
            if(this.HeaderSrc == null)
            {
                // A missing source header is never treated as a deletion.
                return false;
            }            
            if (!this.HeaderSrc.IsDeleted)
            {
                return false;
            }
            // If the destination compares newer, the source deletion yields to it.
            if (this.HeaderDest != null && this.IsDestUpdated())
            {
                return false;
            }
            return true;
        }

        public bool IsDestDeleted()
        {
            if (this.HeaderDest == null)
            {
                return false;
            }
            if (!this.HeaderDest.IsDeleted)
            {
                return false;
            }
            if (this.HeaderSrc != null && this.IsSrcUpdated())
            {
                return false;
            }
            return true;
        }

        public bool IsSrcUpdated()
        {
            // True only when the source wins the comparison, which includes the case where the
            // destination is missing.
            return this.CompareSrcToDest() == 1;
        }

        public bool IsDestUpdated()
        {
            return this.CompareSrcToDest() == -1;
        }

        public int CompareSrcToDest()
        {
            if (this.HeaderSrc != null && this.HeaderDest == null)
            {
                return 1;
            }
            if (this.HeaderDest != null && this.HeaderSrc == null)
            {
                return -1;
            }
            if (this.HeaderSrc == null && this.HeaderDest == null)
            {
                return 0;
            }
            // Version decides first. For example, source version 3 against destination version 2
            // gives 1, even if the destination Timestamp is later.
            if (this.HeaderSrc.Version > this.HeaderDest.Version)
            {
                return 1;
            }
            else if (this.HeaderDest.Version > this.HeaderSrc.Version)
            {
                return -1;
            }
            // Timestamps are only compared when the versions are equal. Equal versions and equal
            // timestamps give 0, so neither side counts as updated.
            if (this.HeaderSrc.Timestamp > this.HeaderDest.Timestamp)
            {
                return 1;
            }
            else if (this.HeaderDest.Timestamp > this.HeaderSrc.Timestamp)
            {
                return -1;
            }
            return 0;
        }
        #endregion

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj == this)
            {
                return true;
            }

            // The exact type check means an instance of a subclass never equals this pair.
            if (obj.GetType() != typeof(ObjectSyncHeaderPair))
            {
                return false;
            }

            ObjectSyncHeaderPair that = (ObjectSyncHeaderPair)obj;

            if (this.HeaderSrc == null && that.HeaderSrc != null)
            {
                return false;
            }
            if (this.HeaderSrc != null && that.HeaderSrc == null)
            {
                return false;
            }
            if (this.HeaderSrc != null && that.HeaderSrc != null && !this.HeaderSrc.Equals(that.HeaderSrc))
            {
                return false;
            }
            if (this.HeaderDest == null && that.HeaderDest != null)
            {
                return false;
            }
            if (this.HeaderDest != null && that.HeaderDest == null)
            {
                return false;
            }
            if (this.HeaderDest != null && that.HeaderDest != null && !this.HeaderDest.Equals(that.HeaderDest))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // A missing side is written as -1, so hashes 5 and 9 give "5_9" and a missing source
            // with 9 gives "-1_9"; the hash of that string is returned.
            return string.Format("{0}_{1}",
                this.HeaderSrc == null ? -1 : this.HeaderSrc.GetHashCode(),
                this.HeaderDest == null ? -1 : this.HeaderDest.GetHashCode()).GetHashCode();
        }
    }
}
