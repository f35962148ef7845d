using System;
using System.IO;

namespace PELDEBEX.Utils.Common
{
	/// <summary>
	/// A BinaryReader that also reads the Guid and DateTime values written by CustomBinaryWriter.
	/// </summary>
	public class CustomBinaryReader : BinaryReader
	{
		public CustomBinaryReader(Stream input) : base(input) { }

		public Guid ReadGuid()
		{
			return new Guid(ReadBytes(16));
		}

		/// <summary>
		/// The value comes back with the Kind it was written with.
		/// </summary>
		public DateTime ReadDateTime()
		{
			return DateTime.FromBinary(ReadInt64());
		}
	}
}
