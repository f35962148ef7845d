namespace PELDEBEX.Utils.Common
{
	/// <summary>
	/// Implemented by classes that write and read their own fields in the custom binary format.
	/// </summary>
	public interface ICustomBinarySerializable
	{
		void WriteDataTo(CustomBinaryWriter writer);

		/// <summary>
		/// Reads the fields in the order WriteDataTo wrote them.
		/// </summary>
		void SetDataFrom(CustomBinaryReader reader);
	}
}
