/*
 * Decides, for a Google header and a local header of the same item, which side was deleted or
 * changed since the last sync. A side counts as updated when its LastModified is later than its
 * LastSync. A deletion on one side is overruled when the other side has changed since its own last
 * sync. Pairs are equal when each side is null in both pairs or equal in both, and the hash joins
 * the two side hashes.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
    public class GoogleSyncHeaderPair<THeaderSrc, THeaderDest> : SyncHeaderPair<THeaderSrc, THeaderDest, string, Guid>, ISyncHeaderPair<THeaderSrc, THeaderDest> 
                                       where THeaderSrc: GoogleSyncHeader 
                                       where THeaderDest: InfoFloGoogleSyncHeader
    {        
        #region ISyncHeaderPair<T> Members
        public bool IsSrcDeleted()
        {
            if (this.HeaderSrc == null)
            {
                // With no Google header, the Google side counts as deleted only when the local
                // header has a non-empty GoogleId. HeaderDest must be non-null at this point, or
                // this throws.
                return !string.IsNullOrEmpty(this.HeaderDest.GoogleId);
            }
            if (!this.HeaderSrc.IsDeleted)
            {
                return false;
            }
            // A local change made after the local last sync wins over the Google deletion, so the
            // item is not treated as deleted.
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
            // Likewise, a Google-side change made after its last sync overrules the local
            // deletion.
            if (this.HeaderSrc != null && this.IsSrcUpdated())
            {
                return false;
            }
            return true;
        }

        public bool IsSrcUpdated()
        {
            // Needs a non-null HeaderSrc. Example: a LastModified of 10:00:05 against a LastSync
            // of 10:00:00 gives true.
            return this.HeaderSrc.LastModified > this.HeaderSrc.LastSync;
        }

        public bool IsDestUpdated()
        {
            return this.HeaderDest.LastModified > this.HeaderDest.LastSync;
        }

        public int CompareSrcToDest()
        {
            // Compares the two modified times directly, so both headers must be non-null.
            if (this.HeaderSrc.LastModified > this.HeaderDest.LastModified)
            {
                return 1;
            }
            else if (this.HeaderSrc.LastModified < this.HeaderDest.LastModified)
            {
                return -1;
            }
            else
            {
                return 0;
            }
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
            if (obj.GetType() != typeof(GoogleSyncHeaderPair<THeaderSrc, THeaderDest>))
            {
                return false;
            }

            GoogleSyncHeaderPair<THeaderSrc, THeaderDest> that = (GoogleSyncHeaderPair<THeaderSrc, THeaderDest>)obj;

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
            // A missing side is written as -1. For example, side hashes 17 and null give the
            // string "17_-1", and the hash of that string is returned.
            return string.Format("{0}_{1}", 
                this.HeaderSrc == null ? -1 : this.HeaderSrc.GetHashCode(), 
                this.HeaderDest == null ? -1 : this.HeaderDest.GetHashCode()).GetHashCode();
        }
    }
}
