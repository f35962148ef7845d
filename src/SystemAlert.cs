/*
 * Stored alert record, mapped as SystemAlert. It carries the logged-in user's name and id, an
 * offline flag, and a message source, type and text.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable, Item("SystemAlert", true, new string[] { })]
    public class SystemAlert : ObjectBase
    {
        [Field("LoginUsername")]
        public string LoginUsername { get; set; }

        [Field("LoginUserId")]
        public Guid LoginUserId { get; set; }

        [Field("IsOffline")]
        public bool IsOffline { get; set; }

        // This attribute passes the MessageSource enum type explicitly through its Type argument.
        [Field("MessageSource", Type = typeof(MessageSource))]
        public MessageSource MessageSource { get; set; }

        [Field("MessageType")]
        public string MessageType { get; set; }

        [Field("MessageText")]
        public string MessageText { get; set; }
    }
}
