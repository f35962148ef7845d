using System;
using System.IO;

namespace PELDEBEX.Utils.Common
{
	/// <summary>
	/// A BinaryWriter that also writes Guid and DateTime values; CustomBinaryReader reads them
	/// back.
	/// </summary>
	public class CustomBinaryWriter : BinaryWriter
	{
		public CustomBinaryWriter(Stream output) : base(output) { }

		/// <summary>
		/// Writes the 16 bytes of the Guid.
		/// </summary>
		public void Write(Guid value)
		{
			Write(value.ToByteArray());
		}

		/// <summary>
		/// Writes the ticks together with the Kind as one Int64.
		/// </summary>
		public void Write(DateTime value)
		{
			Write(value.ToBinary());
		}
	}
}
