/*
 * Holds a source header and a destination header, each a sync header with its own id type. The
 * pair classes that compare the two sides build on it.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    public class SyncHeaderPair<THeaderSrc, THeaderDest, TIdSrc, TIdDest>
        where THeaderSrc : ISyncHeader<TIdSrc>
        where THeaderDest : ISyncHeader<TIdDest>
    {
        private THeaderSrc m_headerSrc;
        private THeaderDest m_headerDest;

        public THeaderSrc HeaderSrc {
            get { return this.m_headerSrc; }
            set { this.m_headerSrc = value; }
        }
        public THeaderDest HeaderDest {
            get { return this.m_headerDest; }
            set { this.m_headerDest = value; }
        }
    }
}
