using System;
using System.Data;
using System.Diagnostics;

namespace PELDEBEX.ServerCluster.Common.Sync
{
    /// <summary>
    /// Serializable so instances can be copied across process boundaries; the DataRow does not
    /// serialize, so it is left out of the copy.
    /// </summary>
    [Serializable]
    public class QBSyncEntity
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so only the public properties show when
        /// inspecting an instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _customerName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _contact;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _firstName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _lastName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _modifiedOn;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [NonSerialized]
        private DataRow _data;

        public string Id { get => _id; set => _id = value; }

        public string CustomerName { get => _customerName; set => _customerName = value; }

        public string Contact { get => _contact; set => _contact = value; }

        public string FirstName { get => _firstName; set => _firstName = value; }

        public string LastName { get => _lastName; set => _lastName = value; }
        public DateTime ModifiedOn { get => _modifiedOn; set => _modifiedOn = value; }
        /// <summary>
        /// Holds the full source row alongside the extracted fields; it may be null when no row was
        /// attached, and it is always null in a serialized copy.
        /// </summary>
        public DataRow Data { get => _data; set => _data = value; }
    }
}
