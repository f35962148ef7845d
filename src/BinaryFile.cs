/*
 * Defines data carriers for stored files: a persisted file record, a progress event payload and a
 * slim identity of a file within a depot. BinaryFile maps its properties to named fields through
 * FieldAttribute and starts each new instance flagged as ConversionFlag.New. FileTransferEventArgs
 * cannot change once built, and it derives its percentage and message from its two byte counts.
 * ShrinkBinaryFile carries only depot, id and path, and its Equals, operators and hash use exactly
 * those three values, so it can act as a set or dictionary key.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    [ItemAttribute("BinaryFile", true)]
    public class BinaryFile : ObjectBase
    {
        private string m_objectPath;
        private Guid m_depotId;
        private ConversionFlag m_conversionFlag;
        private BinaryFileUploadType m_type;
        private Int64 m_size;

        /// <summary>
        /// Sets the flag explicitly so a new record is New no matter how the enum numbers its
        /// members.
        /// </summary>
        public BinaryFile()
        {
            ConversionFlag = ConversionFlag.New;
        }

        /// <summary>
        /// These field names are spelled the same as the constants in Constants.BinaryFile, so keep
        /// the two in step.
        /// </summary>
        [FieldAttribute("ObjectPath")]
        public string ObjectPath
        {
            get { return m_objectPath; }
            set { m_objectPath = value; }
        }

        [FieldAttribute("DepotId")]
        public Guid DepotId
        {
            get { return m_depotId; }
            set { m_depotId = value; }
        }

        [FieldAttribute("ConversionFlag", Type = typeof(ConversionFlag))]
        public ConversionFlag ConversionFlag
        {
            get { return m_conversionFlag; }
            set { m_conversionFlag = value; }
        }

        [FieldAttribute("Type", Type = typeof(BinaryFileUploadType))]
        public BinaryFileUploadType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        [FieldAttribute("Size")]
        public long Size
        {
            get { return m_size; }
            set { m_size = value; }
        }
    }

    public class FileTransferEventArgs : EventArgs
    {
        private readonly Int64 m_bytesTotal;
        private readonly Int64 m_bytesTransferred;
        /// <summary>
        /// Only the second constructor relies on this default; the first one overwrites it.
        /// </summary>
        private readonly BinaryFileTransferType m_fileTransferType = BinaryFileTransferType.DownloadFromServerToClient;
        private readonly string m_filename;
        private readonly bool m_completedFlag;

        /// <summary>
        /// Progress-only form, in which Filename stays null and IsCompleted stays false.
        /// </summary>
        public FileTransferEventArgs(long bytesTotal, long bytesTransferred, BinaryFileTransferType fileTransferType)
        {
            m_bytesTotal = bytesTotal;
            m_bytesTransferred = bytesTransferred;
            m_fileTransferType = fileTransferType;
        }

        /// <summary>
        /// Named-file form, in which the transfer type keeps its field default of
        /// DownloadFromServerToClient.
        /// </summary>
        public FileTransferEventArgs(long bytesTotal, long bytesTransferred, string filename, bool completedFlag)
        {
            m_bytesTotal = bytesTotal;
            m_bytesTransferred = bytesTransferred;
            m_filename = filename;
            m_completedFlag = completedFlag;
        }

        public Int64 BytesTotal
        {
            get { return m_bytesTotal; }
        }

        public Int64 BytesTransferred
        {
            get { return m_bytesTransferred; }
        }

        public double BytesPercent
        {
            get
            {
                // Multiplying by 100d moves the math into double before the division, so fractions
                // survive: 512 of 2048 gives 25. A zero total returns 0 instead of the NaN or
                // infinity that a double division by zero would give.
                return m_bytesTotal == 0 ? 0 : m_bytesTransferred * 100d / m_bytesTotal;
            }
        }
        public string Message
        {
            get
            {
                // The ##0.# format keeps at most one decimal and drops a trailing zero: 25 shows
                // as "25%", 33.333 as "33.3%" and 99.95 as "100%".
                return string.Format("{0:##0.#}% transferred", BytesPercent);
            }
        }
        public string Filename
        {
            get
            {
                return m_filename;
            }
        }
        public bool IsCompleted
        {
            get { return m_completedFlag; }
        }

        public BinaryFileTransferType BinaryFileTransferType
        {
            get { return m_fileTransferType; }
        }
    }

    [Serializable]
    [ItemAttribute]
    public class ShrinkBinaryFile
    {
        private Guid m_id;
        private string m_objectPath;
        private Guid m_depotId;

        public ShrinkBinaryFile()
        {
        }

        public ShrinkBinaryFile(Guid depotId, Guid binaryFileId, string objectPath)
        {
            DepotId = depotId;
            Id = binaryFileId;
            ObjectPath = objectPath;
        }

        [FieldAttribute("Id")]
        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        [FieldAttribute("ObjectPath")]
        public string ObjectPath
        {
            get { return m_objectPath; }
            set { m_objectPath = value; }
        }

        [FieldAttribute("DepotId")]
        public Guid DepotId
        {
            get { return m_depotId; }
            set { m_depotId = value; }
        }

        /// <summary>
        /// Equal only when depot, id and path all match, with the path compared case-sensitively.
        /// The exact-type check means a subclass instance never equals a plain ShrinkBinaryFile.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj == null)
                return false;
            if (obj.GetType() != GetType())
                return false;
            var shrinkFile = (ShrinkBinaryFile)obj;
            return Equals(Id, shrinkFile.Id) && Equals(DepotId, shrinkFile.DepotId) && Equals(ObjectPath, shrinkFile.ObjectPath);
        }

        /// <summary>
        /// Nulls are settled before Equals is called: two nulls compare equal and one null compares
        /// unequal.
        /// </summary>
        public static bool operator ==(ShrinkBinaryFile obj1, ShrinkBinaryFile obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return (true);
            if (ReferenceEquals(obj1, null)) return (false);
            if (ReferenceEquals(obj2, null)) return (false);
            return (obj1.Equals(obj2));
        }

        public static bool operator !=(ShrinkBinaryFile obj1, ShrinkBinaryFile obj2)
        {
            return (!(obj1 == obj2));
        }

        public override int GetHashCode()
        {
            // Hashes the joined text of the same three values that Equals compares, so equal
            // instances hash alike.
            return string.Concat(DepotId, Id, ObjectPath).GetHashCode();
        }
    }
}
