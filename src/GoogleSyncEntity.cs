/*
 * Holds a local item and its matching Google item as untyped objects, with a title for display.
 * The properties read and write the backing fields directly, with no checks.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    public class GoogleSyncEntity : IGoogleSyncEntity
    {  
        private object m_entity;
        private object m_googleItem;

        private string m_displayTitle;

        public virtual object GoogleItem {
            get { return m_googleItem; }
            set { m_googleItem = value; }
        }
        public virtual object Item {
            get { return m_entity; }
            set { m_entity = value; }
        }
        public virtual string DisplayTitle {
            get { return m_displayTitle; }
            set { m_displayTitle = value; }
        }
    }
}
