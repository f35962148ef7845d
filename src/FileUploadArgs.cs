using System;


namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Used to initiate a file upload to the server.  Will
    /// contain details required to handle the upload.
    /// </summary>
    [Serializable]
    public class FileUploadArgs : CloneableItem<FileUploadArgs>
    {
        /// <summary>
        /// These fields are the whole state compared by Equals and hashed by GetHashCode.
        /// </summary>
        private EntityBase m_authorEntity;
        private BinaryFileUploadType m_itemFileType;
        private string m_filename;


        /// <summary>
        /// Converting Constructor.
        /// </summary>
        public FileUploadArgs(EntityBase authorEntity, BinaryFileUploadType fileUploadItemType, string filename)
        {
            // The constructor stores the author reference as given, without cloning it.
            AuthorEntity = authorEntity;
            BinaryFileUploadType = fileUploadItemType;
            Filename = filename;
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public FileUploadArgs() { }

        /// <summary>
        /// Gets the author entity property of the FileUploadArgs.
        /// </summary>
        public EntityBase AuthorEntity
        {
            // Returns the stored reference, so callers share the same entity object.
            get { return m_authorEntity; }
            set { m_authorEntity = value; }
        }
        /// <summary>
        /// Gets the file type property of the FileUploadArgs.
        /// </summary>
        public BinaryFileUploadType BinaryFileUploadType
        {
            get { return m_itemFileType; }
            set { m_itemFileType = value; }
        }
        /// <summary>
        /// Gets the filename property of the FileUploadArgs.
        /// </summary>
        public string Filename
        {
            get { return m_filename; }
            set { m_filename = value; }
        }


        #region IEquatable<FileUploadArgs> Members

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="other"></param>
        public bool Equals(FileUploadArgs other)
        {
            if (ReferenceEquals(other, this))
                return true;

            if (other == (FileUploadArgs) null)
                return false;

            // The author is compared with EntityBase's == operator, so it matches on Id and type,
            // not on reference. Two null authors count as equal. Filename uses ordinal string
            // comparison.
            return
                (AuthorEntity == other.AuthorEntity &&
                 BinaryFileUploadType == other.BinaryFileUploadType &&
                 Filename == other.Filename);
        }
        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj"></param>
        public override bool Equals(Object obj)
        {
            // If run-time types are not exactly the same, return false.
            if (ReferenceEquals(obj, this))
                return true;
            if (obj == null)
                return false;

            // Requires the exact same runtime type, as in EntityBase.
            if (obj.GetType() != GetType())
                return false;

            FileUploadArgs args = (FileUploadArgs) obj;
            return Equals(args);
        }
        /// <summary>
        /// Returns the HashCode based on the serializable members
        /// of this object.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR-combines the same three members that Equals compares. Swapping equal values
            // between members cannot change the hash, which only weakens spread, not correctness.
            return
                Utilities.GetObjectHashCode(AuthorEntity) ^
                BinaryFileUploadType.GetHashCode() ^
                Utilities.GetObjectHashCode(Filename);
        }

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(FileUploadArgs obj1, FileUploadArgs obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            // If one is null, but not both, return false.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // Both sides are non-null here, so the typed Equals decides.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Returns true if both objects are not equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator !=(FileUploadArgs obj1, FileUploadArgs obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(FileUploadArgs obj1, Object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // With an untyped object, Equals(object) is used, so the exact runtime type must
            // match.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Returns true if both objects are not equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator !=(FileUploadArgs obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(Object obj1, FileUploadArgs obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // Arguments are swapped so that FileUploadArgs' own Equals decides.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Returns true if both objects are not equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator !=(Object obj1, FileUploadArgs obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
