using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Provides tools for cloning item types.
    /// <para>All derived types must be serialisable.</para>
    /// </summary>
    /// <typeparam name="T">The derived type.</typeparam>
    [Serializable]
    public abstract class CloneableItem<T> : ICloneable
    {
        /// <summary>
        /// Protected constructor.
        /// </summary>
        protected CloneableItem() { }

        #region ICloneable Implementation
        /// <summary>
        /// Explicitly implements IClonable.Clone
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()//needs explicit implementation as Clone will have two overloads.
        {
            // Forwards to the typed Clone below, so both entry points return the same kind of deep
            // copy.
            return Clone();
        }

        /// <summary>
        /// Performs a Deep clone of the current object.
        /// </summary>
        /// <returns></returns>
        public T Clone()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, this);
                // Rewind the stream first; otherwise Deserialize starts reading at the end of the
                // written data and fails.
                ms.Position = 0;

                // The cast holds only when the derived class passes itself as T, for example class
                // Foo : CloneableItem<Foo>.
                return (T)formatter.Deserialize(ms);
            }
        }
        #endregion
    }

}
